/*
 * Checks that achievements and scores reach the social service only after the trophy or ranking
 * button has signed the player in, and that a later tap on that button lists what was kept.
 */
using UnityEngine;
using Xunit;

public class AchievementTests
{
	[Fact]
	public void TrophyButtonSignsInAndThenListsTheNameAchievement()
	{
		var game = new Session();
		game.NameWrestler("Rocky", "Big Drop");
		Assert.Empty(Social.Achievements);   // reported before any sign-in: dropped

		var screen = game.Run("tap UIObject/HomeCanvas/BlockTop/TrophyButton");
		Assert.Contains("* social: signed in", screen);
		// The first tap only signs in, and the list is not shown on that tap.
		Assert.DoesNotContain("achievements:", screen);

		game.Run("tap UIObject/HomeCanvas/NameButton", "type UIObject/HomeCanvas/PanelNameChange/NameInput Bolt", "tap UIObject/HomeCanvas/PanelNameChange/SaveButton");
		Assert.Equal(100.0, Social.Achievements["YOUR_ACHIEVEMENT_ID_B1"]);

		// the list re-reports what the save holds, but not the skill-name achievement
		Assert.Contains("* achievements: YOUR_ACHIEVEMENT_ID_B1 100%\n", game.Run("tap UIObject/HomeCanvas/BlockTop/TrophyButton"));
	}

	[Fact]
	public void RankingButtonListsTheStage24BestTime()
	{
		var game = new Session();
		PlayerPrefs.SetFloat("AW_STAGE_RECORD_24", 83.25f);
		game.NameWrestler("Rocky", "Big Drop");
		Assert.Contains("* social: signed in", game.Run("tap UIObject/HomeCanvas/BlockTop/RankingButton"));
		// The best time of 83.25 seconds is reported as 83250, so the score is in thousandths of a
		// second.
		Assert.Contains("* leaderboard: YOUR_LEADERBOARD_ID_B1 83250", game.Run("tap UIObject/HomeCanvas/BlockTop/RankingButton"));
	}
}
