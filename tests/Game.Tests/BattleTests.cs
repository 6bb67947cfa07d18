using Game.Battle;
using Game.SaveData;
using UnityEngine;
using Xunit;

public class BattleTests
{
	const string Stages = "UIObject/PlayerSelectCanvas/BlockScroll/BlockTournament/MatchList/";

	/// <summary>A device with a saved wrestler (and the tutorial done unless asked), on the stage list.</summary>
	static Session AtStageSelect(bool tutorialDone = true)
	{
		var game = new Session();
		Progress.PlayerName = "Max";
		Progress.SkillName = "Slam";
		if (tutorialDone) Progress.CompleteTutorial();
		game = game.Restart();
		game.Run("tap UIObject/TitleCanvas");
		Session.Find("UIObject/HomeCanvas").SetActive(false);
		GameObject.Find("UIObject").transform.Find("PlayerSelectCanvas").gameObject.SetActive(true);
		game.Run("wait 0.5");
		return game;
	}

	[Fact]
	public void StageListOpensOnlyTheNextStage()
	{
		var game = AtStageSelect();
		var screen = game.Run("wait 0.1");
		Assert.Contains("MatchList/1/Unlocked [stage_open]", screen);
		Assert.Contains("MatchList/2/Locked [stage_locked]", screen);
		Assert.DoesNotContain("MatchList/2/Unlocked", screen);

		game.Run("tap " + Stages + "2");
		Assert.Equal("1", Game.GlobalState.Instance.SelectedStageID);

		game.Run("tap UIObject/PlayerSelectCanvas/BackButton");
		Assert.False(Session.Find("UIObject/PlayerSelectCanvas"));
	}

	[Fact]
	public void FightShowsTheVSCardThenStartsTheClock()
	{
		var game = AtStageSelect();
		var vs = game.Run("tap " + Stages + "1", "tap UIObject/PlayerSelectCanvas/PlayButton");
		Assert.Contains("EnemyName: \"Small Wonder\"", vs);
		Assert.Contains("EnemyCount: \"x1\"", vs);
		Assert.Contains("PlayerPanel/Character/Name: \"Max\"", vs);
		Assert.Contains("wrestler Enemy1 (SmallWonder) HP 30", vs);

		var fight = game.Run("wait 6");
		Assert.True(State.Instance.IsInBattle);
		Assert.Contains("plays animal_battleBGM", fight);
		Assert.Contains("[UIObject/BattleCanvas]", fight);
		Assert.True(State.Instance.Timer < 60f);
		float before = State.Instance.Timer;
		game.Run("wait 2");
		Assert.Equal(before - 2f, State.Instance.Timer, 1);
	}

	[Fact]
	public void FirstMatchTeachesTheWestRopeFirst()
	{
		var game = AtStageSelect(tutorialDone: false);
		game.Run("tap " + Stages + "1", "tap UIObject/PlayerSelectCanvas/PlayButton", "wait 4");
		Assert.True(Session.Find("UIObject/HowToPlayCanvas/1"));
		Assert.False(State.Instance.IsInBattle);

		game.Run("drag 320 500 450 500");
		Assert.True(Session.Find("UIObject/HowToPlayCanvas/1"));
		game.Run("drag 320 500 150 500", "wait 2");
		Assert.True(Session.Find("UIObject/HowToPlayCanvas/2"));
		Assert.False(Session.Find("UIObject/HowToPlayCanvas/1"));
	}
}
