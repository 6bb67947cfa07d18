/*
 * Tests the Settings screen reached from the stage list, with and without debug mode, along with
 * the About screen and the language table chosen at start. Debug mode is set on Config.Instance
 * after the wrestler is named and before Settings opens. The language test reads a private field
 * by reflection to see which table was loaded.
 */
using System;
using System.Reflection;
using Game;
using Game.SaveData;
using UnityEngine;
using Xunit;

public class SettingsTests
{
	/// <summary>A named wrestler's start, then Settings from the stage list's settings button.</summary>
	static Session AtSettings(bool debugMode)
	{
		var game = new Session();
		game.NameWrestler("Muttan", "Spin");
		// This must be set before Settings opens, because the coin buttons appear only when it is
		// on, as the second test checks.
		Config.Instance.DebugMode = debugMode;
		game.Run("tap UIObject/HomeCanvas/TournamentButton", "tap UIObject/PlayerSelectCanvas/SettingButton");
		return game;
	}

	[Fact]
	public void DebugButtonsAddAndEmptyCoinsAndResetErasesTheSave()
	{
		var game = AtSettings(true);
		game.Run("tap UIObject/SettingsCanvas/CoinAddButton", "tap UIObject/SettingsCanvas/DontSaveButton");
		// The debug add gives a new device 1000 coins, shown in the top bar after going back.
		Assert.Contains("BlockTop/Coins: \"1000\"", game.Run("tap UIObject/PlayerSelectCanvas/BackButton"));
		game.Run("tap UIObject/HomeCanvas/TournamentButton", "tap UIObject/PlayerSelectCanvas/SettingButton", "tap UIObject/SettingsCanvas/Coin0Button");
		Assert.Equal(0, Coin.Get());
		game.Run("tap UIObject/SettingsCanvas/ResetButton");
		// After the reset, the restarted game treats the device as new and opens the name form at
		// the title tap.
		game = game.Restart();
		game.Run("tap UIObject/TitleCanvas");
		Assert.True(Session.Find("UIObject/TitleCanvas/Opening").activeInHierarchy);
	}

	[Fact]
	public void WithoutDebugModeOnlyCloseAndAboutShowAndAboutCloses()
	{
		var game = AtSettings(false);
		// Host.Screen prints the current screen without running a command. Carriage returns are
		// stripped so the check holds with either line ending.
		Assert.Contains("[UIObject/SettingsCanvas]\n  DontSaveButton/Text: \"Close\"\n  AboutButton/Text: \"About\"\n", Host.Screen().Replace("\r", ""));
		Assert.Null(Session.Find("UIObject/SettingsCanvas/CoinAddButton"));
		Assert.Contains("[UIObject/AboutCanvas]", game.Run("tap UIObject/SettingsCanvas/AboutButton"));
		Assert.Null(Session.Find("UIObject/SettingsCanvas"));
		Assert.DoesNotContain("[UIObject/AboutCanvas]", game.Run("tap UIObject/AboutCanvas/CloseButton"));
	}

	[Fact]
	public void ClosingTheStaffRollAfterStage24ReturnsToTheStageList()
	{
		var game = new Session();
		game.NameWrestler("Muttan", "Spin");
		// Marks stage 24 as selected and turns on About directly, as after the last stage, then
		// runs one frame before the close tap. Closing must lead to the stage list.
		GlobalState.Instance.SelectedStageID = "24";
		GameObject.Find("UIObject").transform.FindChild("AboutCanvas").gameObject.SetActive(true);
		game.Run("wait 0.1");
		var screen = game.Run("tap UIObject/AboutCanvas/CloseButton");
		Assert.Contains("[UIObject/PlayerSelectCanvas]", screen);
		Assert.Contains("MatchList/1/", screen);
		Assert.DoesNotContain("[UIObject/AboutCanvas]", screen);
	}

	[Fact]
	public void JapaneseDeviceLoadsTheJapaneseTableAndFallsBackToEnglishByKey()
	{
		var game = new Session();
		// The language variable is set after the Session has started, so Host.Start runs again to
		// load the table for it.
		Environment.SetEnvironmentVariable("GAME_LANGUAGE", "Japanese");
		game.Host.Start();
		var table = typeof(Config).GetField("entityLang", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Config.Instance);
		Assert.Same(Resources.Load("ExcelData/Language/JAPANESE"), table);
		game.NameWrestler("Muttan", "Spin");
		var screen = game.Run("tap UIObject/HomeCanvas/SponsorButton");
		Assert.Contains("Loaded/YesButton/Text: \"再生する\"", screen);
		Assert.Contains("Loaded/InfoText: \"レスラーカラー変更のためにスポンサー動画を再生します。\"", screen);
		// This header has a Japanese table loaded, yet it prints in English, showing the fallback
		// to the English table by key.
		Assert.Contains("[UIObject/GetCoinsCanvas]\n  Header/Text: \"You Got Coins!\"", game.Run("tap UIObject/WatchAdCanvas/Loaded/YesButton").Replace("\r", ""));
		game.Run("tap UIObject/GetCoinsCanvas/OKButton");
		Assert.Contains("MultiplayerButton/Text: \"Multiplayer\"", game.Run("tap UIObject/HomeCanvas/TournamentButton"));
	}
}
