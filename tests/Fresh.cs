using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using StandIn;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A fresh engine with an empty save folder and the log collected, for each test.</summary>
public abstract class Fresh : IDisposable
{
	protected readonly List<string> log = new List<string>();
	protected readonly string saveDir = Path.Combine(Path.GetTempPath(), "restaurant-test-" + Guid.NewGuid().ToString("N"));

	protected Fresh()
	{
		Engine.Reset();
		Application.persistentDataPath = saveDir;
		UnityEngine.Random.InitState(1);
		Engine.Log = s => { lock (log) log.Add(s); };
	}

	protected void Frames(int n) { for (int i = 0; i < n; i++) Engine.Step(); }
	protected void Seconds(float s) { Frames((int)Math.Round(s / Engine.FrameStep)); }

	/// <summary>A save where the tutorial is done, started through the title into main.</summary>
	protected Host.Session Main()
	{
		PlayerPrefs.SetInt("Help", 1);
		PlayerPrefs.SetInt("START", 1);
		PlayerPrefs.Save();
		return Restart();
	}

	/// <summary>A new start on the same save folder, through the title into main.</summary>
	protected Host.Session Restart(float wait = 1)
	{
		var s = new Host.Session(saveDir);
		foreach (var line in new[] { "wait 4", "call Title Clicked", "wait " + wait.ToString(System.Globalization.CultureInfo.InvariantCulture) }) s.Run(line);
		return s;
	}

	/// <summary>Customer 3 as the only one who comes: the given food rows cooked, and the customer seated with its first order.</summary>
	protected baseCustomer Customer3Orders(Host.Session s, params int[] rows)
	{
		var cm = scriptManager.customerManagerScript;
		for (int i = 0; i < cm.paramList.Length; i++) cm.paramList[i].canEntry = i == 3;
		foreach (int row in rows)
		{
			s.Run("call foodWindow SetActive true");
			s.Run("call foodNode(Clone)[" + row + "]/cookButton OnClick");
			s.Run("call cookWindow(Clone)/cookWindowButton OnClick");
		}
		Until(() => GameObject.FindGameObjectsWithTag("Customer").Length > 0, 120, "customer 3");
		cm.spanMin = cm.spanMax = cm.spanTime = 1000;
		Until(() => GameObject.Find("requestObj(Clone)") != null, 60, "an order");
		return GameObject.FindGameObjectsWithTag("Customer")[0].GetComponent<baseCustomer>();
	}

	/// <summary>Runs frames until the condition holds; fails after the given seconds of game time.</summary>
	protected void Until(Func<bool> condition, float seconds, string what)
	{
		for (int i = 0; i < seconds / Engine.FrameStep; i++)
		{
			if (condition()) return;
			Engine.Step();
		}
		Assert.Fail("not within " + seconds + " s: " + what);
	}

	/// <summary>No exception was logged.</summary>
	protected void Clean() { Assert.Equal("", string.Join("\n", log.Where(l => l.StartsWith("Exception")))); }

	public void Dispose()
	{
		Engine.Log = Console.WriteLine;
		try { Directory.Delete(saveDir, true); } catch (IOException) { }
	}
}
