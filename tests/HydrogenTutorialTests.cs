/*
 * Plays the hydrogen plant tutorial step by step and checks the step number, shown text and saved
 * prefs. The player reads the solar and wind maps, places a solar panel and a wind turbine at a
 * set angle and height, and leaves for the open world. Plant builds the scene with the camera over
 * cell (2, -1). Pages, Place and the 110-frame waits pace each step so its dialogue and timers
 * finish before the next input. Intro and ToTheTurbine chain these so later tests start partway
 * through.
 */
using UnityEngine;
using Xunit;

public class HydrogenTutorialTests
{
	static void Plant()
	{
		Driver.Reset();
		// A fresh run of the host starts with Dialogue's statics clean; gC_tut never clears them.
		Dialogue.init();
		Dialogue.currentString = 0;
		Driver.Object("GC");
		Driver.Add("GC", "CamFader");
		Driver.Add("GC", "easyTimer");
		Driver.Add("GC", "gC_tut");
		Driver.Object("mainCam");
		Driver.Add("mainCam", "Camera");
		Driver.Set("mainCam", "Transform", "position", new Vector3(10, 10, -4));
		Driver.Set("mainCam", "Transform", "eulerAngles", new Vector3(90, 0, 0));
		Driver.Object("cell");
		Driver.Add("cell", "BoxCollider");
		Driver.Add("cell", "Renderer");
		Driver.Set("cell", "Renderer", "material.mainTexture", Driver.Texture("cell"));
		Driver.Object("Solar Unit");
		Driver.Object("windSetup");
		Driver.Object("Panel");
		Driver.Add("Panel", "Renderer");
		Driver.Object("Turbine");
		Driver.Add("Turbine", "Renderer");
		Driver.Set("GC", "gC_tut", "gridObject", Driver.Find("cell"));
		Driver.Set("GC", "gC_tut", "SOLARmodel", Driver.Find("Panel"));
		Driver.Set("GC", "gC_tut", "WINDmodel", Driver.Find("Turbine"));
		Driver.Set("GC", "gC_tut", "menuBox", Driver.Texture("menu"));
		Driver.Set("GC", "gC_tut", "rtSolar", Driver.Texture("rtSolar"));
		Driver.Set("GC", "gC_tut", "rtWind", Driver.Texture("rtWind"));
		Driver.Frame();
	}

	// Turns n pages with Next and closes the last with Continue; two frames let the step move on.
	static void Pages(int n)
	{
		for (int i = 1; i < n; i++) Driver.Click("buttons/Button_Next_off");
		Driver.Click("other/Button_Continue_off");
		Driver.Frame(2);
	}

	// The first press only clears the guard that the menu click set; the second places.
	static void Place()
	{
		Driver.Mouse(512, 384);
		Driver.Frame();
		Driver.Press("mouse0");
		Driver.Frame(2);
		Driver.Press("mouse0");
		Driver.Frame(3);
	}

	/// <summary>
	/// One frame, then five pages, clear the tutorial's opening.
	/// </summary>
	static void Intro() { Plant(); Driver.Frame(); Pages(5); }
	static object Step() { return Driver.Get("GC", "gC_tut", "step"); }

	// From the start to the Wind Turbine button: the panel is placed at its best angle, the wind map read.
	static void ToTheTurbine()
	{
		Intro();
		Assert.True(Driver.Shows("Click the Solar Analyzer "));
		Driver.Click("buttons/analyzer_unselected");
		// Each 110-frame wait lets the step's timed part finish before its pages are turned.
		Driver.Frame(110);
		Pages(2);
		Assert.True(Driver.Shows("Click on a Red Spot"));
		// Clicking the " " button picks a red spot. The analyzer then reports best angle 15, and
		// the panel is later set to that angle.
		Driver.Click(" ");
		Assert.True(Driver.Shows("best angle: 15"));
		Driver.Frame(110);
		Pages(1);
		Driver.Click("buttons/solarpanel_unselected");
		Place();
		Pages(3);
		// The slider at 15 matches the reported best angle.
		Driver.Slide(1, 15);
		Driver.Frame();
		Assert.True(Driver.Shows("Angle: 15"));
		Driver.Click("buttons/Button_OK_off");
		Driver.Frame(110);
		Pages(1);
		Driver.Click("buttons/lidar_unselected");
		Driver.Frame(110);
		Pages(2);
		Driver.Click(" ");
		Assert.True(Driver.Shows("best height: 15"));
		Driver.Frame(110);
		Pages(1);
	}

	[Fact]
	public void SolarPanelAndTurbineAreSavedForThePlant()
	{
		ToTheTurbine();
		Driver.Click("buttons/windmill_unselected");
		Place();
		Pages(4);
		Driver.Slide(1, 20);
		Driver.Frame();
		Driver.Click("buttons/Button_OK_off");
		Driver.Frame(110);
		Assert.True(Driver.Shows("Good job."));
		Pages(4);
		Driver.Frame(110);
		Assert.Equal("repower_openWorld", Driver.Level);
		// The saved lists hold the panel, then the turbine: types 3 and 4, both on grid 2,-1, with
		// values 15 and 20. Oil stays 100 and hydrogen 0.
		Assert.Equal("3|4", PlayerPrefs.GetString("objectType"));
		Assert.Equal("2,-1$2,-1", PlayerPrefs.GetString("parentGrid"));
		Assert.Equal("15|20", PlayerPrefs.GetString("objectValues"));
		Assert.Equal(100, PlayerPrefs.GetInt("remainingOil"));
		Assert.Equal(0, PlayerPrefs.GetInt("Hydrogen"));
	}

	[Fact]
	public void ATurbineDearerThanTheMoneyIsRefused()
	{
		ToTheTurbine();
		// With entry 3 of price at 50, the turbine costs more than the money held, so its button
		// leaves the step on "Click on Wind Turbine".
		Driver.Set("GC", "gC_tut", "price", new[] { 0, 0, 0, 50 });
		Driver.Click("buttons/windmill_unselected");
		Driver.Frame();
		Assert.True(Driver.Shows("Click on Wind Turbine"));
		Assert.False(Driver.Shows("Place the Wind Turbine"));
	}

	// Update sets "Place the Solar Panel" each frame; the angle box sets its objective in OnGUI's Layout pass.
	[Fact]
	public void TheAngleBoxShowsItsObjective()
	{
		Intro();
		Driver.Click("buttons/analyzer_unselected");
		Driver.Frame(110);
		Pages(2);
		Driver.Click(" ");
		Driver.Frame(110);
		Pages(1);
		Driver.Click("buttons/solarpanel_unselected");
		Place();
		Pages(3);
		Assert.True(Driver.Shows("Adjust panel angle"));
		Driver.Slide(1, 25);
		Driver.Frame();
		Assert.True(Driver.Shows("Angle: 25"));
	}

	[Fact]
	public void ALockedButtonKeepsTheStep()
	{
		Intro();
		// At step 2 the LIDAR button is locked: the click leaves no button selected and the step
		// unchanged, while the analyzer moves it to 3.
		Driver.Click("buttons/lidar_unselected");
		Assert.Equal(-1, Driver.Get("GC", "gC_tut", "selectedButton"));
		Driver.Frame();
		Assert.Equal(2, Step());
		Driver.Click("buttons/analyzer_unselected");
		Driver.Frame();
		Assert.Equal(3, Step());
	}

	[Fact]
	public void F5LeavesAfterTheFade()
	{
		Plant();
		// F5 leaves without saving. After 90 frames the fade shows LOADING but the level has not
		// changed. 20 more frames load the open world, and objectType was never written.
		Driver.Press("f5");
		Driver.Frame(90);
		Assert.True(Driver.Shows("LOADING..."));
		Assert.NotEqual("repower_openWorld", Driver.Level);
		Driver.Frame(20);
		Assert.Equal("repower_openWorld", Driver.Level);
		Assert.False(PlayerPrefs.HasKey("objectType"));
	}
}
