/*
 * Checks spending on the home screen: a costume or colour is paid from the balance set in
 * PlayerPrefs and worn, and an owned one is worn again for nothing. The switch button appears only
 * once the second wrestler is saved as won. HomeWith writes the balance before the wrestler is
 * named, so the home screen opens with that balance, and each screen is checked through the text
 * its command returns.
 */
using UnityEngine;
using Xunit;

public class HomeTests
{
	static Session HomeWith(int coins)
	{
		var game = new Session();
		PlayerPrefs.SetInt("AW_Coin", coins);
		game.NameWrestler("Rocky", "Big Drop");
		return game;
	}

	[Fact]
	public void BuyingACostumeTakesItsPriceWearsItAndASecondTapTakesItOff()
	{
		var game = HomeWith(1000);
		Assert.Contains("PanelBuyAvatar/BuyButton/Text: \"300\"", game.Run("tap UIObject/AvatarCanvas/RightWall/Avatars/01"));
		var screen = game.Run("tap UIObject/HomeCanvas/PanelBuyAvatar/BuyButton");
		// The 300 price is taken from 1000, which leaves 700.
		Assert.Contains("BlockTop/Coins: \"700\"", screen);
		Assert.Contains("Poster/CharacterImage/Avatar [av01_01]", screen);
		Assert.Contains("[UIObject/GetAvatarCanvas]\n  Header/Text: \"New Item!\"\n  Image [avIcons_1]\n  AvatarEffect: \"Fever Time +1 sec\"", screen);

		game.Run("tap UIObject/GetAvatarCanvas/OKButton");
		screen = game.Run("tap UIObject/AvatarCanvas/RightWall/Avatars/01");
		Assert.DoesNotContain("CharacterImage/Avatar", screen);
		Assert.Contains("Avatars/01 [avatar_panel_own]", screen);
		// The second tap takes the costume off without charging again.
		Assert.Contains("BlockTop/Coins: \"700\"", screen);
	}

	[Fact]
	public void ACostumeDearerThanTheBalanceIsNotBought()
	{
		var game = HomeWith(299);
		game.Run("tap UIObject/AvatarCanvas/RightWall/Avatars/01");
		var screen = game.Run("tap UIObject/HomeCanvas/PanelBuyAvatar/BuyButton");
		// A balance of 299 is one short of the 300 price, so the balance stays the same and no
		// new-item canvas opens.
		Assert.Contains("BlockTop/Coins: \"299\"", screen);
		Assert.DoesNotContain("GetAvatarCanvas", screen);
		Assert.Contains("Avatars/01/Price: \"300\"", game.Run("tap UIObject/HomeCanvas/PanelBuyAvatar/CancelButton"));
		Assert.Equal(0, Game.SaveData.Progress.SelectedEquipAvatar);
	}

	[Fact]
	public void BuyingColourTwoCostsAHundredAndWearsIt()
	{
		var game = HomeWith(1000);
		game.Run("tap UIObject/HomeCanvas/BlockTop/TrophyButton");   // signs in
		Assert.Contains("PanelColorChange/2/Button/Text: \"100\"", game.Run("tap UIObject/AvatarCanvas/ColorChangeButton"));
		// Without that sign-in the B3 report would be dropped, because Social.ReportProgress keeps
		// progress only while the user is signed in.
		var screen = game.Run("tap UIObject/HomeCanvas/PanelColorChange/2");
		Assert.True(Social.Achievements.ContainsKey("YOUR_ACHIEVEMENT_ID_B3"));   // a costume colour was chosen
		// Colour 2 costs 100, so 1000 - 100 = 900.
		Assert.Contains("BlockTop/Coins: \"900\"", screen);
		Assert.Contains("Poster/CharacterImage [chara010102:chara_01_01_01]", screen);
		Assert.Contains("[UIObject/PlayerColorCanvas]\n  Header/Text: \"New Color!\"\n  CharacterImage [chara010102:chara_01_01_01]", screen);
		Assert.DoesNotContain("PlayerColorCanvas", game.Run("tap UIObject/PlayerColorCanvas/OKButton"));

		// an owned colour is worn again for nothing
		game.Run("tap UIObject/AvatarCanvas/ColorChangeButton");
		screen = game.Run("tap UIObject/HomeCanvas/PanelColorChange/1");
		Assert.Contains("Poster/CharacterImage [chara010101:chara_01_01_01]", screen);
		Assert.Contains("BlockTop/Coins: \"900\"", screen);
	}

	[Fact]
	public void TheSwitchButtonShowsOnceBuBuIsWonAndSwapsTheWrestlers()
	{
		var game = HomeWith(0);
		Assert.DoesNotContain("SwitchCharacterButton", game.Run("wait 0.1"));

		PlayerPrefs.SetInt("AW_GAIN_SUB_CHARACTER_2", 1);
		// The flag is saved before the restart so that the new session reads it.
		PlayerPrefs.Save();
		var again = game.Restart();
		Assert.Contains("InactiveCharacter [chara050101:chara_05_01_01]", again.Run("tap UIObject/TitleCanvas"));
		var screen = again.Run("tap UIObject/HomeCanvas/SwitchCharacterButton");
		Assert.Contains("Poster/CharacterImage [chara050101:chara_05_01_01]", screen);
		Assert.Contains("InactiveCharacter [chara010101:chara_01_01_01]", screen);
		// After the swap the second wrestler is on the poster and the first wrestler is the
		// inactive one.
		Assert.Contains("NameButton/WrestlerName: \"BuBu\"", screen);
	}
}
