/*
 * Checks the upgrade list in two ways: through script lines the host Session runs as a player's
 * presses, and through direct calls on buildManagerScript. Each test starts from Main in Fresh,
 * which loads a finished-tutorial save into the main scene. Results are read from money, seat
 * flags, static buildManager fields and objects found by name. Most tests end with Clean, which
 * fails if an exception was logged.
 */
using Host;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Upgrades: the build list, building and its effects, the errors, rebuilding on load.</summary>
public class BuildTests : Fresh
{
	[Fact]
	public void BuildingFromARowChargesOpensSeatsAndClosesTheList()
	{
		var s = Main();
		var game = scriptManager.gameManagerScript;
		s.Run("call buildWindow SetActive true");
		Assert.Equal("椅子", GameObject.Find("buildNode(Clone)/name").GetComponent<Text>().text);
		int money = game.money;
		// Row 0 costs 100, so the money must drop by exactly that amount, and seats 4 and 5 must
		// open.
		s.Run("call buildNode(Clone)[0]/buildButton OnClick");
		Assert.Equal(money - 100, game.money);
		Assert.NotNull(GameObject.Find("build0"));
		Assert.True(scriptManager.customerManagerScript.enablePlace[4]);
		Assert.True(scriptManager.customerManagerScript.enablePlace[5]);
		Assert.Null(GameObject.Find("buildWindow"));
		Assert.NotNull(GameObject.Find("buildInfo(Clone)"));
		Clean();
	}

	[Fact]
	public void ARowCoveredForItsPrerequisiteTakesNoClick()
	{
		var s = Main();
		// Money is filled first, so money cannot be why row 2 is refused; only the missing row 1
		// can be.
		s.Run("call DebugKun MoneyMax");
		s.Run("call buildWindow SetActive true");
		s.Run("wait 0.1");
		Assert.False(Session.Find("buildNode(Clone)[2]/buildButton").GetComponent<Button>().interactable);
		int money = scriptManager.gameManagerScript.money;
		s.Run("call buildNode(Clone)[2]/buildButton OnClick");
		Assert.Equal(money, scriptManager.gameManagerScript.money);
		Assert.False(scriptManager.buildManagerScript.IsBuild(2));
		s.Run("call buildNode(Clone)[1]/buildButton OnClick");
		// Building row 1 closes the list, as the first test shows, so the list is opened again
		// before row 2 is pressed.
		s.Run("call buildWindow SetActive true");
		s.Run("call buildNode(Clone)[2]/buildButton OnClick");
		Assert.True(scriptManager.buildManagerScript.IsBuild(2));
		Clean();
	}

	[Fact]
	public void EachUpgradeAppliesItsEffect()
	{
		Main();
		var build = scriptManager.buildManagerScript;
		scriptManager.gameManagerScript.AddMoney(10000, false);
		// Build is called directly here, and row 2 is expected to take effect without row 1 being
		// built first.
		build.Build(2);
		Assert.Equal(0.5f, buildManager.cookSpeed);
		Assert.Null(GameObject.Find("oldFurniture0"));
		build.Build(3);
		Assert.Equal(1, buildManager.tableNum);
		Assert.Equal(4, scriptManager.foodStockManagerScript.GetStockMax());
		build.Build(5);
		Assert.Equal(2, buildManager.tableNum);
		build.Build(7);
		Assert.Equal(0.25f, buildManager.orderSpeed);
		Assert.Null(GameObject.Find("oldFurniture4"));
		build.Build(8);
		Assert.Equal(0.5f, buildManager.eatSpeed);
		build.Build(9);
		Assert.Equal(10, buildManager.feverWeight);
	}

	[Fact]
	public void TooLittleMoneyOrTooLowAShopLevelChargesNothing()
	{
		var s = Main();
		var game = scriptManager.gameManagerScript;
		// Leaves exactly 50, half of the 100 that row 0 costs.
		game.SubMoney(game.money - 50);
		s.Run("call buildWindow SetActive true");
		s.Run("call buildNode(Clone)[0]/buildButton OnClick");
		Assert.Equal(50, game.money);
		Assert.Equal("钱不够", GameObject.Find("errorInfo(Clone)/text").GetComponent<Text>().text);
		Assert.Null(GameObject.Find("build0"));
		// At 1050, money is no longer the obstacle, so the refusal of row 3 must come from the
		// shop level, and the list stays open.
		game.AddMoney(1000, false);
		s.Run("call buildNode(Clone)[3]/buildButton OnClick");
		Assert.Equal(1050, game.money);
		Assert.NotNull(GameObject.Find("buildWindow"));
		Assert.Null(GameObject.Find("build3"));
		Clean();
	}

	[Fact]
	public void ASavedGameRebuildsItsUpgradesFree()
	{
		var s = Main();
		scriptManager.buildManagerScript.Build(0);
		scriptManager.buildManagerScript.Build(3);
		int money = scriptManager.gameManagerScript.money;
		// Quitting and restarting on the same save folder loads the saved upgrades again; the
		// unchanged money shows that rebuilding them charges nothing.
		s.Run("quit");
		s = Restart();
		Assert.Equal(money, scriptManager.gameManagerScript.money);
		Assert.NotNull(GameObject.Find("build0"));
		Assert.Null(GameObject.Find("build1"));
		Assert.True(scriptManager.customerManagerScript.enablePlace[5]);
		Assert.Equal(1, buildManager.tableNum);
		Clean();
	}
}
