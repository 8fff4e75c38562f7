/*
 * Plays the whole first-run tutorial from the Play script. It checks the saved flags and money,
 * then restarts to confirm the help and tutorial are skipped.
 */
using Host;
using UnityEngine;
using Xunit;

/// <summary>First play: the help pages and every tutorial step, moved on by the scripts that really do it.</summary>
public class TutorialTests : Fresh
{
	/// <summary>
	/// Each line is a session command run in order. The waits give each step time to move the
	/// tutorial forward before the next tap.
	/// </summary>
	public static readonly string[] Play =
	{
		"wait 4", "call Title Clicked", "wait 2",
		"tap HelpManager", "wait 1", "tap HelpManager", "wait 2",
		"tap Canvas", "wait 5", "tap Canvas", "wait 10",
		"call foodWindow SetActive true",
		"call foodNode(Clone)/cookButton OnClick",
		"call cookWindow(Clone)/cookWindowButton OnClick",
		"wait 6", "tap Canvas", "wait 1",
		"tap requestObj(Clone)", "wait 15",
		"tap payHukidashi(Clone)", "wait 3",
		"call foodStock(Clone) OnClick",
		"call Image(Clone) OnTap02", "wait 1",
		"tap Canvas", "wait 1",
	};

	[Fact]
	public void TutorialPlaysToItsEndAndASecondStartSkipsIt()
	{
		var s = new Session(saveDir);
		foreach (var line in Play) s.Run(line);
		Assert.Equal(13, GameObject.Find("tutorialManager").GetComponent<tutorialManager>().state);
		Assert.Equal(1, PlayerPrefs.GetInt("Help"));
		Assert.Equal(1, PlayerPrefs.GetInt("START"));
		Assert.Equal(200 - 20 + 100, scriptManager.gameManagerScript.money);
		Assert.Null(GameObject.Find("tutorialHukidashi"));
		s.Run("quit");
		Clean();

		Restart(70);
		Assert.Null(GameObject.Find("HelpManager"));
		Assert.Null(GameObject.Find("bgOld"));
		// On the second start no tutorial progress remains, and a customer is present.
		Assert.Equal(tutorialManager.PROGRESS.NONE, scriptManager.tutorialManagerScript.GetProgress());
		Assert.NotNull(GameObject.Find("customer(Clone)"));
		Assert.Equal(280, scriptManager.gameManagerScript.money);
		Clean();
	}
}
