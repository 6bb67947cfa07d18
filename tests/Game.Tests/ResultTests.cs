using System;
using System.IO;
using Game;
using Game.Battle;
using Game.SaveData;
using UnityEngine;
using Xunit;

public class ResultTests
{
	/// <summary>Until the fight (issues 7, 8) lands: the opponent of the stage as the match start leaves it.</summary>
	class StandInEnemy : Game.Battle.Wrestlers.Wrestler
	{
		public override void Awake() { }
		public override void Update() { }
		public override void OnDestroy() { }
		public void Use(Config.Character id)
		{
			var type = Type.GetType("Game.Battle.Wrestlers.Characters." + id + ", Game");
			var character = (Game.Battle.Wrestlers.Characters.Character)System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(type);
			typeof(Game.Battle.Wrestlers.Characters.Character).GetField("Config", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(character, Config.Instance.CharacterAt(id));
			Character = character;
		}
	}

	/// <summary>A match on the stage that has run for some seconds, with coins picked up (until the fight lands, set up as its start leaves it).</summary>
	static StandInEnemy Fight(Session game, string stage, float seconds, int coins = 0)
	{
		Progress.CompleteTutorial();
		GlobalState.Instance.SelectedStageID = stage;
		var battleObject = GameObject.Find("BattleObject").transform;
		var battle = battleObject.FindChild("Battle").gameObject;
		if (battle.transform.FindChild("BattleController") == null) {
			var controller = new GameObject("BattleController");
			controller.transform.SetParent(battle.transform);
			controller.AddComponent<TimeDeleteQueue>();
			controller.AddComponent<MainSingle>();
		}
		if (battleObject.FindChild("AnimationSpecial") != null) UnityEngine.Object.Destroy(battleObject.FindChild("AnimationSpecial").gameObject);
		battle.SetActive(true);
		new GameObject("Player") { tag = "PlayerTag" }.AddComponent<Rigidbody>();
		var enemy = new GameObject("Enemy1") { tag = "Enemy" }.AddComponent<StandInEnemy>();
		enemy.Use(Config.Instance.StageAt(stage).EnemyCharacterID_0);
		State.Instance.StartBattle();
		game.Run("wait " + seconds);
		GlobalState.Instance.BattleGetCoin = coins;
		return enemy;
	}

	static string Win(Session game, string stage, float seconds, int coins = 0)
	{
		State.Instance.WinBattle(Fight(game, stage, seconds, coins));
		return game.Run("wait 1") + game.Run("wait 11");
	}

	[Fact]
	public void WinShowsTheCutInThenTheResultPaysTheMatchCoinsAndKeepsTheBestTime()
	{
		var game = new Session();
		State.Instance.WinBattle(Fight(game, "1", 10, coins: 5));
		Assert.Contains("PlayerCutscene/Skill: \"" + Progress.SkillName + "\"", game.Run("wait 1"));
		var result = game.Run("wait 11");
		Assert.Contains("WinCanvas/Player [chara010101:chara_01_03_01]", result);
		Assert.Contains("PanelCanvas/WinTime: \"0:10.0\"", result);
		Assert.Contains("PanelCanvas/Rating/3/Star", result);
		Assert.Contains("GetCoins/CoinCount: \"5\"", result);
		Assert.Equal(5, Coin.Get());
		Assert.Equal(3, Progress.getScore("1"));

		game.Run("tap UIObject/BattleResultCanvas/PanelCanvas/OKButton");
		Assert.Contains("BestTime/Text: \"0:10.0\"", Win(game, "1", 30));
		Assert.Equal(10f, Progress.GetRecord("1"), 1);
		Assert.Equal(3, Progress.getScore("1"));
	}

	[Fact]
	public void LossShowsTheLoseCanvasForfeitsTheCoinsAndCountsEachLoss()
	{
		var game = new Session();
		for (int i = 1; i <= 2; i++) {
			State.Instance.DownPlayer(Fight(game, "1", 5, coins: 3));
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
		var game = new Session();
		State.Instance.WinBattle(Fight(game, "1", 12));
		game.Run("wait 1");
		Assert.Contains("screenshot: screenShot.png", game.Run("tap UIObject/BattleCutsceneCanvas/PhotoButton", "wait 1"));
		var shot = Path.Combine(game.DataFolder, "screenShot.png");
		Assert.True(File.Exists(shot));
		game.Run("wait 8");
		Assert.Contains("share: #Muttan squashes Small Wonder(x1) in 0:12.0! #animalwrestler", game.Run("tap UIObject/BattleResultCanvas/PanelCanvas/Share"));
		Assert.Equal(shot, SocialConnector.LastImagePath);
		Assert.True(State.Instance.IsInShareButtonKey);
		game.Run("tap UIObject/BattleResultCanvas/PanelCanvas/OKButton");
		Assert.True(Session.Find("UIObject/HomeCanvas").activeSelf);
		Assert.Null(Session.Find("BattleObject/Battle"));
	}

	[Fact]
	public void FirstCupFinalWinShowsTheCupAndPaysItsCoinsOnce()
	{
		var game = new Session();
		for (int i = 0; i < 2; i++) {
			Win(game, "6", 10);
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
		var game = new Session();
		Win(game, "24", 10);
		game.Run("tap UIObject/BattleResultCanvas/PanelCanvas/OKButton");
		Assert.Contains("[UIObject/TournamentWinAllCanvas]", game.Run("wait 1"));
		Assert.Contains("[UIObject/GetCharacterCanvas]", game.Run("tap UIObject/TournamentWinAllCanvas/OKButton"));
		game.Run("tap UIObject/GetCharacterCanvas/NextButton");
		Assert.True(Progress.HasGainSubPlayer(2));
		Assert.True(Session.Find("UIObject/HomeCanvas").activeSelf);
		Assert.Null(Session.Find("UIObject/GetCharacterCanvas"));
		Progress.playerChange(2);
		Assert.Equal("BuBu", Progress.PlayerName);
	}
}
