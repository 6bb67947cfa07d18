using System;
using System.IO;
using Game;
using Game.Battle;
using Game.SaveData;
using Game.Battle.Wrestlers;
using UnityEngine;
using Xunit;

public class ResultTests
{
	/// <summary>A device with a named wrestler that has cleared the stages before the given one, at home.</summary>
	static Session AtHome(int clearedStages = 0)
	{
		var game = new Session();
		Progress.PlayerName = "Max";
		Progress.SkillName = "Slam";
		Progress.CompleteTutorial();
		for (int i = 1; i <= clearedStages; i++) Progress.RecordBattle(i.ToString(), 30f);
		game = game.Restart();
		game.Run("tap UIObject/TitleCanvas");
		return game;
	}

	/// <summary>Starts the stage from the stage list and fights for some seconds, picking up coins; returns the first opponent.
	/// Until the fight (issue 8) decides matches, the tests end them with State.WinBattle/DownPlayer.</summary>
	static Enemy Fight(Session game, string stage, float seconds, int coins = 0)
	{
		game.Run("tap UIObject/HomeCanvas/TournamentButton", "tap UIObject/PlayerSelectCanvas/BlockScroll/BlockTournament/MatchList/" + stage, "tap UIObject/PlayerSelectCanvas/PlayButton");
		while (!State.Instance.IsInBattle) game.Run("wait 0.1");
		game.Run("wait " + seconds);
		GlobalState.Instance.BattleGetCoin = coins;
		return GameObject.Find("Enemy1").GetComponent<Enemy>();
	}

	static string Win(Session game, string stage, float seconds, int coins = 0)
	{
		State.Instance.WinBattle(Fight(game, stage, seconds, coins));
		return game.Run("wait 1") + game.Run("wait 11");
	}

	static string Time(float seconds) { return "0:" + seconds.ToString("00.0"); }

	[Fact]
	public void WinShowsTheCutInThenTheResultPaysTheMatchCoinsAndKeepsTheBestTime()
	{
		var game = AtHome();
		State.Instance.WinBattle(Fight(game, "1", 1, coins: 5));
		Assert.Contains("PlayerCutscene/Skill: \"Slam\"", game.Run("wait 1"));
		var result = game.Run("wait 11");
		float best = State.Instance.ResultTime;
		Assert.Contains("WinCanvas/Player [chara010101:chara_01_03_01]", result);
		Assert.Contains("PanelCanvas/WinTime: \"" + Time(best) + "\"", result);
		Assert.Contains("PanelCanvas/Rating/3/Star", result);
		Assert.Contains("GetCoins/CoinCount: \"5\"", result);
		Assert.Equal(5, Coin.Get());
		Assert.Equal(3, Progress.getScore("1"));
		Assert.Contains("BlockTop/Coins: \"5\"", game.Run("tap UIObject/BattleResultCanvas/PanelCanvas/OKButton"));

		result = Win(game, "1", 2.5f);
		Assert.True(State.Instance.ResultTime > best);
		Assert.Contains("BestTime/Text: \"" + Time(best) + "\"", result);
		Assert.Equal(best, Progress.GetRecord("1"));
	}

	[Fact]
	public void LossShowsTheLoseCanvasForfeitsTheCoinsAndCountsEachLoss()
	{
		var game = AtHome();
		for (int i = 1; i <= 2; i++) {
			State.Instance.DownPlayer(Fight(game, "1", 1, coins: 3));
			Assert.Contains("EnemyCutscene/CharacterImageSmall", game.Run("wait 2"));
			var result = game.Run("wait 11");
			Assert.Contains("LoseCanvas/Enemy", result);
			Assert.Contains("PanelCanvas/WinTime: \"-\"", result);
			Assert.Equal(i, Progress.loseBattleCnt);
			game.Run("tap UIObject/BattleResultCanvas/PanelCanvas/OKButton");
		}
		Assert.Equal(0, Coin.Get());
		Assert.False(Progress.HasRecord("1"));
	}

	[Fact]
	public void PhotoSavesTheScreenshotAndShareSendsItWithTheBrag()
	{
		var game = AtHome();
		State.Instance.WinBattle(Fight(game, "1", 1));
		game.Run("wait 1");
		Assert.Contains("screenshot: screenShot.png", game.Run("tap UIObject/BattleCutsceneCanvas/PhotoButton", "wait 1"));
		var shot = Path.Combine(game.DataFolder, "screenShot.png");
		Assert.True(File.Exists(shot));
		game.Run("wait 11");
		var share = game.Run("tap UIObject/BattleResultCanvas/PanelCanvas/Share");
		Assert.Contains("share: #Max squashes Small Wonder(x1) in " + State.Instance.ResultTime.ToString("0:00.0") + "! #animalwrestler", share);
		Assert.Equal(shot, SocialConnector.LastImagePath);
		game.Run("pause");
		Assert.DoesNotContain("[UIObject/PauseCanvas]", game.Run("resume"));
		game.Run("tap UIObject/BattleResultCanvas/PanelCanvas/OKButton");
		Assert.True(Session.Find("UIObject/HomeCanvas").activeSelf);
		Assert.Null(Session.Find("BattleObject/Battle"));
	}

	[Fact]
	public void FirstCupFinalWinShowsTheCupAndPaysItsCoinsOnce()
	{
		var game = AtHome(5);
		for (int i = 0; i < 2; i++) {
			Win(game, "6", 1);
			game.Run("tap UIObject/BattleResultCanvas/PanelCanvas/OKButton");
			if (i == 0) {
				Assert.Contains("CoinAmount: \"300\"", game.Run("wait 2"));
				game.Run("tap UIObject/TournamentWinCanvas/OKButton");
			} else Assert.Null(Session.Find("UIObject/TournamentWinCanvas"));
			Assert.True(Session.Find("UIObject/HomeCanvas").activeSelf);
		}
		Assert.Equal(300, Coin.Get());
		Assert.True(Progress.HasClearStageBelt(GlobalState.PlayerWinTournament.Bronze));
	}

	[Fact]
	public void FirstWinOfTheLastStageWinsBuBu()
	{
		var game = AtHome(23);
		Win(game, "24", 1);
		game.Run("tap UIObject/BattleResultCanvas/PanelCanvas/OKButton");
		Assert.Contains("[UIObject/TournamentWinAllCanvas]", game.Run("wait 1"));
		Assert.Contains("[UIObject/GetCharacterCanvas]", game.Run("tap UIObject/TournamentWinAllCanvas/OKButton"));
		game.Run("tap UIObject/GetCharacterCanvas/NextButton");
		Assert.True(Progress.HasGainSubPlayer(2));
		Assert.True(Session.Find("UIObject/HomeCanvas/SwitchCharacterButton").activeInHierarchy);
		Assert.Null(Session.Find("UIObject/GetCharacterCanvas"));
		Progress.playerChange(2);
		Assert.Equal("BuBu", Progress.PlayerName);
	}
}
