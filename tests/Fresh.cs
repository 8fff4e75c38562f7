using System;
using System.Collections.Generic;
using System.IO;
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

	/// <summary>No exception was logged.</summary>
	protected void Clean() { Assert.DoesNotContain(log, l => l.StartsWith("Exception")); }

	public void Dispose()
	{
		Engine.Log = Console.WriteLine;
		try { Directory.Delete(saveDir, true); } catch (IOException) { }
	}
}
