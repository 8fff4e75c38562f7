using System.Linq;
using Host;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The start: the title scene, main through the title's own click handler, a minute of play.</summary>
public class StartTests : Fresh
{
	[Fact]
	public void TitleStartsMainAndAMinuteRunsClean()
	{
		var s = new Session(saveDir);
		s.Run("wait 1");
		Assert.NotNull(GameObject.Find("Canvas/logo"));
		s.Run("wait 3");
		s.Run("call Title Clicked");
		s.Run("wait 60");
		Assert.Null(GameObject.Find("Title"));
		Assert.Equal("200", GameObject.Find("moneyText").GetComponent<Text>().text);
		Assert.Equal("15/15", GameObject.Find("lifeText").GetComponent<Text>().text);
		Assert.NotNull(GameObject.Find("HelpManager"));
		Clean();
	}
}
