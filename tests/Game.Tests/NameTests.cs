/*
 * Checks the wrestler and skill names through the game's printed screen. The first-start form
 * saves both names, and a restart on the same save folder skips the form. Typing an empty field in
 * the Home rename panel keeps the old value, and the stage list's edit sheet changes the names it
 * shows. Each test builds its own Session, so saves never pass between tests.
 */
using Xunit;

public class NameTests
{
	[Fact]
	public void FirstStartSavesTheNameFormAndTheNextStartGoesStraightHome()
	{
		var game = new Session();
		var home = game.NameWrestler("Rocky", "Big Drop");
		Assert.Contains("[UIObject/HomeCanvas]", home);
		Assert.DoesNotContain("[UIObject/TitleCanvas]", home);
		Assert.Contains("NameButton/WrestlerName: \"Rocky\"", home);
		Assert.Contains("NameButton/SkillName: \"Big Drop\"", home);

		// Restart starts a new Session on the same data folder, so only what the game saved
		// survives. The title tap must then go straight to Home without the name input.
		var again = game.Restart().Run("tap UIObject/TitleCanvas");
		Assert.Contains("NameButton/WrestlerName: \"Rocky\"", again);
		Assert.DoesNotContain("Opening/NameInput", again);
	}

	[Fact]
	public void RenamingOnHomeKeepsTheOldNameWhenTheFieldIsEmptied()
	{
		var game = new Session();
		game.NameWrestler("Rocky", "Big Drop");
		// A "type" command with no text after the path leaves the name field empty, so the save
		// below must keep "Rocky" and change only the skill.
		game.Run("tap UIObject/HomeCanvas/NameButton", "type UIObject/HomeCanvas/PanelNameChange/NameInput", "type UIObject/HomeCanvas/PanelNameChange/SkillInput Super Slam");
		var screen = game.Run("tap UIObject/HomeCanvas/PanelNameChange/SaveButton");
		Assert.Contains("NameButton/WrestlerName: \"Rocky\"", screen);
		Assert.Contains("NameButton/SkillName: \"Super Slam\"", screen);
		Assert.DoesNotContain("PanelNameChange", screen);

		game.Run("tap UIObject/HomeCanvas/NameButton", "type UIObject/HomeCanvas/PanelNameChange/NameInput Bolt");
		screen = game.Run("tap UIObject/HomeCanvas/PanelNameChange/SaveButton");
		Assert.Contains("NameButton/WrestlerName: \"Bolt\"", screen);
		// Reading the name back after a restart shows that the rename was written to the save, not
		// only drawn on screen.
		Assert.Contains("WrestlerName: \"Bolt\"", game.Restart().Run("tap UIObject/TitleCanvas"));
	}

	[Fact]
	public void ThePlayerEditSheetRenamesTheWrestlerOnTheStageList()
	{
		var game = new Session();
		game.NameWrestler("Rocky", "Big Drop");
		game.Run("tap UIObject/HomeCanvas/TournamentButton");
		Assert.Contains("[UIObject/PlayerEditCanvas]\n  Header/Text: \"Your Wrestler\"\n  NameLabel: \"Wrestler Name\"\n  NameInput <input> \"Rocky\"",
			game.Run("tap UIObject/PlayerSelectCanvas/BlockWrestler/PlayerEditButton"));
		// The name field is emptied again, so the stage list below must still show "Rocky" with
		// only the skill changed.
		game.Run("type UIObject/PlayerEditCanvas/NameInput", "type UIObject/PlayerEditCanvas/SkillInput Moon Press");
		var screen = game.Run("tap UIObject/PlayerEditCanvas/SaveButton");
		Assert.DoesNotContain("[UIObject/PlayerEditCanvas]", screen);
		Assert.Contains("BlockWrestler/PlayerName: \"Rocky\"\n  BlockWrestler/PlayerSkillName: \"Moon Press\"", screen);
	}
}
