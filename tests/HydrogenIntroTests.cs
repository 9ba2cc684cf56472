/*
 * Plays the facility intro, where the Solar Analyzer and then the 3D Wind LIDAR are placed on grid
 * objects. It checks the step, the selected button, the placed copy's position, the reward and the
 * next scene. Facility builds gO1 at the origin and gO2 at x -3, keeps the template cell far below
 * them, and closes the two opening pages.
 */
using UnityEngine;
using Xunit;

public class HydrogenIntroTests
{
	static void Facility()
	{
		Driver.Reset();
		Driver.Object("GC");
		Driver.Add("GC", "CamFader");
		Driver.Add("GC", "gC_intro");
		Driver.Object("mainCam");
		Driver.Add("mainCam", "Camera");
		Driver.Set("mainCam", "Transform", "position", new Vector3(0, 0, -10));
		foreach (var c in new[] { "gO1", "gO2", "cell" })
		{
			Driver.Object(c);
			Driver.Add(c, "BoxCollider");
			Driver.Add(c, "Renderer");
		}
		Driver.Tag("gO1", "gridObject");
		Driver.Tag("gO2", "gridObject");
		Driver.Set("gO2", "Transform", "position", new Vector3(-3, 0, 0));
		Driver.Set("cell", "Transform", "position", new Vector3(0, -50, 0));
		Driver.Object("Ana");
		Driver.Add("Ana", "Renderer");
		Driver.Object("Lidar");
		Driver.Add("Lidar", "Renderer");
		Driver.Set("GC", "gC_intro", "gridObject", Driver.Find("cell"));
		Driver.Set("GC", "gC_intro", "ANAmodel", Driver.Find("Ana"));
		Driver.Set("GC", "gC_intro", "LIDARmodel", Driver.Find("Lidar"));
		Driver.Frame();
		Ok();
		Ok();
	}

	static void Ok() { Driver.Click("other/Button_Continue_off"); Driver.Frame(2); }
	static object Intro(string member) { return Driver.Get("GC", "gC_intro", member); }

	// Picks the device from the menu, then two presses on the map at x (the first only clears `clicked`).
	static void Place(string button, float x)
	{
		Driver.Click(button);
		Driver.Mouse(x, 384);
		Driver.Frame();
		Driver.Press("mouse0");
		Driver.Frame(2);
		Driver.Press("mouse0");
		Driver.Frame(3);
	}

	[Fact]
	public void BothDevicesPlacedPayTheRewardOnceAndLoadTheDrive()
	{
		Facility();
		Assert.True(Driver.Shows("Mission:"));
		// At x 512 the analyzer lands on gO1 and its message follows; the LIDAR then goes at x
		// 312.
		Place("buttons/analyzer_unselected", 512);
		Assert.True(Driver.Shows("Excellent! The Solar Analyzer"));
		Ok();
		Ok();
		Place("buttons/lidar_unselected", 312);
		Assert.True(Driver.Shows("The 3D Wind LIDAR will gather information"));
		Driver.Click("buttons/Button_Next_off");
		Driver.Click("buttons/Button_Next_off");
		Ok();
		Assert.True(Driver.Shows("Level Complete"));
		Ok();
		// One Continue on Level Complete saves 100 community points and 125 money. Five frames
		// later the panel is gone, and 110 more load the next drive.
		Assert.Equal(100, PlayerPrefs.GetInt("tempComPoints"));
		Assert.Equal(125, PlayerPrefs.GetInt("tempMoney"));
		Driver.Frame(5);
		Assert.False(Driver.Shows("Level Complete"));
		Driver.Frame(110);
		Assert.Equal("repower_driving5", Driver.Level);
	}

	// backupGC, the intro's older form, builds its grid on a first visit, before any grid is saved.
	[Fact]
	public void TheOlderFormBuildsItsGridWithNoSavedGrid()
	{
		Driver.Reset();
		Driver.Object("GC");
		Driver.Add("GC", "backupGC");
		Driver.Object("cell");
		Driver.Add("cell", "BoxCollider");
		Driver.Add("cell", "Renderer");
		Driver.Set("GC", "backupGC", "gridObject", Driver.Find("cell"));
		Driver.Frame();
		Assert.DoesNotContain(Driver.Lines, l => l.StartsWith("error:"));
		// The cell at [19, 9] exists and formats as "19 9", its own indices.
		Assert.Equal("19 9", Driver.Format(((GameObject[,])Driver.Get("GC", "backupGC", "gridList"))[19, 9]));
	}

	[Fact]
	public void TheLidarPickedFirstKeepsTheStep()
	{
		Facility();
		// With the analyzer not yet placed, the LIDAR click leaves no button selected and the step
		// at 2.
		Driver.Click("buttons/lidar_unselected");
		Driver.Frame();
		Assert.Equal(2, Intro("step"));
		Assert.Equal(-1, Intro("selectedButton"));
	}

	[Fact]
	public void APressOffTheShiningPanelPlacesNothing()
	{
		Facility();
		// At x 312 a copy of the analyzer still appears over gO2 at (-3, 0, 0). The step stays 3
		// and currentAction 1, so nothing counts as placed.
		Place("buttons/analyzer_unselected", 312);
		Assert.Equal("(-3.0, 0.0, 0.0)", Driver.Format(Driver.Get("Ana(Clone)", "Transform", "position")));
		Assert.Equal(3, Intro("step"));
		Assert.Equal(1, Intro("currentAction"));
	}
}
