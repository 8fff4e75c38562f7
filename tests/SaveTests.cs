/*
 * These tests check that quitting and restarting restores the game. Each test drives a session,
 * quits, sometimes edits PlayerPrefs to fake an older save or time spent away, then restarts and
 * compares what it finds. Customer snapshots are strings from Describe, collected in seat order by
 * Guests, so the arrays taken before and after a restart can be compared element by element.
 */
using System;
using System.Linq;
using Host;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Save and resume: customers in every state, the customers who came while away, days.</summary>
public class SaveTests : Fresh
{
	/// <summary>
	/// Ordering by placeIndex keeps each seat at the same array position, whatever order
	/// FindGameObjectsWithTag returns.
	/// </summary>
	static baseCustomer[] Guests() { return GameObject.FindGameObjectsWithTag("Customer").Select(g => g.GetComponent<baseCustomer>()).OrderBy(c => c.placeIndex).ToArray(); }
	/// <summary>
	/// Returns null when no child has that name, so callers can test the result as a bool.
	/// </summary>
	static GameObject Child(baseCustomer c, string name) { var t = c.transform.Find(name); return t == null ? null : t.gameObject; }
	static string Describe(baseCustomer c)
	{
		// For example, customer 3 at seat 1 waiting with an order and no dishes gives
		// "3@1:SITWAIT+order+dishes0"; the dish count skips destroyed entries.
		return c.param.ID + "@" + c.placeIndex + ":" + c.state + (Child(c, "foodRequest(Clone)") ? "+order" : "") + (Child(c, "payHukidashi(Clone)") ? "+pay" : "")
			+ (Child(c, "storyHukidashi(Clone)") ? "+story" : "") + "+dishes" + c.eatObject.Count(e => e != null);
	}

	[Fact]
	public void ARestartRestoresEachCustomerInItsState()
	{
		var s = Main();
		var cm = scriptManager.customerManagerScript;
		var stock = scriptManager.foodStockManagerScript;
		// Stock is added first so the orders below can be served.
		for (int i = 0; i < 10; i++) stock.AddStock(0);
		cm.spanMin = cm.spanMax = cm.spanTime = 1;
		// Entry is turned off for every customer except 2, then turned back on for 0, 1 and 3.
		// Customer 2 keeps whatever value it had.
		for (int i = 0; i < 10; i++) if (i != 2) cm.paramList[i].canEntry = false;
		cm.paramList[0].canEntry = cm.paramList[1].canEntry = cm.paramList[3].canEntry = true;
		// Opening customer 2's first story gives that customer a story bubble after paying.
		scriptManager.eventDataManagerScript.OnEvent(2, 0);
		Until(() => Guests().Length == 4 && Guests().All(c => Child(c, "foodRequest(Clone)")), 60, "four orders");
		cm.spanMin = cm.spanMax = cm.spanTime = 1000;
		var g = Guests();
		var storyGuest = g.First(c => c.param.ID == 2);
		var others = g.Where(c => c != storyGuest).ToArray();
		// Tapping the order bubble's first child serves the dish. After the next steps the four
		// guests are in different states: story guest STORY, others[0] PAY, others[1] EAT with one
		// dish, others[2] still SITWAIT.
		s.Tap(Child(storyGuest, "foodRequest(Clone)").transform.GetChild(0).gameObject);
		s.Tap(Child(others[0], "foodRequest(Clone)").transform.GetChild(0).gameObject);
		Until(() => Child(storyGuest, "payHukidashi(Clone)") && Child(others[0], "payHukidashi(Clone)"), 30, "two pay bubbles");
		s.Tap(Child(storyGuest, "payHukidashi(Clone)"));
		s.Tap(Child(others[1], "foodRequest(Clone)").transform.GetChild(0).gameObject);
		s.Run("wait 1");
		var before = Guests().Select(Describe).ToArray();
		Assert.Contains(before, d => d.Contains(":STORY+story"));
		Assert.Contains(before, d => d.Contains(":PAY+pay"));
		Assert.Contains(before, d => d.Contains(":EAT+dishes1"));
		Assert.Contains(before, d => d.Contains(":SITWAIT+order"));
		int money = scriptManager.gameManagerScript.money;
		int rice = GameObject.Find("foodStock(Clone)").GetComponent<foodStock>().foodNum;
		s.Run("quit");

		s = Restart(0.1f);
		Assert.Equal(before, Guests().Select(Describe).ToArray());
		Assert.Equal(money, scriptManager.gameManagerScript.money);
		var left = GameObject.Find("foodStock(Clone)").GetComponent<foodStock>();
		Assert.Equal(rice, left.foodNum);
		// After the restart the stock must still accept orders, and the eating guest's timer must
		// be recreated.
		Assert.True(left.canOrder());
		Assert.NotNull(GameObject.Find("TimerGrp/eatTimer(Clone)"));
		Clean();
	}

	[Fact]
	public void ASaveFromBeforeTheLastStoryAndCustomerWereAddedLoads()
	{
		var s = Main();
		scriptManager.eventDataManagerScript.OnEvent(3, 0);
		int money = scriptManager.gameManagerScript.money;
		s.Run("quit");
		// This removes story 13 of customers 0 to 10, stories 0 to 10 of customer 10, and customer
		// 10's paramList flags. The load then finds no saved values for any of them.
		for (int i = 0; i <= 10; i++)
			foreach (string key in new[] { i + "eventOpenIsOpen13", i + "eventOpenIsNew13", "10eventOpenIsOpen" + i, "10eventOpenIsNew" + i, "paramListIsNew10", "paramListIsOpen10" }) PlayerPrefs.DeleteKey(key);
		PlayerPrefs.Save();
		Restart();
		Assert.True(scriptManager.eventDataManagerScript.isOpen(3, 0));
		Assert.False(scriptManager.eventDataManagerScript.isOpen(3, 13));
		Assert.Equal(money, scriptManager.gameManagerScript.money);
		Clean();
	}

	[Fact]
	public void CustomersCameWhileAwayOnePerHalfHourUpToTheFreeSeats()
	{
		Main().Run("quit");
		PlayerPrefs.SetString("endTime", DateTime.Now.AddMinutes(-95).ToString());
		PlayerPrefs.Save();
		var s = Restart(0.1f);
		Assert.Equal(3, Guests().Length);
		Assert.All(Guests(), c => Assert.Equal(baseCustomer.STATE.SITWAIT, c.state));
		s.Run("quit");
		PlayerPrefs.SetString("endTime", DateTime.Now.AddHours(-10).ToString());
		PlayerPrefs.Save();
		s = Restart(0.1f);
		Assert.Equal(4, Guests().Length);
	}

	[Fact]
	public void DaysTurnWhenTheirTimePassesAndCatchUpAfterALoad()
	{
		var s = Main();
		var week = scriptManager.weekManagerScript;
		Assert.Equal(weekManager.DAY.Monday, week.nowDay);
		// Moving the day's start back just over an hour makes the day turn on the next update.
		scriptManager.weekExecManagerScript.execInfoNow.startTime = DateTime.Now.AddSeconds(-3601).Ticks;
		s.Run("wait 0.1");
		Assert.Equal(weekManager.DAY.Tuesday, week.nowDay);
		Assert.Equal("星期二", GameObject.Find("dayText").GetComponent<Text>().text);
		s.Run("quit");
		// A start 2.5 hours back covers two full days, Tuesday to Thursday, so about half an hour
		// is left. The time pattern accepts 29 or 30 minutes.
		PlayerPrefs.SetString("weekExecManagerSTARTTIME", DateTime.Now.AddSeconds(-2.5 * 3600).Ticks.ToString());
		PlayerPrefs.Save();
		s = Restart(0.1f);
		week = scriptManager.weekManagerScript;
		Assert.Equal(weekManager.DAY.Thursday, week.nowDay);
		Assert.Equal("星期四", GameObject.Find("dayText").GetComponent<Text>().text);
		Assert.Matches("^00:(29|30):", GameObject.Find("nextDayTimeText").GetComponent<Text>().text);
		// With the start only 61 seconds back, the day turns after the DebugKun Timex60 call.
		scriptManager.weekExecManagerScript.execInfoNow.startTime = DateTime.Now.AddSeconds(-61).Ticks;
		s.Run("call DebugKun Timex60");
		Assert.Equal(weekManager.DAY.Friday, week.nowDay);
		Clean();
	}
}
