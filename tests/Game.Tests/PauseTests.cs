/*
 * Tests the pause menu, sending the app to the background and back, giving up a match, the
 * interstitial counter kept in player prefs, and the back-key quit dialog. Match tests start from
 * BattleTests.InMatch and home tests from AtHome. Each test checks the printed screen along with
 * State.Instance's clock, Time.timeScale, saved progress or the Host's quit flag.
 */
using Game.Battle;
using Game.SaveData;
using UnityEngine;
using Xunit;

public class PauseTests
{
	/// <summary>
	/// This is the player prefs key that give-ups count up. The tests set it directly to reach the
	/// eighth give-up without playing eight matches.
	/// </summary>
	const string Counter = "AW_AD_MANAGER_INTERSTITIAL_AD_COUNTER";

	/// <summary>
	/// Names a wrestler on a new device and runs one second, so the tests start on Home.
	/// </summary>
	static Session AtHome()
	{
		var game = new Session();
		game.NameWrestler("Bob", "Slam");
		game.Run("wait 1");
		return game;
	}

	[Fact]
	public void MenuAndBackgroundPauseTheClockContinueRunsIt()
	{
		var game = BattleTests.InMatch();
		var screen = game.Run("tap UIObject/BattleCanvas/MenuButton");
		Assert.Contains("[UIObject/PauseCanvas]", screen);
		Assert.Contains("GiveUpButton/Text: \"Quit Match\"", screen);
		Assert.Contains("ad: banner shown at Top", screen);
		Assert.Contains("Main Camera pauses", screen);
		float paused = State.Instance.Timer;
		// Three seconds of frames while the menu is open must leave the timer exactly where it
		// was.
		game.Run("wait 3");
		Assert.Equal(paused, State.Instance.Timer);

		screen = game.Run("tap UIObject/PauseCanvas/ContinueButton", "wait 2");
		Assert.Contains("ad: banner hidden", screen);
		Assert.DoesNotContain("[UIObject/PauseCanvas]", screen);
		// The timer counts down, so after Continue and a two-second wait it must be more than two
		// below the paused value.
		Assert.True(State.Instance.Timer < paused - 2f);

		paused = State.Instance.Timer;
		// "pause" and "resume" stand for the app going to the background and coming back. During a
		// match the menu opens, stays open after resuming, and the clock stays stopped.
		Assert.Contains("[UIObject/PauseCanvas]", game.Run("pause"));
		Assert.Contains("[UIObject/PauseCanvas]", game.Run("resume", "wait 3"));
		Assert.Equal(paused, State.Instance.Timer);
	}

	[Fact]
	public void ComingBackDuringTheFinishResumes()
	{
		var game = BattleTests.InMatch();
		// Up to twelve flings are made, one a second, stopping as soon as the match ends; by then
		// it must be won.
		for (int i = 0; i < 12 && State.Instance.IsInBattle; i++) game.Run("drag 320 500 150 450", "wait 1");
		Assert.True(State.Instance.HasWon);
		Assert.Contains("[UIObject/PauseCanvas]", game.Run("pause"));
		// Once the match is won, going to the background still sets the time scale to 0. Resuming
		// closes the menu and restores 1, so the finish plays on to the result screen.
		Assert.Equal(0f, Time.timeScale);
		Assert.DoesNotContain("[UIObject/PauseCanvas]", game.Run("resume"));
		Assert.Equal(1f, Time.timeScale);
		Assert.Contains("[UIObject/BattleResultCanvas]", game.Run("wait 12"));
	}

	[Fact]
	public void GiveUpGoesHomeRecordingNothing()
	{
		var game = BattleTests.InMatch();
		game.Run("tap UIObject/BattleCanvas/MenuButton");
		var screen = game.Run("tap UIObject/PauseCanvas/GiveUpButton");
		Assert.Contains("[UIObject/HomeCanvas]", screen);
		Assert.Contains("Main Camera plays animal_menuBGM", screen);
		Assert.DoesNotContain("[UIObject/BattleCanvas]", screen);
		Assert.DoesNotContain("interstitial", screen);
		// Seventy seconds are run after giving up to show that no leftover match ends, logs an
		// event or records a loss.
		screen = game.Run("wait 70");
		Assert.DoesNotContain("flurry", screen);
		Assert.False(State.Instance.IsInBattle);
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(0, Progress.loseBattleCnt);
		Assert.False(Progress.HasRecord("1"));
	}

	[Fact]
	public void GiveUpShowsTheInterstitialOnceInEight()
	{
		var game = BattleTests.InMatch();
		// With the counter at 6, this give-up raises it to 7 without an ad. The next give-up is
		// the eighth, which shows the interstitial and resets the counter to 0.
		PlayerPrefs.SetInt(Counter, 6);
		game.Run("tap UIObject/BattleCanvas/MenuButton");
		Assert.DoesNotContain("interstitial", game.Run("tap UIObject/PauseCanvas/GiveUpButton"));
		Assert.Equal(7, PlayerPrefs.GetInt(Counter));

		// Plays stage 1 from the stage list and waits six seconds for the match before opening the
		// menu.
		game.Run("tap UIObject/HomeCanvas/TournamentButton", "wait 1",
			"tap UIObject/PlayerSelectCanvas/BlockScroll/BlockTournament/MatchList/1", "tap UIObject/PlayerSelectCanvas/PlayButton", "wait 6",
			"tap UIObject/BattleCanvas/MenuButton");
		Assert.Contains("ad: interstitial shown", game.Run("tap UIObject/PauseCanvas/GiveUpButton"));
		Assert.Equal(0, PlayerPrefs.GetInt(Counter));

		// The next eighth give-up shows a fresh interstitial.
		PlayerPrefs.SetInt(Counter, 7);
		game.Run("tap UIObject/HomeCanvas/TournamentButton", "wait 1",
			"tap UIObject/PlayerSelectCanvas/BlockScroll/BlockTournament/MatchList/1", "tap UIObject/PlayerSelectCanvas/PlayButton", "wait 6",
			"tap UIObject/BattleCanvas/MenuButton");
		Assert.Contains("ad: interstitial shown", game.Run("tap UIObject/PauseCanvas/GiveUpButton"));
	}

	[Fact]
	public void TheAppInTheBackgroundAtHomeOpensNoPauseMenu()
	{
		var game = AtHome();
		var screen = game.Run("pause", "resume");
		Assert.Contains("[UIObject/HomeCanvas]", screen);
		Assert.DoesNotContain("[UIObject/PauseCanvas]", screen);
		// After a background trip at Home the buttons still respond, so the stage list opens.
		Assert.Contains("[UIObject/PlayerSelectCanvas]", game.Run("tap UIObject/HomeCanvas/TournamentButton"));
	}

	[Fact]
	public void BackKeyAsksToQuitNoResumesTheMusicYesQuits()
	{
		var game = AtHome();
		var screen = game.Run("key Escape");
		Assert.Contains("[UIObject/HomeCanvas]", screen);
		Assert.Contains("dialog: Quit Game / Do you want to quit the game? [Yes|No]", screen);
		// The quit dialog stops the menu music, and answering no starts it again.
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
		// The dialog closes by itself: it is still there at 2.5 seconds and gone by 3.5.
		Assert.DoesNotContain("dialog: dismissed", game.Run("wait 2.5"));
		Assert.Contains("dialog: dismissed", game.Run("wait 1"));
		// An answer after the dialog has gone does not quit, and the back key can open the dialog
		// again.
		game.Run("answer yes");
		Assert.False(game.Host.Quit);
		Assert.Contains("dialog: Quit Game", game.Run("key Escape"));
	}
}
