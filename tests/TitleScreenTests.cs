/*
 * Checks the title menu. New Game fades out and then loads the house tutorial. Continue appears
 * when the prefs file holds a save and goes once the Delete key removes it.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class TitleScreenTests
{
	static void Menu()
	{
		Driver.Object("Menu");
		Driver.Add("Menu", "CamFader");
		Driver.Add("Menu", "MainMenuGUI");
		Driver.Set("Menu", "MainMenuGUI", "fader", Driver.Part("Menu", "CamFader"));
		Driver.Set("Menu", "MainMenuGUI", "menuTitle", Driver.Texture("title"));
		Driver.Frame();
	}

	[Fact]
	public void NewGameLoadsTheHouseTutorialAfterTheFade()
	{
		Driver.Reset();
		Menu();
		Assert.True(Driver.Shows("New Game"));
		Assert.False(Driver.Shows("Continue"));
		Driver.Click("New Game");
		// After 90 frames of the fade, the loading text is up but no level has been requested yet;
		// 20 more frames load it.
		Driver.Frame(90);
		Assert.True(Driver.Shows("LOADING..."));
		Assert.DoesNotContain("level repower_housetutorial", Driver.Lines);
		Driver.Frame(20);
		Assert.Equal("repower_housetutorial", Driver.Level);
	}

	[Fact]
	public void ContinueShowsOnlyWithASaveAndDeleteWipesIt()
	{
		Driver.Reset();
		var file = Path.GetTempFileName();
		File.WriteAllText(file, "GameSave=1\n");
		Driver.Prefs(file);
		Menu();
		Assert.True(Driver.Shows("Continue"));
		Driver.Press("Delete");
		Driver.Frame(2);
		Assert.False(Driver.Shows("Continue"));
		Assert.DoesNotContain("GameSave", File.ReadAllText(file));
		// The file is rewritten and passed to Prefs again, so Continue is back before it is
		// clicked.
		File.WriteAllText(file, "GameSave=1\n");
		Driver.Prefs(file);
		Driver.Frame();
		Driver.Click("Continue");
		Driver.Frame(110);
		Assert.Equal("repower_openWorld", Driver.Level);
		File.Delete(file);
	}
}
