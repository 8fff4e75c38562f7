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
