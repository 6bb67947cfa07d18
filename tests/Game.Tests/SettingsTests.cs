using System;
using System.Reflection;
using Game;
using Game.SaveData;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SettingsTests
{
	/// <summary>Opens Settings the way PlayerSelectCanvas's SettingButton does.</summary>
	static void OpenSettings() { GameObject.Find("UIObject").transform.FindChild("SettingsCanvas").gameObject.SetActive(true); }

	[Fact]
	public void DebugButtonsAddAndEmptyCoinsAndResetErasesTheSave()
	{
		var game = new Session();
		game.Run("tap UIObject/TitleCanvas", "type UIObject/TitleCanvas/Opening/NameInput Muttan", "tap UIObject/TitleCanvas/Opening/SaveButton");
		Config.Instance.DebugMode = true;
		OpenSettings();
		game.Run("tap UIObject/SettingsCanvas/CoinAddButton");
		Assert.Equal(1000, Coin.Get());
		game.Run("tap UIObject/SettingsCanvas/Coin0Button");
		Assert.Equal(0, Coin.Get());
		game.Run("tap UIObject/SettingsCanvas/ResetButton");
		game = game.Restart();
		game.Run("tap UIObject/TitleCanvas");
		Assert.True(Session.Find("UIObject/TitleCanvas/Opening").activeInHierarchy);
	}

	[Fact]
	public void WithoutDebugModeOnlyCloseAndAboutShow()
	{
		var game = new Session();
		OpenSettings();
		var screen = game.Run("wait 0.1");
		Assert.Contains("SettingsCanvas]\n  DontSaveButton/Text: \"Close\"\n  AboutButton/Text: \"About\"\n", screen.Replace("\r", ""));
		Assert.Null(Session.Find("UIObject/SettingsCanvas/CoinAddButton"));
		Assert.Contains("AboutCanvas]", game.Run("tap UIObject/SettingsCanvas/AboutButton"));
		Assert.Null(Session.Find("UIObject/SettingsCanvas"));
		Assert.DoesNotContain("AboutCanvas]", game.Run("tap UIObject/AboutCanvas/CloseButton"));
	}

	[Fact]
	public void JapaneseDeviceLoadsTheJapaneseTableAndFallsBackToEnglishByKey()
	{
		var game = new Session();
		Environment.SetEnvironmentVariable("GAME_LANGUAGE", "Japanese");
		game.Host.Start();
		var table = typeof(Config).GetField("entityLang", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Config.Instance);
		Assert.Same(Resources.Load("ExcelData/Language/JAPANESE"), table);
		game.Run("tap UIObject/TitleCanvas", "type UIObject/TitleCanvas/Opening/NameInput Muttan", "tap UIObject/TitleCanvas/Opening/SaveButton");
		var screen = game.Run("tap UIObject/HomeCanvas/SponsorButton");
		Assert.Contains("Loaded/YesButton/Text: \"再生する\"", screen);
		Assert.Contains("Loaded/InfoText: \"レスラーカラー変更のためにスポンサー動画を再生します。\"", screen);
		Assert.Contains("GetCoinsCanvas]\n  Header/Text: \"You Got Coins!\"", game.Run("tap UIObject/WatchAdCanvas/Loaded/YesButton").Replace("\r", ""));
	}
}
