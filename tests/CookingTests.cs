/*
 * Follows a dish from the cook window through its timer into a stock. Then checks recipe levels
 * and unlocks, stock space and cook-point recovery through the manager scripts.
 */
using Host;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Cooking: cook window to stock, recipe levels and unlocks, stock space, cook points.</summary>
public class CookingTests : Fresh
{
	[Fact]
	public void ACookFromTheCookWindowEndsInTheStock()
	{
		var s = Main();
		int money = scriptManager.gameManagerScript.money;
		s.Run("call foodWindow SetActive true");
		s.Run("call foodNode(Clone)[0]/cookButton OnClick");
		Assert.Equal("ごはん1", GameObject.Find("cookWindow(Clone)/foodName").GetComponent<Text>().text);
		s.Run("call cookWindow(Clone)/cookWindowButton OnClick");
		Assert.Null(GameObject.Find("cookWindow(Clone)"));
		// Cooking row 0 costs 20 money and one cook point, taking the points from 15 to 14.
		Assert.Equal(money - 20, scriptManager.gameManagerScript.money);
		Assert.Equal(14, scriptManager.cookPointManagerScript.lifeNow);
		Assert.Equal(1, GameObject.Find("foodTimer").GetComponent<foodTimer>().GetStackNum());
		s.Run("wait 6");
		Assert.Null(GameObject.Find("foodTimer"));
		var stock = GameObject.Find("foodStock(Clone)").GetComponent<foodStock>();
		Assert.Equal(0, stock.foodID);
		Assert.Equal(2, stock.foodNum);
		Assert.Equal(GameObject.Find("foodposition1").transform.position, stock.transform.position);
		Assert.Equal(1, scriptManager.foodManagerScript.GetXP(0));
		Clean();
	}

	[Fact]
	public void ExperienceLevelsADishUpAndUnlocksTheDishThatNeedsIt()
	{
		Main();
		var food = scriptManager.foodManagerScript;
		Assert.False(food.canCook(6));
		food.AddFoodExp(0, true);
		Assert.Equal(1, food.GetLevel(0));
		// One call with true reaches level 1; two more with false reach level 2 and reset the XP
		// to 0, which is the level that unlocks dish 6.
		food.AddFoodExp(0, false);
		food.AddFoodExp(0, false);
		Assert.Equal(2, food.GetLevel(0));
		Assert.Equal(0, food.GetXP(0));
		Assert.True(food.canCook(6));
		Assert.True(food.isNew(6));
		Assert.False(food.canCook(12));
		Until(() => GameObject.Find("levelUpInfo(Clone)") != null, 5, "the level-up info");
		Until(() => GameObject.Find("addFoodInfo(Clone)") != null, 20, "the new-dish info");
	}

	[Fact]
	public void StockSpaceCountsTheQueueAndFullStocks()
	{
		Main();
		var stock = scriptManager.foodStockManagerScript;
		stock.AddStock(0);
		// One stock of dish 0 and one queued dish 1 use up the space: dishes 0 and 1 can still
		// join their own, but a new dish 2 cannot until tableNum rises.
		stock.Stack(1, false);
		Assert.True(stock.canStock(0));
		Assert.True(stock.canStock(1));
		Assert.False(stock.canStock(2));
		var first = GameObject.Find("foodStock(Clone)").GetComponent<foodStock>();
		while (first.foodNum < 97) first.AddFoodNum();
		Assert.False(stock.canStock(0));
		buildManager.tableNum = 1;
		Assert.True(stock.canStock(2));
	}

	[Fact]
	public void CookPointsComeBackOneAtATimeAndFasterWithTheShopItem()
	{
		Main();
		var cook = scriptManager.cookPointManagerScript;
		cook.subLife(5);
		Assert.Equal(10, cook.lifeNow);
		// Half a second past 30 s gives one point back; with recoverLifeSpeed at 2, the next point
		// takes 15 s.
		Seconds(30.5f);
		Assert.Equal(11, cook.lifeNow);
		gameManager.recoverLifeSpeed = 2;
		Seconds(15.5f);
		Assert.Equal(12, cook.lifeNow);
		Assert.Equal("12/15", GameObject.Find("lifeText").GetComponent<Text>().text);
		cook.AddMaxLife();
		Assert.Equal(16, cook.lifeNow);
		// 41 raises in all would reach 56, but lifeMax stops at 44.
		for (int i = 0; i < 40; i++) cook.AddMaxLife();
		Assert.Equal(44, cook.lifeMax);
	}
}
