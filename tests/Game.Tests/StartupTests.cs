/*
 * Tests that creating a Session loads the stage, character and message tables and shows the title.
 * It also checks that a first title tap with no saved name logs the start, plays the tap sound and
 * opens the name form.
 */
using Game;
using Xunit;

public class StartupTests
{
	[Fact]
	public void StartLoadsTheTablesAndShowsTheTitle()
	{
		var game = new Session();
		var config = Config.Instance;
		var stage24 = config.StageAt("24");
		Assert.True(stage24.IsChampionMatch);
		Assert.Contains(Config.Character.BlackMask, new[] { stage24.EnemyCharacterID_0, stage24.EnemyCharacterID_1, stage24.EnemyCharacterID_2, stage24.EnemyCharacterID_3 });
		Assert.True(config.CharacterAt(Config.Character.Muttan).Hp > 0);
		Assert.False(string.IsNullOrEmpty(config.GetMessageBy("LABEL_WRESTLER_NAME")));
		Assert.Contains("[UIObject/TitleCanvas]", game.Run("wait 0.1"));
	}

	[Fact]
	public void TitleTapWithoutANameOpensTheNameForm()
	{
		var game = new Session();
		var screen = game.Run("tap UIObject/TitleCanvas");
		Assert.Contains("flurry: Start", screen);
		Assert.Contains("plays animal_se_tap01", screen);
		Assert.True(Session.Find("UIObject/TitleCanvas/Opening").activeInHierarchy);
	}
}
