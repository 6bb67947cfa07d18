/*
 * Plays matches through the session's tap, drag and wait commands, and checks the stage list, the
 * VS card, the tutorial, throws, jumps, items and the ring bounds. Each test starts from a saved
 * wrestler on the stage list, and InMatch goes on until the battle clock is running. Tests that
 * must see no errors redirect standard error around the steps they watch and restore it before
 * they assert.
 */
using Game.Battle;
using Game.SaveData;
using UnityEngine;
using Xunit;

public class BattleTests
{
	const string Stages = "UIObject/PlayerSelectCanvas/BlockScroll/BlockTournament/MatchList/";

	/// <summary>A device with a saved wrestler (and the tutorial done unless asked), on the stage list.</summary>
	static Session AtStageSelect(bool tutorialDone = true, string lastCleared = null)
	{
		var game = new Session();
		Progress.PlayerName = "Max";
		Progress.SkillName = "Slam";
		if (tutorialDone) Progress.CompleteTutorial();
		if (lastCleared != null) Progress.RecordBattle(lastCleared, 30f);
		// The progress is written before the restart, so the new session starts from that save.
		game = game.Restart();
		// Seeding after the restart keeps the random choices of the following steps the same on
		// every run.
		Random.InitState(1);
		game.Run("tap UIObject/TitleCanvas", "tap UIObject/HomeCanvas/TournamentButton");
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
		// A tap on the locked second stage leaves stage 1 selected.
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

		// Six seconds cover the VS card and the "Fight!" start, after which the clock counts down
		// from below 60.
		var fight = game.Run("wait 6");
		Assert.True(State.Instance.IsInBattle);
		Assert.Contains("plays animal_battleBGM", fight);
		Assert.Contains("[UIObject/BattleCanvas]", fight);
		Assert.True(State.Instance.Timer < 60f);
		float before = State.Instance.Timer;
		game.Run("wait 2");
		// Two seconds later the timer must be two lower, compared to one decimal place.
		Assert.Equal(before - 2f, State.Instance.Timer, 1);
	}

	[Fact]
	public void FirstMatchTeachesTheWestRopeFirst()
	{
		var game = AtStageSelect(tutorialDone: false);
		game.Run("tap " + Stages + "1", "tap UIObject/PlayerSelectCanvas/PlayButton", "wait 4");
		Assert.True(Session.Find("UIObject/HowToPlayCanvas/1"));
		Assert.False(State.Instance.IsInBattle);

		// A drag to the right (320 to 450) leaves page 1 up, and only the drag to the left (320 to
		// 150) moves on to page 2.
		game.Run("drag 320 500 450 500");
		Assert.True(Session.Find("UIObject/HowToPlayCanvas/1"));
		game.Run("drag 320 500 150 500", "wait 2");
		Assert.True(Session.Find("UIObject/HowToPlayCanvas/2"));
		Assert.False(Session.Find("UIObject/HowToPlayCanvas/1"));
	}

	/// <summary>Stage select, then Fight on that stage, until "Fight!" has started the clock.</summary>
	/// <summary>A device with a saved wrestler past the tutorial, in the stage's match with the clock running.</summary>
	internal static Session InMatch(string stage = "1")
	{
		// A later stage is opened by recording the stage before it as cleared: for stage "7" the
		// record is for "6", and stage 1 needs no record.
		var game = AtStageSelect(lastCleared: stage == "1" ? null : (int.Parse(stage) - 1).ToString());
		game.Run("tap " + Stages + stage, "tap UIObject/PlayerSelectCanvas/PlayButton", "wait 6");
		Assert.True(State.Instance.IsInBattle);
		return game;
	}

	static Game.Battle.Wrestlers.Wrestler Wrestler(string name) { return Session.Find("BattleObject/Battle/" + name).GetComponent<Game.Battle.Wrestlers.Wrestler>(); }

	[Fact]
	public void ReleasedRopeThrowsThePlayerIntoTheEnemy()
	{
		var game = InMatch();
		var screen = game.Run("drag 320 500 150 450", "wait 1");
		Assert.True(Wrestler("Enemy1").GetHp() < 30);
		Assert.Contains("plays animal_se_rope02", screen);
		Assert.Contains("LabelPanel/Label: \"5\"", screen);
	}

	[Fact]
	public void DowningTheLastEnemyWinsTheMatch()
	{
		var game = InMatch();
		// At most 12 throws are made, stopping as soon as the battle ends.
		for (int i = 0; i < 12 && State.Instance.IsInBattle; i++) game.Run("drag 320 500 150 450", "wait 1");
		Assert.True(State.Instance.HasWon);
		Assert.False(State.Instance.IsInBattle);
		Assert.Equal(0, Wrestler("Enemy1").GetHp());
		Assert.True(Progress.HasRecord("1"));
	}

	[Fact]
	public void ShortTapJumps()
	{
		var game = InMatch();
		// A down and an up at the same point make a tap, so the player is above 2 after 0.3
		// seconds and back at 1.4 after 1.5 more seconds.
		game.Run("down 320 500", "up 320 500", "wait 0.3");
		Assert.True(Session.Find("BattleObject/Battle/Player").transform.position.y > 2f);
		game.Run("wait 1.5");
		Assert.Equal(1.4f, Session.Find("BattleObject/Battle/Player").transform.position.y, 2);
	}

	[Fact]
	public void CrowdCoinsAddToTheMatchCoins()
	{
		var game = InMatch("7");
		var screen = game.Run("wait 30");
		Assert.True(Game.GlobalState.Instance.BattleGetCoin > 0);
		Assert.Contains("plays animal_se_item", screen);
	}

	[Fact]
	public void ATouchedChairIsCaughtAndTheNextTapThrowsItAtTheEnemy()
	{
		var game = InMatch();
		var player = Session.Find("BattleObject/Battle/Player");
		var chair = Object.Instantiate(Resources.Load("Objects/Chair")) as GameObject;
		// The screen text "holds Chair" is matched against the name set here.
		chair.name = "Chair";
		chair.transform.SetParent(Session.Find("BattleObject/Battle").transform);
		chair.transform.position = player.transform.position + new Vector3(0.3f, 0, 0);
		Assert.Contains("speed Slow holds Chair", game.Run("wait 0.1"));
		Assert.Equal(State.PlayerMotion.Catch, State.Instance.viewPlayerMotion);

		game.Run("down 320 500", "up 320 500");
		Assert.DoesNotContain("holds Chair", game.Run("wait 0.3"));
		// The thrown chair takes Obstacle.Damage off the enemy's 30 HP, and the player stays at
		// height 1.4.
		Assert.Equal(30 - Game.Config.Instance.Obstacle.Damage, Wrestler("Enemy1").GetHp());
		Assert.Equal(1.4f, player.transform.position.y, 2);
	}

	[Fact]
	public void CrowdHeartRestoresThePlayersHP()
	{
		var game = InMatch();
		game.Run("drag 320 500 150 450", "wait 1");
		// One throw leaves the player at 95 of 100 HP, so the heart's restore can be seen.
		Assert.Equal(95, Wrestler("Player").GetHp());
		var heart = Object.Instantiate(Resources.Load("Item/Heart")) as GameObject;
		game.Run("wait 0.8");
		heart.transform.position = Session.Find("BattleObject/Battle/Player").transform.position;
		var screen = game.Run("wait 0.1");
		Assert.Contains("plays animal_se_hp01", screen);
		Assert.Equal(100, Wrestler("Player").GetHp());
		Assert.False(heart);
	}

	[Fact]
	public void SpeedUpLandingOnThePlayerStoppedByTheWinLeavesItStill()
	{
		var game = InMatch();
		var player = Session.Find("BattleObject/Battle/Player");
		var speedUp = Object.Instantiate(Resources.Load("Item/SpeedUp")) as GameObject;
		// Downing the only enemy ends the match, so the item reaches the player after the win.
		State.Instance.DownEnemy((Game.Battle.Wrestlers.Enemy)Wrestler("Enemy1"));
		game.Run("wait 0.3");
		var errors = CaptureErrors();
		// still in its flight from the crowd, when it passes through what it meets
		speedUp.transform.position = player.transform.position;
		var screen = game.Run("wait 0.1");
		// Standard error is restored before the asserts, so a failing assert does not leave it
		// redirected for later tests.
		ReleaseErrors();
		Assert.Contains("SPEED UP!", screen);
		Assert.Equal("", errors.ToString());
	}

	static System.IO.StringWriter CaptureErrors()
	{
		var errors = new System.IO.StringWriter();
		System.Console.SetError(errors);
		return errors;
	}

	/// <summary>
	/// Opens a fresh writer on the process's standard error with AutoFlush on, so messages show at
	/// once rather than staying in a buffer.
	/// </summary>
	static void ReleaseErrors() { System.Console.SetError(new System.IO.StreamWriter(System.Console.OpenStandardError()) { AutoFlush = true }); }

	[Fact]
	public void BlackMasksHelperFallsOntoTheMatInsideTheRing()
	{
		var game = InMatch("24");
		Game.Config.Instance.BlackMaskSkillWrestlers[0].AppearingRatio = 99;
		// the helpers wake while a hit's timer is still pending
		game.Run("drag 320 500 150 450");
		var screen = "";
		// Waits in 0.02-second steps, up to 100 of them (2 seconds), until the hit sound plays.
		for (int i = 0; i < 100 && !screen.Contains("plays animal_se_hit"); i++) screen = game.Run("wait 0.02");
		var errors = CaptureErrors();
		var blackMask = (Game.Battle.Wrestlers.Enemy)Wrestler("Enemy1");
		blackMask.Character.InvokeSkill(blackMask);
		Assert.Equal(Game.Config.Character.BallinFuzz, ((Game.Battle.Wrestlers.Enemy)Wrestler("Enemy4")).Character.Id);
		var helper = Session.Find("BattleObject/Battle/Enemy4").transform;
		float lowest = helper.position.y;
		// 150 steps of 0.02 seconds follow the helper for 3 seconds and keep its lowest height,
		// and a height below 1.5 means it reached the mat.
		for (int i = 0; i < 150; i++) {
			game.Run("wait 0.02");
			lowest = Mathf.Min(lowest, helper.position.y);
		}
		ReleaseErrors();
		Assert.Equal("", errors.ToString());
		Assert.True(lowest < 1.5f);
		Assert.True(Mathf.Abs(helper.position.x) < 3.3f && Mathf.Abs(helper.position.z) < 3.3f);
	}

	[Fact]
	public void AWrestlerFlungFarFasterThanItsSizeStaysInsideTheRing()
	{
		var game = InMatch();
		var enemy = Session.Find("BattleObject/Battle/Enemy1");
		enemy.transform.position = new Vector3(1.5f, 1.8f, 0f);
		// At 300 units per second for one second, the enemy would reach z = 300 if nothing held
		// it, but the assert needs it to stay within 3.3.
		enemy.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 300f);
		game.Run("wait 1");
		Assert.True(Mathf.Abs(enemy.transform.position.x) < 3.3f && Mathf.Abs(enemy.transform.position.z) < 3.3f);
	}
}
