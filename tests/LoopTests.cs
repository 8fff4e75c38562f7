/*
 * Runs the customer loop in the main scene by script lines and frames. Then checks the rules it
 * rests on: the order choice in foodStockManager, and seat allocation and satisfaction in
 * customerManager. Customer3Orders admits only customer 3 and stretches the arrival spans, so
 * timing stays predictable.
 */
using System.Linq;
using Host;
using StandIn;
using UnityEngine;
using Xunit;

/// <summary>The restaurant loop: customers arrive, order from stock, are served, eat, pay and leave.</summary>
public class LoopTests : Fresh
{
	[Fact]
	public void ACustomerOrdersEatsPaysAndFreesTheSeat()
	{
		var s = Main();
		var game = scriptManager.gameManagerScript;
		var customers = scriptManager.customerManagerScript;
		int money = game.money, total = game.totalMoney;
		s.Run("call foodWindow SetActive true");
		s.Run("call foodNode(Clone)[0]/cookButton OnClick");
		s.Run("call cookWindow(Clone)/cookWindowButton OnClick");
		Until(() => GameObject.Find("requestObj(Clone)") != null, 120, "an order");
		// The order bubble sits two levels below its customer, so its grandparent carries
		// baseCustomer.
		var customer = GameObject.Find("requestObj(Clone)").transform.parent.parent.GetComponent<baseCustomer>();
		int seat = customer.placeIndex;
		// A used seat holds the seated customer's ID; a free seat holds -1, as checked after
		// paying.
		Assert.Equal(customer.param.ID, customers.isUsedPlace[seat]);
		s.Run("tap requestObj(Clone)");
		Assert.NotNull(GameObject.Find("tableFood(Clone)"));
		Assert.Equal(baseCustomer.STATE.EAT, customer.state);
		Until(() => customer.transform.Find("payHukidashi(Clone)") != null, 30, "the pay bubble");
		Assert.Null(GameObject.Find("tableFood(Clone)"));
		s.Run("tap payHukidashi(Clone)");
		Assert.Equal(-1, customers.isUsedPlace[seat]);
		Assert.Equal(baseCustomer.STATE.OUT, customer.state);
		// Money ends at the start minus 20 for the cook plus 100 paid, once the coins have arrived
		// over time.
		Until(() => game.money == money - 20 + 100, 12, "the coins");
		Assert.Equal(total + 100, game.totalMoney);
		Until(() => customer == null, 30, "the customer leaving");
		Clean();
	}

	[Fact]
	public void EachOfTwoDishesTakesItsFullEatingTime()
	{
		var s = Main();
		var customer = Customer3Orders(s, 0, 1);
		s.Run("tap requestObj(Clone)");
		Until(() => GameObject.Find("requestObj(Clone)") != null, 30, "a second order while eating");
		s.Run("tap requestObj(Clone)");
		int served = Engine.FrameCount;
		Assert.NotNull(customer.eatObject[1]);
		Until(() => customer.eatObject[1] == null, 30, "the second dish eaten");
		// Serving the second dish while the first is eaten must not shorten it: 9 to 10.5 s of
		// game time pass before the second dish is gone.
		Assert.InRange((Engine.FrameCount - served) * Engine.FrameStep, 9, 10.5);
		Clean();
	}

	static customerManager.PARAM Guest(int id, bool child = false, params int[] fav)
	{
		var p = new customerManager.PARAM { ID = id, isChild = child };
		for (int i = 0; i < 3; i++) p.favFood[i] = i < fav.Length ? fav[i] : -1;
		return p;
	}

	[Fact]
	public void OrdersFollowTheRulesOfGetCanOrderFood()
	{
		Main();
		buildManager.tableNum = 2;
		var stock = scriptManager.foodStockManagerScript;
		foreach (int id in new[] { 4, 2, 1, 0 }) stock.AddStock(id);
		int[] none = { -1, -1, -1 };
		// Stock holds dishes 4, 2, 1 and 0. With no favourite and nothing excluded, dish 0 is
		// chosen; a favourite 1 wins; and excluding 0 gives 1.
		Assert.Equal(0, stock.GetCanOrderFood(Guest(0), none));
		Assert.Equal(1, stock.GetCanOrderFood(Guest(0, false, 1), none));
		Assert.Equal(1, stock.GetCanOrderFood(Guest(0), new[] { 0, -1, -1 }));
		Assert.Equal(-1, stock.GetCanOrderFood(Guest(0), new[] { 0, 1, 2 }));

		// After this event customer 2 needs dish 2, which is ordered over the favourite 1.
		scriptManager.eventDataManagerScript.OnEvent(2, 0);
		Assert.Equal(2, scriptManager.customerManagerScript.GetNeedFood(2));
		Assert.Equal(2, stock.GetCanOrderFood(Guest(2, false, 1), none));

		stock.DelStock(0); stock.DelStock(0); stock.DelStock(2); stock.DelStock(2);
		stock.ReserveStock(1); stock.ReserveStock(1);
		// Only dish 4 is left unreserved, so it is ordered; a child guest with ID 3 gets -1.
		Assert.Equal(4, stock.GetCanOrderFood(Guest(0), none));
		Assert.Equal(-1, stock.GetCanOrderFood(Guest(3, true), none));
		Clean();
	}

	[Fact]
	public void SeatsAreChosenAmongOpenFreeOnesUntilNoneIsLeft()
	{
		Main();
		var cm = scriptManager.customerManagerScript;
		cm.ClearPlace();
		// Seats come in no fixed order, so they are sorted; once four open seats are taken, none
		// is left empty.
		var seats = Enumerable.Range(0, 4).Select(i => cm.CalcCustomerPosition(10 + i)).OrderBy(x => x).ToArray();
		Assert.Equal(new[] { 0, 1, 2, 3 }, seats);
		Assert.False(cm.hasEmptyPlace());
		cm.EnablePlace(7);
		Assert.True(cm.hasEmptyPlace());
		Assert.Equal(7, cm.CalcCustomerPosition(20));
		cm.SetEmptyPlace(2);
		// Freeing seat 2 leaves exactly one empty seat, which the next customer takes.
		Assert.Equal(1, cm.GetEmptyPlace());
		Assert.Equal(2, cm.CalcCustomerPosition(21));
	}

	[Fact]
	public void SatisfactionGrowsDoubleForAFavouriteAndNotForTheFirstTwo()
	{
		Main();
		var cm = scriptManager.customerManagerScript;
		int fav = cm.GetFavFood(3, 0);
		// A favourite gives 4, another dish (63) adds 2 more, and customer 1 gains nothing.
		cm.AddSatisfaction(3, fav);
		Assert.Equal(4, cm.GetSatisfaction(3));
		cm.AddSatisfaction(3, 63);
		Assert.Equal(6, cm.GetSatisfaction(3));
		cm.AddSatisfaction(1, cm.GetFavFood(1, 0));
		Assert.Equal(0, cm.GetSatisfaction(1));
	}
}
