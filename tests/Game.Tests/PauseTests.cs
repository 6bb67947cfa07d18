using UnityEngine;
using Xunit;

public class PauseTests
{
	static Session AtHome()
	{
		var game = new Session();
		game.Run("tap UIObject/TitleCanvas", "wait 8", "type UIObject/TitleCanvas/Opening/NameInput Bob",
			"type UIObject/TitleCanvas/Opening/SkillInput Slam", "tap UIObject/TitleCanvas/Opening/SaveButton", "wait 1");
		return game;
	}

	[Fact]
	public void BackKeyAsksToQuitNoResumesTheMusicYesQuits()
	{
		var game = AtHome();
		var screen = game.Run("key Escape");
		Assert.Contains("[UIObject/HomeCanvas]", screen);
		Assert.Contains("dialog: Quit Game / Do you want to quit the game? [Yes|No]", screen);
		Assert.False(Session.Find("Main Camera").GetComponent<AudioSource>().isPlaying);
		game.Run("answer no");
		Assert.True(Session.Find("Main Camera").GetComponent<AudioSource>().isPlaying);
		Assert.False(game.Host.Quit);
		game.Run("key Escape", "answer yes");
		Assert.True(game.Host.Quit);
	}

	[Fact]
	public void BackKeyDialogGoesByItselfAfterThreeSeconds()
	{
		var game = AtHome();
		game.Run("key Escape");
		Assert.DoesNotContain("dialog: dismissed", game.Run("wait 2.5"));
		Assert.Contains("dialog: dismissed", game.Run("wait 1"));
		game.Run("answer yes");
		Assert.False(game.Host.Quit);
		Assert.Contains("dialog: Quit Game", game.Run("key Escape"));
	}
}
