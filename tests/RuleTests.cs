/*
 * Builds single components on bare GameObjects, or a small scene through Engine.BuildScene. Checks
 * weighted picks, timed jobs, TimeManager's time scaling and a draw-without-replacement box.
 */
using System;
using System.Linq;
using StandIn;
using UnityEngine;
using Xunit;

/// <summary>The small rules that later jobs rest on: weighted picks, timed jobs, game time, the prize box.</summary>
public class RuleTests : Fresh
{
	[Fact]
	public void RandomEntryPicksByWeightDeletesAndReportsEmpty()
	{
		var r = new GameObject("randomEntry").AddComponent<RandomEntry>();
		Assert.Equal(-1, r.Get());
		r.Add(4, 9);
		r.Add(3, 1);
		r.Add(5, 0);
		var picks = Enumerable.Range(0, 1000).Select(i => r.Get()).ToList();
		// Weights 9, 1 and 0 give about 900 of 1000 picks to id 4, allowed between 850 and 950,
		// and none to the zero weight.
		Assert.InRange(picks.Count(p => p == 4), 850, 950);
		Assert.DoesNotContain(5, picks);
		r.Add(4, 5);
		// Adding id 4 again makes a second entry: one Delete leaves the other, so three entries
		// remain.
		r.Delete(4);
		Assert.True(r.isExist(4));
		Assert.Equal(3, r.Count());
		r.Delete(4);
		Assert.False(r.isExist(4));
		Assert.False(r.isEmpty());
		r.Init();
		Assert.True(r.isEmpty());
	}

	static long Ago(double seconds) { return DateTime.Now.AddSeconds(-seconds).Ticks; }

	ExecManager MakeExec(string name, Receiver receiver, double span, double time, bool loop)
	{
		ExecManager exec = null;
		Engine.BuildScene(() =>
		{
			new GameObject("TimeManager").AddComponent<TimeManager>();
			exec = new GameObject(name).AddComponent<ExecManager>();
			exec.execInfoNow = new ExecManager.ExecInfo();
			exec.execInfoList[0] = new ExecManager.ExecInfo { spanBase = span, time = time, isLoop = loop };
			exec.execObject = receiver.gameObject;
		});
		return exec;
	}

	[Fact]
	public void ExecManagerSendsOneExecPerPeriodAndEndsOneShotJobs()
	{
		var receiver = new GameObject("receiver").AddComponent<Receiver>();
		var exec = MakeExec("hpExecManager", receiver, 10, 100, false);
		exec.StartExec(0);
		exec.execInfoNow.startTime = Ago(35);
		Frames(1);
		// Span 10 with 35 s elapsed gives three execs. At 500 s the job stops at time 100 over
		// span 10, ten execs in all, and reports no current ID.
		Assert.Equal(3, receiver.exec);
		Assert.Equal(3, exec.GetCount());
		Assert.False(exec.IsFinish());
		exec.execInfoNow.startTime = Ago(500);
		Frames(2);
		Assert.Equal(10, receiver.exec);
		Assert.True(exec.IsFinish());
		Assert.Equal(-1, exec.GetExecID());
	}

	[Fact]
	public void LoopingExecRestartsAndLoadCatchesUpWithExecFromLoad()
	{
		var receiver = new GameObject("receiver").AddComponent<Receiver>();
		var exec = MakeExec("weekExecManager", receiver, 10, 10, true);
		exec.StartExec(0);
		exec.execInfoNow.startTime = Ago(12);
		Frames(1);
		// A looping job with span 10 and time 10 fires once at 12 s and restarts, leaving about 2
		// s elapsed.
		Assert.Equal(1, receiver.exec);
		Assert.Equal(0, exec.GetCount());
		Assert.True(exec.GetElapseSec() < 5);

		exec.execInfoNow.startTime = Ago(25);
		exec.Save();
		var later = MakeExec("weekExecManager", receiver, 10, 10, true);
		later.Load();
		// Loading a save whose start was 25 s ago sends ExecFromLoad twice and leaves about 5 s
		// toward the next exec.
		Assert.Equal(2, receiver.fromLoad);
		Assert.Equal(0, later.GetCount());
		Assert.InRange(later.GetElapseSec(), 4, 6);
	}

	[Fact]
	public void TimeManagerScalesElapsedSecondsBySpeedMode()
	{
		TimeManager tm = null;
		Engine.BuildScene(() => tm = new GameObject("TimeManager").AddComponent<TimeManager>());
		Frames(1);
		long start = 0, to = 25000000;
		// 25,000,000 ticks of 100 ns are 2.5 s; x1min mode scales this sixty times to 150 and sets
		// timeScale to 10.
		Assert.Equal(2.5, tm.GetElapseSec(start, to));
		tm.timeSpeedMode = TimeManager.TimeSpeed.x1min;
		Frames(1);
		Assert.Equal(150, tm.GetElapseSec(start, to));
		Assert.Equal(10f, Time.timeScale);
	}

	[Fact]
	public void BoxGachaDrawsWithoutReplacementRefillsAndKeepsItsBox()
	{
		var box = new GameObject("lottery").AddComponent<BoxGacha>();
		box.GACHA_COUNT = new[] { 2, 1, 3, 0, 0, 0, 0, 0 };
		box.indexToID = new[] { 5, 7, -1, -1, -1, -1, -1, -1 };
		var drawn = new[] { box.GetInBox(), box.GetInBox(), box.GetInBox() }.OrderBy(x => x);
		// Counts 2, 1 and 3 fill the box with six entries; the first three draws, sorted, must be
		// 5, 5 and 7, leaving three.
		Assert.Equal(new[] { 5, 5, 7 }, drawn);
		Assert.Equal(3, box.box.Count);
		box.GetInBox();
		box.Save();
		var remaining = box.box.ToList();
		var again = new GameObject("lottery").AddComponent<BoxGacha>();
		// A new BoxGacha loads the saved remainder in the same order.
		again.Load();
		Assert.Equal(remaining, again.box);
	}
}

/// <summary>Counts the messages an ExecManager sends to its execObject.</summary>
public class Receiver : MonoBehaviour
{
	/// <summary>
	/// The two methods are private, so ExecManager reaches them only by their message names.
	/// </summary>
	public int exec, fromLoad;
	void Exec() { exec++; }
	void ExecFromLoad() { fromLoad++; }
}
