/*
 * Covers the lottery, its prize table and five-minute cooldowns, ad presents and fever, and the
 * store purchase path. It works through gameManager calls and script lines, and writes the
 * PlayerPrefs keys holding the last ad time directly.
 */
using System;
using Host;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Rewards: the lottery, the prize table, cooldowns, ad presents and fever, the unpaid shop.</summary>
public class RewardTests : Fresh
{
	/// <summary>
	/// Seconds since the start of the month: day 3 at 01:00:05 gives 3*86400+3600+5 = 262805. Used
	/// to set the s2 and s202 keys some seconds in the past.
	/// </summary>
	static int Now() { var n = DateTime.Now; return n.Day * 3600 * 24 + n.Hour * 3600 + n.Minute * 60 + n.Second; }

	[Fact]
	public void ALotteryDrawShowsItsPrizeAndTheClaimStartsTheCooldown()
	{
		var s = Main();
		var game = scriptManager.gameManagerScript;
		PlayerPrefs.SetInt("saveY01", 2000);
		s.Run("call gameManager MenuButton");
		Assert.True(game.popup.activeSelf);
		s.Run("call gameManager My_LotteryStart");
		Assert.Contains(log, l => l == "[TalkingDataGA] DoCallAD_Jili tili");
		s.Run("call gameManager CY_ShowRewardTiLi");
		Assert.False(game.popup.activeSelf);
		Assert.True(game.choujiangtanchu.activeSelf);
		// Inclusive upper bounds of the prize bands. Index 22 falls in the band up to 25, giving
		// prize2; an index above 97 gives index minus 85, so 98 gives prize13.
		int[] upper = { 10, 20, 25, 30, 35, 47, 57, 62, 67, 77, 87, 92, 97 };
		int prize = Array.FindIndex(upper, u => game.index <= u);
		if (prize == -1) prize = game.index - 85;
		Assert.Equal("prize" + prize, game.text.text);
		s.Run("call gameManager My_Lottery");
		Assert.False(game.choujiangtanchu.activeSelf);
		Assert.False(game.mascot.activeSelf);
		s.Run("call gameManager MenuButton");
		Assert.True(game.my_image.activeSelf);
		// Just after a claim, the five-minute cooldown shows four minutes and some seconds left.
		Assert.StartsWith("还剩余4:", game.MYtext.text);
		Clean();
	}

	[Fact]
	public void EachPrizeGivesItsReward()
	{
		Main();
		var game = scriptManager.gameManagerScript;
		var cook = scriptManager.cookPointManagerScript;
		game.index = 5;
		game.My_Lottery();
		Assert.True(game.isFeverMode);
		game.index = 40;
		int money = game.money, total = game.totalMoney;
		// Index 40 falls in the band up to 47: eight coins of 25 arrive within 11 s, and none of
		// them count toward totalMoney.
		game.My_Lottery();
		Seconds(11);
		Assert.Equal(money + 8 * 25, game.money);
		Assert.Equal(total, game.totalMoney);
		cook.subLife(10);
		game.index = 70;
		// 70 falls in the band up to 77 and fills the cook points; 98 grants shop item 0, which
		// doubles recoverLifeSpeed.
		game.My_Lottery();
		Assert.Equal(cook.lifeMax, cook.lifeNow);
		game.index = 98;
		game.My_Lottery();
		Assert.True(gameManager.hasShopItem[0]);
		Assert.Equal(2f, gameManager.recoverLifeSpeed);
	}

	[Fact]
	public void CooldownsCountFiveMinutesFromTheLastAd()
	{
		Main();
		var game = scriptManager.gameManagerScript;
		var coinAd = GameObject.Find("MyAdiconTime").GetComponent<MyAdiconTime>();
		foreach (var prefix in new[] { "01", "" })
		{
			PlayerPrefs.SetInt("saveY" + prefix, DateTime.Now.Year);
			PlayerPrefs.SetInt("saveM" + prefix, DateTime.Now.Month);
		}
		PlayerPrefs.SetInt("s202", Now() - 100);
		PlayerPrefs.SetInt("s2", Now() - 100);
		// Ads 100 s ago leave 200 of 300 s, with two seconds of slack for the clock moving on; ads
		// 400 s ago leave 0.
		Assert.InRange(game.GetCD(), 198, 200);
		Assert.InRange(coinAd.GetCD(), 198, 200);
		PlayerPrefs.SetInt("s202", Now() - 400);
		Assert.Equal(0, game.GetCD());
		// A saved year in the future restarts the full 300 s for the lottery; a past year ends the
		// coin ad's cooldown.
		PlayerPrefs.SetInt("saveY01", DateTime.Now.Year + 1);
		Assert.Equal(300, game.GetCD());
		PlayerPrefs.SetInt("saveY", DateTime.Now.Year - 1);
		Assert.Equal(0, coinAd.GetCD());
	}

	[Fact]
	public void TheFirstPresentIsFeverThenPresentsGoByWeight()
	{
		var s = Main();
		var game = scriptManager.gameManagerScript;
		s.Run("call CYReceiver CY_ShowRewardJinBi");
		Assert.True(game.isFeverMode);
		Assert.NotNull(GameObject.Find("TimerGrp/fever(Clone)"));
		Seconds(15.5f);
		Assert.False(game.isFeverMode);
		// Weights with a single non-zero entry force that present: index 1 gives coins, and index
		// 2 gives a cook-point recovery back to 15.
		game.adPresentWeight = new[] { 0, 1, 0 };
		game.GetPresent();
		Assert.NotNull(GameObject.Find("coinGenerate(Clone)"));
		game.adPresentWeight = new[] { 0, 0, 1 };
		scriptManager.cookPointManagerScript.subLife(3);
		game.GetPresent();
		Assert.NotNull(GameObject.Find("Canvas/recoverInfo(Clone)"));
		Assert.Equal(15, scriptManager.cookPointManagerScript.lifeNow);
		Assert.False(game.isFeverMode);
		Clean();
	}

	[Fact]
	public void TheStoreAnswersUnpaidSoNothingIsGranted()
	{
		var s = Main();
		s.Run("call shopWindow SetActive true");
		s.Run("call shopItem1 OnClick");
		Assert.True(GameObject.Find("shopItem1").GetComponent<Button>().interactable);
		Assert.False(gameManager.hasShopItem[0]);
		Assert.Equal(1f, gameManager.recoverLifeSpeed);

		// answersPaid is static and makes the store report every later click as paid.
		StoreButton.answersPaid = true;
		s.Run("call shopItem2 OnClick");
		Assert.True(gameManager.hasShopItem[1]);
		Assert.Equal(2, gameManager.XpRate);
		Assert.Null(GameObject.Find("shopWindow"));
		Assert.NotNull(GameObject.Find("shopItem1"));
		Clean();
	}
}
