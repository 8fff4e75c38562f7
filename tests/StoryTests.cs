/*
 * These tests cover customer stories and the main story. CustomerWithAStory puts customer 3 in the
 * STORY state, and the tests follow that bubble either into the talk or straight to leaving. Other
 * tests use the book window and debug calls to open and skip stories. They also check how
 * satisfaction and opened customer stories unlock later ones, and that swipes turn the book's
 * pages.
 */
using System.Linq;
using Host;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Stories: opening them, the story bubble and the talk, the main story, the book's pages.</summary>
public class StoryTests : Fresh
{
	/// <summary>Customer 3, the only one who comes, with its first story new: served, paid, and waiting with its story bubble.</summary>
	baseCustomer CustomerWithAStory(Session s)
	{
		scriptManager.eventDataManagerScript.OnEvent(3, 0);
		var customer = Customer3Orders(s, 0);
		Assert.Equal(3, customer.param.ID);
		s.Run("tap requestObj(Clone)");
		Until(() => GameObject.Find("payHukidashi(Clone)") != null, 30, "the pay bubble");
		s.Run("tap payHukidashi(Clone)");
		Assert.Equal(baseCustomer.STATE.STORY, customer.state);
		return customer;
	}

	[Fact]
	public void AStoryBubbleOpensTheTalkAndTheCustomerLeaves()
	{
		var s = Main();
		var customer = CustomerWithAStory(s);
		s.Run("tap storyHukidashi(Clone)");
		Assert.NotNull(GameObject.Find("EventManager(Clone)"));
		// A talk opened from the bubble has no skip button. bachan.isStoryStop stays true while it
		// runs.
		Assert.Null(GameObject.Find("EventManager(Clone)/skip"));
		Assert.Null(GameObject.Find("storyHukidashi(Clone)"));
		Assert.Equal(baseCustomer.STATE.OUT, customer.state);
		Assert.True(bachan.isStoryStop);
		// Advances the talk at most ten times, half a second apart, until the finish button shows.
		for (int i = 0; i < 10 && GameObject.Find("finishButton(Clone)") == null; i++) { s.Run("call EventManager(Clone) OnClick"); s.Run("wait 0.5"); }
		s.Run("call finishButton(Clone) OnClick");
		Assert.Null(GameObject.Find("EventManager(Clone)"));
		Assert.False(bachan.isStoryStop);
		Until(() => customer == null, 30, "the customer leaving");
		Clean();
	}

	[Fact]
	public void AStoryBubbleWithTheStoryReadInTheBookJustGoes()
	{
		var s = Main();
		var customer = CustomerWithAStory(s);
		// Reading story 1 in the book first means the later bubble tap only removes the bubble and
		// opens no talk.
		s.Run("call zukanWindow SetActive true");
		s.Run("call zukan_customer3 OnClick");
		s.Run("call zukanDetail(Clone)/story1 OnClick");
		s.Run("call EventManager(Clone) Close");
		s.Run("call zukanDetail(Clone)/closeButton OnClick");
		s.Run("call zukanWindow/closeButton OnClick");
		Assert.Equal(baseCustomer.STATE.OUT, customer.state);
		s.Run("tap storyHukidashi(Clone)");
		Assert.Null(GameObject.Find("storyHukidashi(Clone)"));
		Assert.Null(GameObject.Find("EventManager(Clone)"));
		Clean();
	}

	[Fact]
	public void SkipShowsTheMessageBeingTypedWholeAndSkippingTheLastStoryClearsTheCustomer()
	{
		var s = Main();
		foreach (var m in new[] { "EventMax", "CustomerFlagON" }) s.Run("call DebugKun " + m);
		s.Run("call zukanWindow SetActive true");
		s.Run("call zukan_customer3 OnClick");
		s.Run("call zukanDetail(Clone)/story1 OnClick");
		s.Run("wait 0.3");
		s.Run("call EventManager(Clone) OnSkip");
		// The message window's text children are reversed so they match message indexes 0, 1, 2 in
		// order.
		var texts = GameObject.Find("EventManager(Clone)/messageWindow").transform.Cast<Transform>().Select(t => t.Find("text")).Where(t => t != null).Select(t => t.GetComponent<Text>().text).Reverse();
		Assert.Equal(Enumerable.Range(0, 3).Select(i => scriptManager.eventDataManagerScript.GetMessage(3, 0, i)), texts);
		s.Run("wait 1");
		s.Run("call finishButton(Clone) OnClick");
		// Story 1 is not the last story, so the icon stays off. Skipping story 3, the last, clears
		// customer 3 and shows the button and icon.
		Assert.False(GameObject.Find("zukanDetail(Clone)").GetComponent<zukanDetail>().tanzakuIcon.activeSelf);
		s.Run("call zukanDetail(Clone)/story3 OnClick");
		s.Run("wait 0.5");
		s.Run("call EventManager(Clone) OnSkip");
		Assert.NotNull(GameObject.Find("tanzakuButton(Clone)"));
		Assert.True(scriptManager.customerManagerScript.isClear(3));
		Assert.NotNull(GameObject.Find("zukanDetail(Clone)/tanzakuIcon"));
		Clean();
	}

	[Fact]
	public void SatisfactionOpensStoriesInOrderAndWaitsForTheWantedDish()
	{
		Main();
		var cm = scriptManager.customerManagerScript;
		var events = scriptManager.eventDataManagerScript;
		int wanted = cm.GetEventFoodID(3, 1);
		// The favourite food opens story 0. Six more additions of food 63 bring the total to 12,
		// but story 1 waits for the dish from GetEventFoodID.
		cm.AddSatisfaction(3, cm.GetFavFood(3, 0));
		Assert.True(events.isOpen(3, 0));
		Assert.True(events.isNew(3, 0));
		for (int i = 0; i < 6; i++) cm.AddSatisfaction(3, 63);
		Assert.Equal(12, cm.GetSatisfaction(3));
		Assert.False(events.isOpen(3, 1));
		cm.AddSatisfaction(3, wanted);
		Assert.True(events.isOpen(3, 1));
		Assert.False(events.isOpen(3, 2));
		// The newest story id reported for customer 3 is 0, even after story 1 opens.
		Assert.Equal(0, events.GetIsNewId(3));
	}

	[Fact]
	public void GoldPointsOfOpenedStoriesOpenTheMainStory()
	{
		Main();
		var events = scriptManager.eventDataManagerScript;
		// Opening customer 3's story 0 opens main story 0. Main story 1 needs customers 4 and 5
		// too.
		Assert.False(events.isOpen(10, 0));
		events.OnEvent(3, 0);
		Assert.True(events.isOpen(10, 0));
		Assert.False(events.isOpen(10, 1));
		events.OnEvent(4, 0);
		events.OnEvent(5, 0);
		Assert.True(events.isOpen(10, 1));
		Assert.False(events.isOpen(10, 2));
		Frames(1);
		// Bachan's bubble appears one frame later, and its sound plays within 1.5 s.
		Assert.NotNull(GameObject.Find("bachan/bachanStoryHukidashi(Clone)"));
		Seconds(1.5f);
		Assert.Contains(log, l => l == "[Sound] one shot se_JIN_TALK_NEW");
	}

	[Fact]
	public void AnUnreadMainStoryKeepsBachansBubbleAfterARestartAndItsListOpens()
	{
		var s = Main();
		scriptManager.eventDataManagerScript.OnEvent(3, 0);
		s.Run("quit");
		s = Restart();
		Assert.NotNull(GameObject.Find("bachan/bachanStoryHukidashi(Clone)"));
		s.Run("call zukanWindow SetActive true");
		s.Run("call zukan_bachan OnClick");
		// The bubble survives the restart, and the list shows entry story14.
		Assert.NotNull(GameObject.Find("storyZukan(Clone)/story14"));
		Clean();
	}

	[Fact]
	public void TheLastStoryIsTheLastOneWithTalk()
	{
		Main();
		var events = scriptManager.eventDataManagerScript;
		// Customer 3's last story is 2, and customer 10's last is 13.
		Assert.Equal(2, events.GetLastEvent(3));
		Assert.True(events.isLastEvent(3, 2));
		Assert.False(events.isLastEvent(3, 1));
		Assert.Equal(13, events.GetLastEvent(10));
		Assert.True(events.isLastEvent(10, 13));
	}

	[Fact]
	public void SwipesTurnTheBookPagesOneAtATime()
	{
		var s = Main();
		s.Run("call zukanWindow SetActive true");
		var book = GameObject.Find("zukanWindow").GetComponent<zukanWindow>();
		s.Run("swipe left");
		Frames(1);
		Assert.Equal(1, book.nowPage);
		// Two swipes before one frame turn only one page, 1 to 2.
		s.Run("swipe left");
		s.Run("swipe left");
		Frames(1);
		Assert.Equal(2, book.nowPage);
		s.Run("swipe right");
		Frames(1);
		Assert.Equal(1, book.nowPage);
		// A press at x 300 released at x 280, a 20-pixel drag, leaves the page unchanged.
		Input.SetMouse(new Vector3(300, 500, 0), true, true, false);
		Frames(1);
		Input.SetMouse(new Vector3(280, 500, 0), false, false, true);
		Frames(2);
		Assert.Equal(1, book.nowPage);
		Clean();
	}
}
