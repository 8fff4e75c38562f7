/*
 * Drives the window, option, back-key, share and review flows through host Session script lines.
 * Checks them by the static window count, objects found by name, option getters, and log lines for
 * sound, notifications, quitting and opened links. Option and review state must survive a Restart
 * on the same save folder.
 */
using System.IO;
using System.Linq;
using Host;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Windows, options, the back key, sharing and the review prompt.</summary>
public class OptionTests : Fresh
{
	[Fact]
	public void WindowsCountWhileOpenCloseByButtonOrBackKeyAndOpenAgain()
	{
		var s = Main();
		s.Run("call foodWindow SetActive true");
		// windowOpen counts open windows: opening one raises it to 1, and each way of closing
		// brings it back to 0.
		Assert.Equal(1, gameManager.windowOpen);
		s.Run("call foodWindow/closeButton OnClick");
		Assert.Equal(0, gameManager.windowOpen);
		s.Run("call buildWindow SetActive true");
		// The first escape leaves buildWindow open; only the second closes it.
		s.Run("key escape");
		Assert.NotNull(GameObject.Find("buildWindow"));
		s.Run("key escape");
		Assert.Null(GameObject.Find("buildWindow"));
		Assert.Equal(0, gameManager.windowOpen);
		s.Run("call buildWindow SetActive true");
		Assert.Equal(1, gameManager.windowOpen);
		s.Run("call buildWindow/closeButton OnClick");
		s.Run("call optionIcon OnClick");
		Assert.NotNull(GameObject.Find("window/OptionWindow(Clone)"));
		Assert.Equal(1, gameManager.windowOpen);
		s.Run("call OptionWindow(Clone)/closeButton OnClick");
		Assert.Equal(0, gameManager.windowOpen);
		s.Run("call optionIcon OnClick");
		Assert.NotNull(GameObject.Find("window/OptionWindow(Clone)"));
		Clean();
	}

	[Fact]
	public void OptionTogglesAreKeptAfterARestart()
	{
		var s = Main();
		s.Run("call optionIcon OnClick");
		foreach (var b in new[] { "Bgm", "Se", "Push" })
		{
			s.Run("call OptionWindow(Clone) Tap" + b + "Button");
			s.Run("call OptionWindow(Clone)/" + b.ToLower() + "Button OnClick");
		}
		Assert.False(scriptManager.gameManagerScript.GetIsBgm());
		Assert.Contains(log, l => l == "[Sound] stop bgm_MAIN");
		s.Run("quit");
		log.Clear();
		s = Restart();
		s.Run("call optionIcon OnClick");
		// Pausing is when a local notification would be scheduled. With Push off none is logged;
		// after TapPushButton turns it on, the next pause logs one.
		s.Run("pause");
		Assert.False(scriptManager.gameManagerScript.GetIsSe());
		Assert.False(scriptManager.gameManagerScript.GetIsPush());
		Assert.Equal("bgmButtonOff", GameObject.Find("OptionWindow(Clone)/bgmButton").GetComponent<Image>().sprite.name);
		// The last bgm_MAIN line being a stop shows the music stays off after the restart.
		Assert.Equal("[Sound] stop bgm_MAIN", log.Last(l => l.Contains("bgm_MAIN")));
		Assert.DoesNotContain(log, l => l.Contains("showLocalNotification"));
		s.Run("resume");
		s.Run("call OptionWindow(Clone) TapPushButton");
		s.Run("pause");
		Assert.Contains(log, l => l.Contains("showLocalNotification"));
	}

	[Fact]
	public void TheBackKeyWaitsForOpenWindowsThenTogglesTheQuitPanel()
	{
		var s = Main();
		s.Run("call shopWindow SetActive true");
		s.Run("key escape");
		// With a window open, the back key does not bring up the quit panel; with none open, each
		// press toggles it.
		Assert.Null(GameObject.Find("BackKeyPanel"));
		s.Run("call shopWindow/closeButton OnClick");
		s.Run("key escape");
		Assert.NotNull(GameObject.Find("Canvas/BackKeyPanel"));
		s.Run("key escape");
		Assert.Null(GameObject.Find("BackKeyPanel"));
		s.Run("key escape");
		Assert.False(s.Run("call BackKeyPanel TapEnd"));
		Assert.Contains(log, l => l == "[Application.Quit]");
	}

	[Fact]
	public void AShareWritesOneScreenshotAndHandsItOn()
	{
		var s = Main();
		string old = Path.Combine(saveDir, "old.png");
		// A leftover png in the save folder must be removed by the share, so only the new
		// screenshot remains.
		File.WriteAllText(old, "");
		s.Run("call postSNS Share");
		// Two shares in a row still leave a single screenshot and a single hand-off line naming
		// it.
		s.Run("call postSNS Share");
		s.Run("wait 1");
		var shots = Directory.GetFiles(saveDir, "*.png");
		Assert.Single(shots);
		Assert.False(File.Exists(old));
		Assert.Contains(Path.GetFileName(shots[0]), Assert.Single(log, l => l.Contains("execTweetWithImage")));
		Clean();
	}

	[Fact]
	public void TheReviewWindowComesBackEveryFourthStartUntilTheReviewButton()
	{
		PlayerPrefs.SetString("isBgm", "True");
		PlayerPrefs.SetString("isSe", "True");
		PlayerPrefs.SetString("isPush", "True");
		PlayerPrefs.SetString("isReview", "False");
		// With reviewCount at 2, the next start shows no window and the start after shows it;
		// after closing it, three starts pass before it returns.
		PlayerPrefs.SetInt("reviewCount", 2);
		Main().Run("quit");
		Assert.Null(GameObject.Find("ReviewWindow(Clone)"));
		var s = Main();
		Assert.NotNull(GameObject.Find("Canvas/ReviewWindow(Clone)"));
		s.Run("call ReviewWindow(Clone)/close TapCloseSnsWindow");
		s.Run("quit");
		for (int i = 0; i < 3; i++) Main().Run("quit");
		s = Main();
		Assert.NotNull(GameObject.Find("Canvas/ReviewWindow(Clone)"));
		s.Run("call ReviewWindow(Clone)/review TapReviewButton");
		// Pressing review opens the store link, and from then on no later start shows the window.
		Assert.Null(GameObject.Find("ReviewWindow(Clone)"));
		Assert.Contains(log, l => l == "[Application.OpenURL] https://example.invalid/store");
		s.Run("pause");
		for (int i = 0; i < 5; i++)
		{
			Main().Run("quit");
			Assert.Null(GameObject.Find("ReviewWindow(Clone)"));
		}
	}
}
