/*
 * Plays the game from a fresh save. It checks the title logo's timed fade, the sounds and ad calls
 * in the log, and the house ad dialog driven by its own handlers. It then starts main through the
 * title's click handler and runs a minute of play.
 */
using System;
using Host;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>The start: the title scene, the house ad, main through the title's own click handler, a minute of play.</summary>
public class StartTests : Fresh
{
	[Fact]
	public void TheTitleFadesItsLogoClosesTheHouseAdStartsMainAndAMinuteRunsClean()
	{
		var s = new Session(saveDir);
		s.Run("wait 1");
		Assert.Contains(log, l => l == "[Sound] one shot se_TITLE_LOGO");
		// The logo stays fully opaque at 1 s, is part-faded at 2.2 s, and is gone by 2.7 s.
		Assert.Equal(1f, GameObject.Find("logo").GetComponent<Image>().color.a);
		s.Run("wait 1.2");
		Assert.InRange(GameObject.Find("logo").GetComponent<Image>().color.a, 0.01f, 0.9f);
		s.Run("wait 0.5");
		Assert.Null(GameObject.Find("logo"));
		Assert.Contains(log, l => l == "[TalkingDataGA] DoCallAD gdt");
		Assert.Contains(log, l => l == "[Sound] play bgm_MAIN (loop)");
		Assert.False(SceneManager.GetSceneByName("HouseAd").IsValid());
		Assert.Equal(1, PlayerPrefs.GetInt("HOUSEAD_INIT"));
		Engine.LoadScene("HouseAd", true);
		var ad = GameObject.Find("HouseAdManager");
		Assert.False(GameObject.Find("HouseAdCanvas/dialog"));
		// The ad scene is loaded by hand. Its dialog appears only once HandleAdLoaded has run and
		// Update has been called.
		ad.GetComponent<Pririmex.Ads.HouseAdManager>().HandleAdLoaded(null, EventArgs.Empty);
		ad.SendMessage("Update");
		Assert.True(GameObject.Find("HouseAdCanvas/dialog"));
		ad.SendMessage("OnClickBanner");
		Assert.Contains(log, l => l.StartsWith("[Application.OpenURL] https://play.google.com/store/apps/dev"));
		ad.SendMessage("OnClickClosed");
		Assert.False(SceneManager.GetSceneByName("HouseAd").IsValid());
		s.Run("call Title Clicked");
		Assert.Null(GameObject.Find("Title"));
		Assert.NotNull(GameObject.Find("SoundManager"));
		s.Run("wait 60");
		// A minute of play leaves life at its full 15/15.
		Assert.Equal("15/15", GameObject.Find("lifeText").GetComponent<Text>().text);
		Assert.NotNull(GameObject.Find("HelpManager"));
		Clean();
	}
}
