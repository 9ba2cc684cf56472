using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class HouseTutorialTests
{
	static readonly HashSet<string> seen = new HashSet<string>();

	static void Frame(int n = 1)
	{
		Driver.Frame(n);
		foreach (var d in Driver.Screen) if (d.Text != null) seen.Add(d.Text);
	}
	static void Click(string text, int times)
	{
		for (int i = 0; i < times; i++) { Driver.Click(text); Frame(2); }
	}
	static void C(int times = 1) { Click("other/Button_Continue_off", times); }
	static void N(int times = 1) { Click("buttons/Button_Next_off", times); }
	static void Quiz() { Click("buttons/QuizButton_off", 2); C(); }   // a wrong answer, then the right one
	/// <summary>
	/// Setting the camera's Euler angles is how a test points the player at an object. Pitch -90
	/// looks up, and yaw picks a direction on the ground.
	/// </summary>
	static void Look(float pitch, float yaw) { Driver.Find("Main Camera").transform.eulerAngles = new Vector3(pitch, yaw, 0); Frame(); }
	static void Key(string key, int frames) { Driver.Press(key); Frame(frames); }
	static void Box(string name, float x, float y, float z)
	{
		Driver.Object(name).transform.position = new Vector3(x, y, z);
		Driver.Add(name, "BoxCollider");
	}

	// The house scene, played up to the door step ("Find the electricity meter outside", 17 points).
	static void ToDoorStep()
	{
		Driver.Reset();
		Dialogue.init();   // the shared dialogue's statics outlive Driver.Reset, not a new game process
		seen.Clear();
		Driver.Object("MainPlayer").transform.position = new Vector3(0, -20, 0);
		foreach (var t in "CharacterController FPSWalker MouseLook AudioSource CamFader easyTimer houseEvents1 houseController cursorBack".Split(' '))
			Driver.Add("MainPlayer", t);
		Driver.Set("MainPlayer", "cursorBack", "houseCtrl", Driver.Find("MainPlayer"));
		Driver.Set("MainPlayer", "cursorBack", "crosshair", Driver.Texture("cross1"));
		Driver.Set("MainPlayer", "cursorBack", "crosshair2", Driver.Texture("cross2"));
		Driver.Object("Main Camera");
		Driver.Tag("Main Camera", "MainCamera");
		Driver.Add("Main Camera", "Camera");
		Driver.Add("Main Camera", "MouseLook");
		Driver.Object("carBody");
		Driver.Add("carBody", "Renderer");
		foreach (var n in "pl1 pl2 pl3 pl4 Movie Inner_Spot1 Inner_Spot2 Inner_Spot3 vanCamLookAt vanCamPoint".Split(' '))
			Driver.Object(n);
		// Each box sits so a yaw from the origin faces it: left at -90, right at 90, the TV plug
		// at 180, the light switch at 45, the front door at -45, the living door at 135 and the
		// meter at -135. look_up is straight up, and the van is straight ahead at 0.
		Box("left", -5, 0, 0);
		Box("right", 5, 0, 0);
		Box("house_08 [living_tv_plug]", 0, 0, -5);
		Box("house_08 [living_lightswitch]", 4, 0, 4);
		Box("house_alone_02 [house_doors]", -4, 0, 4);
		Box("house_08 [living_door]", 4, 0, -4);
		Driver.Add("house_08 [living_door]", "Renderer");
		Driver.Find("house_08 [living_door]").transform.eulerAngles = new Vector3(-90, 270, 0);
		Box("house_alone_02 [electricity_box]", -4, 0, -4);
		Box("look_up", 0, 5, 0);
		Box("van", 0, 0, 1.5f);
		Box("endWall", 0, -50, 0);
		Driver.Add("endWall", "endWall_script");

		// 610 frames run the opening before its first dialogue can be continued.
		Frame(610);
		C(2);
		Look(0, -90);
		Look(0, 90);
		Frame();
		C(2);
		Quiz();
		C();
		// Each arrow key has a page before and after it; three frames with the key pressed satisfy
		// the step.
		foreach (var k in new[] { "up", "down", "left", "right" }) { C(); Key(k, 3); C(); }
		N();
		C();
		Look(0, 180);
		Frame();   // the look ends the outlet step; its "Good Job!" comes the frame after
		C(3);
		Look(0, 45);
		Key("e", 2);
		C(2);
	}

	[Fact]
	public void PowerCutWalkthroughEndsInBobsVan()
	{
		ToDoorStep();
		Look(0, 135);
		// Opening the living door takes e and 50 frames. Facing the meter and clicking the second
		// crosshair then starts its quiz.
		Key("e", 50);
		Look(0, -135);
		Driver.Click("cross2");
		C();
		Quiz();
		N(2);
		C();
		Look(-90, 0);
		Frame();
		C(3);
		Assert.True(Driver.Shows("Check out front"));
		Driver.Contact("OnTriggerEnter", "endWall", "MainPlayer");
		Frame(2);
		C();
		N(5);
		C(2);
		Look(0, 0);
		// Facing the van and pressing e for 100 frames starts the load. Ten more frames complete
		// it, with 31 community points saved.
		Key("e", 100);
		Assert.True(Driver.Shows("LOADING..."));
		Frame(10);
		Assert.Equal("repower_vanTutorial", Driver.Level);
		Assert.Equal(31, PlayerPrefs.GetInt("tempComPoints"));
		foreach (var text in new[] {
			"Well, it looks like the electricity is off in the rest of the house.",
			"Now press the down arrow key to move backwards.",
			"Press the left arrow key to step to the left.",
			"Press the right arrow key to step to the right.",
			"If you ever need to exit RE Power, Press the \"Esc\" key.",
			"The TV is still plugged in.",
			"That didn't work.  \n Lets go outside to see if the house is receiving electricity. \n Find the electricity meter attached to your house outside. ",
			"That's right, the electric company uses this meter to keep track of how much power you use. This lets them know how much money you have to pay for your electricity bill.",
			"Yes, the house is still connected to the neighborhood power lines." })
			Assert.Contains(text, seen);
	}

	[Fact]
	public void TheLockedDoorKeepsTheDoorStep()
	{
		ToDoorStep();
		// Facing the front door instead shows the locked message. Once it is closed, the door-step
		// objective returns, and Inner_Spot1 stays until the living door is opened.
		Look(0, -45);
		Key("e", 2);
		Assert.True(Driver.Shows("Looks like this door is locked."));
		N();
		C();
		Frame(60);
		Assert.False(Driver.Shows("Looks like this door is locked."));
		Assert.True(Driver.Shows("Find the electricity meter outside"));
		Assert.NotNull(GameObject.Find("Inner_Spot1"));
		Look(0, 135);
		Key("e", 50);
		Assert.Null(GameObject.Find("Inner_Spot1"));
	}

	[Fact]
	public void TheDoorStepHintShowsOnceAfterThirtySeconds()
	{
		ToDoorStep();
		// 1450 frames are not enough for the hint, and 100 more are. After it is closed, another
		// 100 frames bring no second one.
		Frame(1450);
		Assert.False(Driver.Shows("The electicity meter is located outside."));
		Frame(100);
		Assert.True(Driver.Shows("The electicity meter is located outside."));
		N();
		C();
		Frame(100);
		Assert.False(Driver.Shows("The electicity meter is located outside."));
	}
}
