using System;
using System.IO;
using Host;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>The title's path to main, the debug panel, the position tables.</summary>
public class ExtraTests : Fresh
{
	[Fact]
	public void TheTitleFadesItsLogoClosesTheHouseAdAndStartsMain()
	{
		var s = new Session(saveDir);
		s.Run("wait 1");
		Assert.Contains(log, l => l == "[Sound] one shot se_TITLE_LOGO");
		Assert.Equal(1f, GameObject.Find("logo").GetComponent<Image>().color.a);
		s.Run("wait 1.2");
		Assert.InRange(GameObject.Find("logo").GetComponent<Image>().color.a, 0.01f, 0.9f);
		s.Run("wait 0.5");
		Assert.Null(GameObject.Find("logo"));
		Assert.Contains(log, l => l == "[TalkingDataGA] DoCallAD gdt");
		Assert.Contains(log, l => l == "[Sound] play bgm_MAIN (loop)");
		Assert.False(SceneManager.GetSceneByName("HouseAd").IsValid());
		Assert.Equal(1, PlayerPrefs.GetInt("HOUSEAD_INIT"));
		Engine.LoadScene("HouseAd", true);
		var ad = GameObject.Find("HouseAdManager");
		Assert.False(GameObject.Find("HouseAdCanvas/dialog"));
		ad.GetComponent<Pririmex.Ads.HouseAdManager>().HandleAdLoaded(null, EventArgs.Empty);
		ad.SendMessage("Update");
		Assert.True(GameObject.Find("HouseAdCanvas/dialog"));
		ad.SendMessage("OnClickBanner");
		Assert.Contains(log, l => l.StartsWith("[Application.OpenURL] https://play.google.com/store/apps/dev"));
		ad.SendMessage("OnClickClosed");
		Assert.False(SceneManager.GetSceneByName("HouseAd").IsValid());
		s.Run("call Title Clicked");
		Assert.NotNull(GameObject.Find("gameManager"));
		Assert.Null(GameObject.Find("Title"));
		Assert.NotNull(GameObject.Find("SoundManager"));
		Clean();
	}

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
		Resources.Root = Path.Combine(AppContext.BaseDirectory, "Data");
		try
		{
			var pm = new GameObject("PositionManager").AddComponent<PositionManager>();
			pm.fileName = new[] { "posA", "posB", "missing" };
			pm.zScale = 0.5f;
			pm.SendMessage("ForceReadText");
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
			Assert.Equal(5, pm.positionList.Count);
		}
		finally { Resources.Root = root; Resources.ClearCache(); }
	}
}
