/*
 * Drives the debug panel through the host Session, and reads position tables from text files
 * through a PositionManager on a bare GameObject.
 */
using System;
using System.IO;
using StandIn;
using UnityEngine;
using Xunit;

/// <summary>The debug panel, the position tables.</summary>
public class ExtraTests : Fresh
{
	[Fact]
	public void DebugButtonsFillMoneyAndBuildEverything()
	{
		var s = Main();
		s.Run("call DebugKun MenuOpen");
		Assert.NotNull(GameObject.Find("DebugKun/debugMoneyMax"));
		s.Run("call DebugKun MoneyMax");
		Assert.Equal(gameManager.MONEYMAX, scriptManager.gameManagerScript.money);
		s.Run("call DebugKun BuildMax");
		Assert.All(scriptManager.buildManagerScript.buildInfo, b => Assert.True(b.isBuild));
		Assert.True(scriptManager.customerManagerScript.enablePlace[11]);
		s.Run("call DebugKun MenuClose");
		Assert.Null(GameObject.Find("DebugKun/debugMoneyMax"));
		Clean();
	}

	[Fact]
	public void PositionTablesAnswerByNameIndexFileAndZScale()
	{
		string root = Resources.Root;
		// Points resource loading at the Data folder beside the test build; the finally block
		// restores the old root and clears the cache so later tests read their usual files.
		Resources.Root = Path.Combine(AppContext.BaseDirectory, "Data");
		try
		{
			var pm = new GameObject("PositionManager").AddComponent<PositionManager>();
			pm.fileName = new[] { "posA", "posB", "missing" };
			pm.zScale = 0.5f;
			pm.SendMessage("ForceReadText");
			// The file named missing adds nothing and does not stop the other two files from
			// loading their five entries.
			Assert.Equal(5, pm.positionList.Count);
			Assert.Equal(new Vector3(30, 40, 0.5f), pm.GetPosition("window", null, 0, true));
			Assert.Equal(new Vector3(70, 80, 0), pm.GetPosition("door", null, 2));
			var door = new GameObject("door");
			Assert.True(pm.GetPosition(door, "posB", 0, true));
			Assert.Equal(new Vector3(70, 80, 3), door.transform.position);
			Assert.True(pm.GetPosition(door, "posA", 1));
			Assert.Equal(new Vector3(50, 60, 0), door.transform.position);
			Assert.False(pm.GetPosition(door, "posB", 1));
			pm.SendMessage("ForceReadText");
			// A second read still gives five entries, so reading replaces the list instead of
			// adding to it.
			Assert.Equal(5, pm.positionList.Count);
		}
		finally { Resources.Root = root; Resources.ClearCache(); }
	}
}
