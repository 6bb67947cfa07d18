/*
 * Drives the home screen's coin paths: the sponsor video and its reward, the three hours the
 * sponsor stays hidden, the sponsor offer on the edit sheet's colour button, and the coin store.
 * Each test starts from a newly named wrestler with no coins, so any balance it checks comes from
 * the step under test. The video's reward shows on GetCoinsCanvas, whose OK button updates the
 * coin count in the top bar.
 */
using System;
using Game;
using Game.SaveData;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CoinsTests
{
	static Session AtHome()
	{
		var game = new Session();
		game.NameWrestler("Muttan", "Spin");
		return game;
	}

	[Fact]
	public void SponsorVideoPaysACoinRewardFromTheTable()
	{
		var game = AtHome();
		Assert.Contains("WatchAdCanvas]", game.Run("tap UIObject/HomeCanvas/SponsorButton"));
		var screen = game.Run("tap UIObject/WatchAdCanvas/Loaded/YesButton");
		Assert.Contains("adcolony: video plays", screen);
		Assert.Contains("flurry: BelsatixWatchAdSuccess", screen);
		int reward = int.Parse(Session.Find("UIObject/GetCoinsCanvas/GetCoinText").GetComponent<Text>().text);
		// InRange includes both ends, so max - 1 means the reward must stay below max.
		Assert.InRange(reward, Config.Instance.adColonyGainCoin.min, Config.Instance.adColonyGainCoin.max - 1);
		Assert.Equal(reward, Coin.Get());
		Assert.Null(Session.Find("UIObject/WatchAdCanvas"));
		Assert.Null(Session.Find("UIObject/HomeCanvas/SponsorButton"));
		screen = game.Run("tap UIObject/GetCoinsCanvas/OKButton");
		Assert.Contains("BlockTop/Coins: \"" + reward + "\"", screen);
		Assert.Null(Session.Find("UIObject/GetCoinsCanvas"));
	}

	[Fact]
	public void SponsorStaysHiddenForThreeHoursAfterAReward()
	{
		var game = AtHome();
		game.Run("tap UIObject/HomeCanvas/SponsorButton", "tap UIObject/WatchAdCanvas/Loaded/YesButton");
		game = game.Restart();
		game.Run("tap UIObject/TitleCanvas");
		Assert.Null(Session.Find("UIObject/HomeCanvas/SponsorButton"));

		// Moving the redisplay time three hours back and saving it makes the next session show the
		// button again.
		Progress.AdColonyRedisplayTime = DateTime.Now.AddHours(-3);
		PlayerPrefs.Save();
		game = game.Restart();
		game.Run("tap UIObject/TitleCanvas");
		Assert.NotNull(Session.Find("UIObject/HomeCanvas/SponsorButton"));
	}

	[Fact]
	public void ColourButtonOnTheEditSheetOffersTheSponsorVideo()
	{
		var game = AtHome();
		game.Run("tap UIObject/HomeCanvas/TournamentButton", "tap UIObject/PlayerSelectCanvas/BlockWrestler/PlayerEditButton");
		var screen = game.Run("tap UIObject/PlayerEditCanvas/PanelScroll/PanelScrollContent/2");
		Assert.Contains("Loaded/YesButton/Text: \"Watch Video\"", screen);
		Assert.DoesNotContain("NotLoaded/", screen);
	}

	[Fact]
	public void CoinStoreOpensLogsAPurchaseTapAndCloses()
	{
		var game = AtHome();
		Assert.Contains("CoinStoreCanvas]", game.Run("tap UIObject/HomeCanvas/AddCoinButton"));
		Assert.Contains("flurry: Avatar coins1000 Purchase Date Date=0", game.Run("tap UIObject/CoinStoreCanvas/Item1"));
		Assert.DoesNotContain("CoinStoreCanvas]", game.Run("tap UIObject/CoinStoreCanvas/BackButton"));
		// The purchase tap is only logged, and the balance stays at 0.
		Assert.Equal(0, Coin.Get());
	}
}
