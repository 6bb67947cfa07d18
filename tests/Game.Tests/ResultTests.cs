/*
 * Tests what follows a match: the win cut-in and result screen, coins paid into the save, best
 * times, losses at time-up, screenshot and share, and the cup and last-stage rewards. AtHome
 * writes progress straight into the save and restarts so the game reads it on load. Fight starts a
 * stage and adds crowd coins, and Win or KnockOut ends the match. Each test then reads the printed
 * screen and the saved state.
 */
using System.IO;
using Game;
using Game.Battle;
using Game.SaveData;
using UnityEngine;
using Xunit;

public class ResultTests
{
	/// <summary>A device with a named wrestler that has cleared the stages before the given one, at home.</summary>
	static Session AtHome(int clearedStages = 0)
	{
		var game = new Session();
		// Progress is written before the restart, so the restarted game loads a named wrestler
		// with the tutorial done. For example, AtHome(5) records stages "1" to "5" at 30 seconds,
		// which lets stage "6" be played.
		Progress.PlayerName = "Max";
		Progress.SkillName = "Slam";
		Progress.CompleteTutorial();
		for (int i = 1; i <= clearedStages; i++) Progress.RecordBattle(i.ToString(), 30f);
		game = game.Restart();
		// Seeds Unity's random generator right before the title tap, so later random draws repeat
		// from run to run.
		UnityEngine.Random.InitState(1);
		game.Run("tap UIObject/TitleCanvas");
		return game;
	}

	/// <summary>Starts the stage from the stage list; the wrestler catches some crowd coins.</summary>
	static void Fight(Session game, string stage, int coins)
	{
		// The six-second wait lets the match begin, and the assertion below fails if it has not.
		game.Run("tap UIObject/HomeCanvas/TournamentButton", "tap UIObject/PlayerSelectCanvas/BlockScroll/BlockTournament/MatchList/" + stage, "tap UIObject/PlayerSelectCanvas/PlayButton", "wait 6");
		Assert.True(State.Instance.IsInBattle);
		// Coins are added to the match total directly, as if the wrestler had caught them from the
		// crowd.
		GlobalState.Instance.BattleGetCoin += coins;
	}

	/// <summary>Flings the wrestler at the enemies until the match is won; returns the last screen (the cut-in).</summary>
	static string Win(Session game, string stage, int coins = 0)
	{
		Fight(game, stage, coins);
		string screen = "";
		// Makes at most forty flings, one second apart, and stops once the battle ends; the screen
		// after the last fling is returned.
		for (int i = 0; i < 40 && State.Instance.IsInBattle; i++) screen = game.Run("drag 320 500 150 450", "wait 1");
		Assert.True(State.Instance.HasWon);
		return screen;
	}

	/// <summary>A cup final whose opponents go down one after another (a random fight would make the reward tests flaky).</summary>
	static void KnockOut(Session game, string stage)
	{
		Fight(game, stage, 0);
		// Downs every enemy through State.Instance, so the win does not depend on how the fight
		// goes.
		foreach (var enemy in UnityEngine.Object.FindObjectsOfType<Game.Battle.Wrestlers.Enemy>()) State.Instance.DownEnemy(enemy);
		Assert.True(State.Instance.HasWon);
	}

	/// <summary>
	/// Formats seconds the way the result screen shows them, for example 12.34f gives "0:12.3".
	/// </summary>
	static string Time(float seconds) { return "0:" + seconds.ToString("00.0"); }

	[Fact]
	public void WinShowsTheCutInThenTheResultPaysTheMatchCoinsAndKeepsTheBestTime()
	{
		var game = AtHome();
		Assert.Contains("PlayerCutscene/Skill: \"Slam\"", Win(game, "1", coins: 5));
		// This is read after the win, so it holds the 5 added coins plus any caught during the
		// fight.
		int coins = GlobalState.Instance.BattleGetCoin;
		var result = game.Run("wait 12");
		float first = State.Instance.ResultTime;
		Assert.Contains("WinCanvas/Player [chara010101:chara_01_03_01]", result);
		Assert.Contains("PanelCanvas/WinTime: \"" + Time(first) + "\"", result);
		Assert.Contains("PanelCanvas/Rating/1/Star", result);
		Assert.Contains("GetCoins/CoinCount: \"" + coins + "\"", result);
		// A new device starts with no coins, so after the result its saved total equals exactly
		// the match coins.
		Assert.Equal(coins, Coin.Get());
		Assert.True(Progress.getScore("1") >= 1);
		Assert.Contains("BlockTop/Coins: \"" + coins + "\"", game.Run("tap UIObject/BattleResultCanvas/PanelCanvas/OKButton"));

		Win(game, "1");
		// The second time replaces the record only if it is shorter, so both the shown and the
		// saved best are the smaller of the two.
		float best = Mathf.Min(first, State.Instance.ResultTime);
		Assert.Contains("BestTime/Text: \"" + Time(best) + "\"", game.Run("wait 12"));
		Assert.Equal(best, Progress.GetRecord("1"));
	}

	[Fact]
	public void TimeUpShowsTheLoseCanvasForfeitsTheCoinsAndCountsEachLoss()
	{
		var game = AtHome(11);
		// A five-second clock makes stage 12 end by time-up. AtHome(11) has cleared the stages
		// before it.
		Config.Instance.Game.Timer = 5f;
		for (int i = 1; i <= 2; i++) {
			Fight(game, "12", coins: 3);
			// Five seconds run out the clock, and two more bring in the enemy's cut-in.
			Assert.Contains("EnemyCutscene/Skill", game.Run("wait 5", "wait 2"));
			// the enemy's finisher lands on the player's wrestler, who shows its damage face
			bool hurt = false;
			// Takes thirty samples 0.1 s apart; the check passes if the sprite is seen in any one
			// of them.
			for (int step = 0; step < 30; step++) {
				game.Run("wait 0.1");
				var wrestler = Session.Find("BattleObject/AnimationSpecial/PlayerObject/HostMuttan");
				hurt |= wrestler && wrestler.GetComponent<SpriteRenderer>().sprite && wrestler.GetComponent<SpriteRenderer>().sprite.name == "chara_01_02_01";
			}
			Assert.True(hurt);
			var result = game.Run("wait 9");
			Assert.Contains("LoseCanvas/Enemy", result);
			Assert.Contains("PanelCanvas/WinTime: \"-\"", result);
			// Each time-up adds one loss, giving 1 after the first round and 2 after the second.
			Assert.Equal(i, Progress.loseBattleCnt);
			game.Run("tap UIObject/BattleResultCanvas/PanelCanvas/OKButton");
		}
		// The 3 coins added in each lost match are never paid, so the total stays 0 and no time is
		// saved for the stage.
		Assert.Equal(0, Coin.Get());
		Assert.False(Progress.HasRecord("12"));
	}

	[Fact]
	public void PhotoSavesTheScreenshotAndShareSendsItWithTheBrag()
	{
		var game = AtHome();
		Win(game, "1");
		// The photo writes its file into this session's data folder, and the share below must send
		// that same file.
		Assert.Contains("screenshot: screenShot.png", game.Run("tap UIObject/BattleCutsceneCanvas/PhotoButton", "wait 1"));
		var shot = Path.Combine(game.DataFolder, "screenShot.png");
		Assert.True(File.Exists(shot));
		game.Run("wait 12");
		var share = game.Run("tap UIObject/BattleResultCanvas/PanelCanvas/Share");
		// The share text uses the name set in AtHome and the result time in 0:00.0 form.
		Assert.Contains("share: #Max squashes Small Wonder(x1) in " + State.Instance.ResultTime.ToString("0:00.0") + "!", share);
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
		game.Run("tap UIObject/HomeCanvas/BlockTop/TrophyButton");
		// Starts at 300, the cup payment shown after the first final, and adds each run's match
		// coins on top.
		int paid = 300;
		for (int i = 0; i < 2; i++) {
			KnockOut(game, "6");
			paid += GlobalState.Instance.BattleGetCoin;
			game.Run("wait 12", "tap UIObject/BattleResultCanvas/PanelCanvas/OKButton");
			if (i == 0) {
				Assert.Contains("CoinAmount: \"300\"", game.Run("wait 2"));
				game.Run("tap UIObject/TournamentWinCanvas/OKButton");
			} else Assert.Null(Session.Find("UIObject/TournamentWinCanvas"));
			Assert.True(Session.Find("UIObject/HomeCanvas").activeSelf);
		}
		// For example, two finals with match coins a and b leave 300 + a + b in the save.
		Assert.Equal(paid, Coin.Get());
		Assert.Equal(100.0, Social.Achievements["YOUR_ACHIEVEMENT_ID_B5"]);   // the bronze cup
		Assert.True(Progress.HasClearStageBelt(GlobalState.PlayerWinTournament.Bronze));
	}

	[Fact]
	public void FirstWinOfTheLastStageWinsBuBu()
	{
		var game = AtHome(23);
		game.Run("tap UIObject/HomeCanvas/BlockTop/TrophyButton");
		KnockOut(game, "24");
		// The leaderboard gets exactly one score: the stage's saved best time in whole
		// milliseconds, so 25.4567 s gives 25456.
		Assert.Equal((long)Mathf.Floor(Progress.GetRecord("24") * 1000), Assert.Single(Social.Scores).Value);   // the best time on the leaderboard
		game.Run("wait 12", "tap UIObject/BattleResultCanvas/PanelCanvas/OKButton");
		Assert.Contains("[UIObject/TournamentWinAllCanvas]", game.Run("wait 1"));
		Assert.Contains("[UIObject/GetCharacterCanvas]", game.Run("tap UIObject/TournamentWinAllCanvas/OKButton"));
		game.Run("tap UIObject/GetCharacterCanvas/NextButton");
		// The first win of the last stage unlocks sub player 2, whose name reads BuBu after
		// switching to it.
		Assert.True(Progress.HasGainSubPlayer(2));
		Assert.True(Session.Find("UIObject/HomeCanvas/SwitchCharacterButton").activeInHierarchy);
		Assert.Null(Session.Find("UIObject/GetCharacterCanvas"));
		Progress.playerChange(2);
		Assert.Equal("BuBu", Progress.PlayerName);
	}
}
