/*
 * Runs the hydrogen plant scene from a prefs file written for each test, with two solar panels
 * already placed. It checks the production report, a new panel placement and what is saved on
 * leaving, as well as the win and loss endings. Plant writes the file, points Driver.Prefs at it
 * and wires the manager's models and textures; each test deletes the file at its end.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class HydrogenFacilityTests
{
	// Two saved panels, at (2, 2) and (2, -1), both at their hotspot's best angle; the camera looks
	// down on cell (2, -1).
	static string Plant(int oil = 100, int hydrogen = 0)
	{
		Driver.Reset();
		// Dialogue's statics outlive the tests before this one.
		Dialogue.currentString = 0;
		var file = Path.GetTempFileName();
		// One key per line. objectType and objectValues separate entries with "|", and parentGrid
		// separates x,y pairs with "$", so entry i of each list describes panel i.
		File.WriteAllText(file, "objectType=3|3\nparentGrid=2,2$2,-1\nobjectValues=15|25\nremainingOil=" + oil + "\nHydrogen=" + hydrogen + "\ntempMoney=100\n");
		Driver.Prefs(file);
		Driver.Object("HPM");
		Driver.Add("HPM", "CamFader");
		Driver.Add("HPM", "HydrogenPlantManager");
		Driver.Object("mainCam");
		Driver.Add("mainCam", "Camera");
		// Looking straight down from (10, 10, -4) puts cell (2, -1) under the mouse point 512, 384
		// that the placement uses.
		Driver.Find("mainCam").transform.position = new Vector3(10, 10, -4);
		Driver.Find("mainCam").transform.eulerAngles = new Vector3(90, 0, 0);
		Driver.Object("cell");
		Driver.Add("cell", "BoxCollider");
		Driver.Add("cell", "Renderer");
		Driver.Set("cell", "Renderer", "material.mainTexture", Driver.Texture("cell"));
		Driver.Object("Solar Unit");
		Driver.Object("windSetup");
		Driver.Object("Dev");
		Driver.Add("Dev", "Renderer");
		Driver.Set("HPM", "HydrogenPlantManager", "gridObject", Driver.Find("cell"));
		Driver.Set("HPM", "HydrogenPlantManager", "SOLARmodel", Driver.Find("Dev"));
		Driver.Set("HPM", "HydrogenPlantManager", "WINDmodel", Driver.Find("Dev"));
		Driver.Set("HPM", "HydrogenPlantManager", "menuBox", Driver.Texture("menu"));
		Driver.Set("HPM", "HydrogenPlantManager", "rtSolar", Driver.Texture("rt"));
		Driver.Set("HPM", "HydrogenPlantManager", "rtWind", Driver.Texture("rt"));
		Driver.Frame();
		return file;
	}

	static void Next() { Driver.Click("buttons/Button_Next_off"); Driver.Frame(); }
	static void Continue() { Driver.Click("other/Button_Continue_off"); }

	[Fact]
	public void EachVisitMakesHydrogenAndBackSavesThePlacedPanel()
	{
		var file = Plant();
		// The visit takes 25 from the oil: the file's 100 reads as 75% left and is saved as 75.
		Assert.True(Driver.Shows("There is 75% of oil left"));
		Next();
		// Both panels sit on a hotspot at its best angle: 2 × 12,500 kg.
		Assert.True(Driver.Shows("We have produced 25000 kg of Hydrogen."));
		Continue();
		Driver.Click("buttons/solarpanel_unselected");
		Driver.Mouse(512, 384);
		Driver.Frame();
		// Two presses place the panel. Its angle starts at 0, and the slider then sets it to 25.
		Driver.Press("mouse0");
		Driver.Frame(2);
		Driver.Press("mouse0");
		Driver.Frame(3);
		Assert.True(Driver.Shows("Angle: 0"));
		Driver.Slide(1, 25);
		Driver.Frame();
		Driver.Click("buttons/Button_OK_off");
		Driver.Frame();
		Assert.True(Driver.Shows("You have deployed a solar panel at the location: ( 2,-1 ), at 25 degrees."));
		Continue();
		Driver.Click("buttons/Button_Back_off");
		Driver.Frame(110);
		Assert.Equal("repower_openWorld", Driver.Level);
		var saved = File.ReadAllText(file);
		// The new panel is appended to each list, a third pair 2,-1 and a third value 25. Money
		// drops from 100 to 80, and this visit's 25000 kg is saved.
		Assert.Contains("parentGrid=2,2$2,-1$2,-1", saved);
		Assert.Contains("objectValues=15|25|25", saved);
		Assert.Contains("remainingOil=75", saved);
		Assert.Contains("Hydrogen=25000", saved);
		Assert.Contains("tempMoney=80", saved);
		File.Delete(file);
	}

	// The closing message's Continue leads back to the main menu after the fade.
	static void EndsWith(string file, string text)
	{
		Assert.True(Driver.Shows(text));
		Next();
		Continue();
		Driver.Frame(110);
		Assert.Equal("repower_MainMenu", Driver.Level);
		File.Delete(file);
	}

	/// <summary>
	/// 170000 kg already in the file meets the target on arrival.
	/// </summary>
	[Fact]
	public void ReachingTheTargetWins() { EndsWith(Plant(hydrogen: 170000), "Good job!"); }

	/// <summary>
	/// 25 oil is used up by the visit's 25, leaving none.
	/// </summary>
	[Fact]
	public void RunningOutOfOilLoses() { EndsWith(Plant(oil: 25), "It looks like the Oil ran out."); }
}
