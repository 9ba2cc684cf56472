/*
 * Plays the open world scene. World builds the walker and the electric car with its controller
 * disabled. It also builds the minimap, the trigger ck that loads the Trash Shooter, and one
 * minigamePoint p1 needing 5 com points. It adds the edge respawn and gController on GameCon,
 * points prefs at the given path and runs one frame. The helpers enter the car, leave it after a
 * drive, click through the tutorial and load a slot from the P screen. Statics that outlive
 * Driver.Reset are cleared in World and in Dispose. The tests cover saving and loading from both
 * the escape menu and the P screen, com point gates on minigames, the edge respawn and level
 * changes.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// xUnit builds a new instance for each test and calls Dispose after it.
/// </summary>
public class OpenWorldTests : IDisposable
{
	// gController marks the open world as the last level, which the minigames read (the Trash Shooter then
	// skips its tutorial): a static that outlives Driver.Reset, so the next test starts as a new game.
	public void Dispose() { utils.lastLoaded = string.Empty; }

	// The open world as its scene starts it, one frame run.
	static void World(string prefs)
	{
		Driver.Reset();
		menu.menuShowing = false;   // the menu's statics outlive Driver.Reset, not a new game process
		// Most tests pass null. The first test passes one temp path to both World calls, so the
		// second scene sees what the first one saved.
		Driver.Prefs(prefs);
		Driver.Object("DefSpawn");
		Driver.Object("DefCar");
		Driver.Find("DefCar").transform.position = new Vector3(3, 0, 0);
		Driver.Object("eCar");
		Driver.Add("eCar", "Rigidbody");
		Driver.Object("wheelBL", "eCar");
		Driver.Layer("wheelBL", 13);
		Driver.Add("wheelBL", "WheelCollider");
		Driver.Object("b", "eCar");
		foreach (var t in new[] { "Camera", "speedometer", "eCarController" }) Driver.Add("b", t);
		Driver.Set("b", "eCarController", "enabled", false);
		Driver.Object("minimapCam");
		Driver.Add("minimapCam", "miniFollow");
		// The minimap camera follows the car's transform.
		Driver.Set("minimapCam", "miniFollow", "tar", Driver.Part("eCar", "Transform"));
		Driver.Set("minimapCam", "miniFollow", "miniMap", Driver.Texture("m"));
		Driver.Object("Main Camera");
		Driver.Tag("Main Camera", "MainCamera");
		foreach (var t in new[] { "Camera", "MouseLook" }) Driver.Add("Main Camera", t);
		Driver.Object("worldPlayer");
		Driver.Tag("worldPlayer", "Player");
		foreach (var t in new[] { "BoxCollider", "MouseLook", "camScript", "pController" }) Driver.Add("worldPlayer", t);
		Driver.Object("mainGUI");
		Driver.Add("mainGUI", "mainGUI");
		Driver.Object("ck");
		Driver.Add("ck", "minigames");
		// The level name that the first test expects to load after the walker enters ck.
		Driver.Set("ck", "minigames", "gameString", "repower_TrashShooter");
		Driver.Set("ck", "minigames", "playerSpawn", Driver.Part("DefSpawn", "Transform"));
		// A new game has 0 community points, so p1's requirement of 5 is not met and E near it
		// shows the refusal.
		Point("p1", 5, "Recycle");
		Driver.Object("edge");
		Driver.Add("edge", "openRespawn");
		Driver.Object("GameCon");
		Driver.Add("GameCon", "CamFader");
		Driver.Set("GameCon", "CamFader", "fadeOutTexture", Driver.Texture("k"));
		Driver.Add("GameCon", "gController");
		Driver.Set("GameCon", "gController", "Car", Driver.Part("b", "eCarController"));
		Driver.Set("GameCon", "gController", "CarCam", Driver.Part("b", "Camera"));
		Driver.Set("GameCon", "gController", "crosshair", Driver.Texture("c1"));
		Driver.Set("GameCon", "gController", "crosshair2", Driver.Texture("c2"));
		Driver.Frame();
	}
	static void Point(string name, int comPoints, string description)
	{
		Driver.Object(name);
		Driver.Tag(name, "gamePoints");
		Driver.Add(name, "minigamePoint");
		Driver.Set(name, "minigamePoint", "requiredComPoints", comPoints);
		Driver.Set(name, "minigamePoint", "descriptions", description);
	}
	/// <summary>
	/// Clicks Continue, then runs two frames.
	/// </summary>
	static void C() { Driver.Click("other/Button_Continue_off"); Driver.Frame(2); }
	/// <summary>
	/// Yaw 90 points the main camera along +x, toward DefCar at x 3; the second crosshair (c2) must
	/// show before E is pressed.
	/// </summary>
	static void EnterCar()
	{
		Driver.Find("Main Camera").transform.eulerAngles = new Vector3(0, 90, 0);
		Driver.Frame();
		Assert.True(Driver.Shows("c2"));
		Driver.Press("e");
		Driver.Frame(2);
	}
	/// <summary>
	/// Looked up by name on every use, so after a drive it returns the new walker, which takes the
	/// name worldPlayer.
	/// </summary>
	static Transform Walker { get { return Driver.Find("worldPlayer").transform; } }
	/// <summary>
	/// Opens the P screen, runs a frame, then clicks Load and the given slot label.
	/// </summary>
	static void LoadSlot(string slot)
	{
		Driver.Press("p");
		Driver.Frame();
		Driver.Click("Load");
		Driver.Click(slot);
	}
	/// <summary>
	/// Three Next clicks and two Continues step through the welcome tutorial.
	/// </summary>
	static void Tutorial()
	{
		for (int i = 0; i < 3; i++) Driver.Click("buttons/Button_Next_off");
		C(); C();
	}

	// gController copies the walker prefab at DefSpawn when Bob leaves the car. E at p1 would open its message.
	static void DriveAndLeave()
	{
		// p1 is moved to z -50, away from DefSpawn at (1, 0, 2), where the walker reappears.
		Driver.Find("p1").transform.position = new Vector3(0, 0, -50);
		var walker = Driver.Object("walker");
		Driver.Tag("walker", "Player");
		foreach (var t in new[] { "BoxCollider", "MouseLook", "camScript", "pController" }) Driver.Add("walker", t);
		// The walker is registered as a prefab and handed to gController, with DefSpawn as the
		// spawn point.
		Driver.Prefab("walker");
		Driver.Set("GameCon", "gController", "worldPlayer", walker);
		Driver.Find("DefSpawn").transform.position = new Vector3(1, 0, 2);
		Driver.Set("GameCon", "gController", "spawn", Driver.Part("DefSpawn", "Transform"));
		EnterCar();
		// While the car is driven, no object named worldPlayer exists.
		Assert.True(GameObject.Find("worldPlayer") == null);
		Driver.Hold("up");
		// 40 frames with up held, then E leaves the car.
		Driver.Frame(40);
		Driver.Release("up");
		Driver.Press("e");
		Driver.Frame(2);
	}

	[Fact]
	public void WalkPlayDriveSaveAndComeBack()
	{
		var prefs = Path.GetTempFileName();
		World(prefs);
		Assert.True(Driver.Shows("Welcome to the open world!"));
		Tutorial();
		Assert.True(Driver.Shows("other/pointBar") && Driver.Shows("c1") && Driver.Shows("Recycle"));

		// E next to p1 with 0 points shows the refusal and its OK; clicking OK loads no level.
		Driver.Press("e");
		Driver.Frame();
		Assert.True(Driver.Shows("You do not have enough com points to play this game") && Driver.Shows("OK"));
		Driver.Click("OK");
		Assert.Equal("", Driver.Level);

		// The escape menu's SAVE stores this position and shows "Last Save at: " before the walker
		// enters the car.
		Walker.position = new Vector3(7, 0, 9);
		Driver.Press("escape");
		Driver.Frame(2);
		Driver.Click("SAVE");
		Assert.True(Driver.Shows("Last Save at: "));
		Driver.Click("other/Button_Continue_off");

		// The P screen lists five buttons. Saving into the empty slot makes a slot labelled 7
		// appear, which the test then clicks.
		Driver.Press("p");
		Driver.Frame(2);
		foreach (var b in new[] { "Return to Game", "Save", "Load", "Settings", "Quit Game" }) Assert.True(Driver.Shows(b));
		Driver.Click("Save");
		Driver.Click("No Save Data");
		Driver.Press("p");
		Driver.Frame();
		Driver.Click("Save");
		Assert.Contains(Driver.Screen, d => d.Text == "7");
		Driver.Click("7");
		// The walker is moved to the origin, then loading slot 7 brings back both the position and
		// the facing.
		var turned = Walker.eulerAngles;
		Walker.position = Vector3.zero;
		LoadSlot("7");
		Assert.Equal(new Vector3(7, 0, 9), Walker.position);
		Assert.True((Walker.eulerAngles - turned).magnitude < 0.01f);
		Driver.Press("i");
		Driver.Frame();
		Driver.Click("Stats");
		Assert.True(Driver.Shows("Community Points: 0"));

		Driver.Active("p1", false);
		Driver.Active("mainGUI", false);
		EnterCar();
		Driver.Hold("up");
		Driver.Frame(20);
		// 20 frames of up move the car to between 7 and 9 on z.
		Assert.InRange(Driver.Find("eCar").transform.position.z, 7f, 9f);
		Driver.Press("escape");
		Driver.Frame(2);
		Driver.Click("EXIT");
		// EXIT from the escape menu ends the game.
		Assert.True(Driver.Quit);

		// The same prefs file brings back the saved position and skips the welcome.
		World(prefs);
		Assert.Equal(new Vector3(7, 0, 9), Walker.position);
		Assert.False(Driver.Shows("Welcome"));
		Driver.Contact("OnTriggerEnter", "worldPlayer", "ck");
		Driver.Frame();
		C();
		Driver.Contact("OnTriggerExit", "worldPlayer", "ck");   // out and back in during the fade: the OK is spent
		Driver.Contact("OnTriggerEnter", "worldPlayer", "ck");
		Driver.Frame();
		Assert.True(Driver.Shows("other/Button_Continue_off"));
		// After the fade, 110 frames are enough for the Trash Shooter to load.
		Driver.Frame(110);
		Assert.Equal("repower_TrashShooter", Driver.Level);
		File.Delete(prefs);
	}

	[Fact]
	public void TheEdgeSendsTheWalkerToDefSpawn()
	{
		World(null);
		Driver.Find("DefSpawn").transform.position = new Vector3(1, 0, 2);
		Walker.position = new Vector3(50, 0, 50);
		// The edge trigger moves the walker to DefSpawn at once, without a frame being run.
		Driver.Contact("OnTriggerEnter", "edge", "worldPlayer");
		Assert.Equal(new Vector3(1, 0, 2), Walker.position);
	}

	[Fact]
	public void ELoadsNothingNearAGameWhoseRequirementIsNotMet()
	{
		World(null);
		// p2 is free but 100 units off. With the walker at x 1, the nearest counted point is p1,
		// whose minigameName is set. Its requirement of 5 is unmet, so the refusal shows and no
		// level loads.
		Driver.Set("p1", "minigamePoint", "minigameName", "repower_recycle");
		Point("p2", 0, "Free");
		Driver.Find("p2").transform.position = new Vector3(100, 0, 0);
		Walker.position = new Vector3(1, 0, 0);   // a point at distance 0 is passed over as "none yet"
		Driver.Press("e");
		Driver.Frame();
		Assert.True(Driver.Shows("You do not have enough com points to play this game"));
		Assert.Equal("", Driver.Level);
	}

	[Fact]
	public void AfterADriveTheNewWalkerEntersAMinigame()
	{
		World(null);
		// 3 points meet p2's requirement of exactly 3.
		PlayerPrefs.SetInt("tempComPoints", 3);
		Point("p2", 3, "Free");
		Driver.Set("p2", "minigamePoint", "minigameName", "repower_recycle");
		Driver.Find("p2").transform.position = new Vector3(-50, 0, 0);
		DriveAndLeave();
		// The walker copy appears at the spawn point, (1, 0, 2).
		Assert.Equal(new Vector3(1, 0, 2), GameObject.Find("worldPlayer").transform.position);
		// Two units from p2 at x -50, E loads p2's game with no error lines.
		Walker.position = new Vector3(-48, 0, 0);
		Driver.Press("e");
		Driver.Frame();
		Assert.Equal("repower_recycle", Driver.Level);
		Assert.DoesNotContain(Driver.Lines, l => l.StartsWith("error:"));
	}

	// Clicks move the mouse: with mouse look on they would turn the walker before its facing is saved.
	[Fact]
	public void ThePScreenSavesAndLoadsTheNewWalkerWithMouseLookOff()
	{
		World(null);
		Tutorial();
		DriveAndLeave();
		Walker.position = new Vector3(4, 0, 6);
		Walker.eulerAngles = new Vector3(0, 30, 0);
		Driver.Press("p");
		Driver.Frame();
		// With the P screen open, a mouse move happens while MouseLook is off; closing the screen
		// after Save turns it back on.
		Driver.Mouse(300, 200);
		Driver.Frame();
		Assert.Equal(false, Driver.Get("worldPlayer", "MouseLook", "enabled"));
		Driver.Click("Save");
		Driver.Click("No Save Data");
		Driver.Frame();
		Assert.Equal(true, Driver.Get("worldPlayer", "MouseLook", "enabled"));
		Walker.position = Vector3.zero;
		Walker.eulerAngles = Vector3.zero;
		LoadSlot("4");
		Assert.Equal(new Vector3(4, 0, 6), Walker.position);
		// Slot 4 restores yaw 30 to two decimal places.
		Assert.Equal(30, Walker.eulerAngles.y, 2);
	}

	[Fact]
	public void LoadingAnEmptySlotRestoresNothing()
	{
		World(null);
		Tutorial();
		Walker.position = new Vector3(4, 0, 6);
		LoadSlot("No Save Data");
		// Loading an empty slot leaves the walker where it was and logs no error.
		Assert.Equal(new Vector3(4, 0, 6), Walker.position);
		Assert.DoesNotContain(Driver.Lines, l => l.StartsWith("error:"));
	}

	[Fact]
	public void SimpleHUDCentresItsCrosshair()
	{
		Driver.Reset();
		Driver.Object("hud");
		Driver.Add("hud", "SimpleHUD");
		Driver.Set("hud", "SimpleHUD", "crosshairTexture", Driver.Texture("x"));
		Driver.Frame();
		var cross = Driver.Screen.Single(d => d.Text == "x").Rect;
		// The 64 by 64 rect at (480, 352) has its centre at (512, 384), which the test takes to be
		// the centre of the screen.
		Assert.Equal(new Rect(480, 352, 64, 64), cross);
	}
}
