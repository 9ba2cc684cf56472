/*
 * Plays the recycling warehouse. Warehouse builds the camera, a can tagged aluminum with its icon,
 * and two bins whose target children have binType 2 and 3. It adds the picker and the recycle
 * controller. Frame wraps Driver.Frame and records each frame's tutorial page into shown, so the
 * main test can check the page order after clicking through. Two smaller tests check a lone
 * plastic bin and the DialogueBox difficulty picker writing into the controller's fields.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class RecyclingSorterTests
{
	/// <summary>
	/// R is the name of the controller object, and C is the controller component type on it.
	/// </summary>
	const string R = "RecycleController", C = "recycleController";
	static readonly string[] pages = {
		"Welcome to the Hidden warehouse!",
		"Here we have a recycling facility for you to recycle your cans and bottles from the Trash Shooter mini game.",
		"This tutorial will provide you with some instructions on playing the recycle game.",
		"You can exit the game by pressing the letter Q",
		"Use the mouse to aim and adjust your shot angle",
		"After you have your shot angle, left click once to lock the angle. ",
		"Left click again to start the power meter. The power meter will determine how strong your shot is.",
		"While the power meter is running, time your left click to fire the shot at the strength you are looking for. This will shoot the trash forward towards the bins.",
		"There are two different bins infront of you.",
		"The blue bin on the left is for aluminum cans.\nThe green bin on the right are for glass bottles",
		"Please sort your recycleables responsibly!" };
	static readonly List<string> shown = new List<string>();   // the page of each frame, null for none

	static void Frame(int n = 1)
	{
		for (int i = 0; i < n; i++)
		{
			Driver.Frame();
			// Takes the first screen text that is one of the pages, or null if none is.
			shown.Add(Driver.Screen.Select(d => d.Text).FirstOrDefault(pages.Contains));
		}
	}
	/// <summary>
	/// Both run the given number of frames after the input, so every frame is recorded in shown.
	/// </summary>
	static void Click(string text, int frames) { Driver.Click(text); Frame(frames); }
	static void Key(string key, int frames) { Driver.Press(key); Frame(frames); }
	static void Shoot() { Key("space", 2); Key("space", 30); Key("space", 3); }   // lock the aim, start the meter, throw

	/// <summary>
	/// Puts the bin at x on z 10, tagged bin, with a child target that holds the collider and the
	/// binType.
	/// </summary>
	static void Bin(string bin, string tgt, float x, int type)
	{
		Driver.Object(bin).transform.position = new Vector3(x, 0, 10);
		Driver.Tag(bin, "bin");
		Driver.Object(tgt, bin);
		Driver.Add(tgt, "BoxCollider");
		Driver.Add(tgt, "target");
		Driver.Set(tgt, "target", "binType", type);
	}

	// The warehouse, with two items to recycle and the recycle game not played yet.
	static void Warehouse()
	{
		Driver.Object("First Person Controller");
		Driver.Add("First Person Controller", "MouseLook");
		Driver.Object("Main Camera");
		Driver.Tag("Main Camera", "MainCamera");
		foreach (var t in new[] { "Camera", "MouseLook", "RecycleCasting" }) Driver.Add("Main Camera", t);
		Driver.Object("GunTip");
		Driver.Object("can");
		Driver.Tag("can", "aluminum");
		foreach (var t in new[] { "Rigidbody", "BoxCollider", "ObjectController" }) Driver.Add("can", t);
		Driver.Set("can", "ObjectController", "mainImage", Driver.Texture("canIcon"));
		Bin("AluBin", "AluTarget", -2, 2);
		Bin("GlassBin", "GlassTarget", 2, 3);
		Driver.Object("Picker");
		Driver.Add("Picker", "extraGUI");
		Driver.Object(R);
		foreach (var t in new[] { "CamFader", "easyTimer", C }) Driver.Add(R, t);
		Driver.Set(R, "CamFader", "fadeOutTexture", Driver.Texture("fade"));
		Driver.Set(R, C, "firePoint", Driver.Find("GunTip"));
		// The can is the only bullet, so each shot's copy is named can(Clone).
		Driver.Set(R, C, "bullet", new object[] { Driver.Find("can") });
	}

	[Fact]
	public void TutorialThenOneCanInEachBinAndBackToTheOpenWorld()
	{
		Driver.Reset();
		Dialogue.init();   // the shared dialogue's statics outlive Driver.Reset
		shown.Clear();
		// Two items to recycle; each shot uses one (see the assertion after the first shot).
		PlayerPrefs.SetInt("tempRecycles", 2);
		Warehouse();
		Frame();
		Assert.True(Driver.Shows("Please select your difficulty"));
		// Medium sets the controller's level to 2.
		Click("Medium", 1);
		Assert.Equal(2, Driver.Get(R, C, "level"));
		// N clicks Next and runs one frame; C clicks Continue and runs two. The 11 letters cover
		// the 11 pages.
		foreach (var b in "NNNCCCCCNNC")
			if (b == 'N') Click("buttons/Button_Next_off", 1); else Click("other/Button_Continue_off", 2);
		// Keeps each entry that differs from the one before and drops nulls, so a page shown for
		// several frames counts once.
		var seq = shown.Where((p, i) => i == 0 || p != shown[i - 1]).Where(p => p != null);
		Assert.Equal(pages, seq);   // each page once, in order
		Assert.True(Driver.Shows("Aluminum Bin") && Driver.Shows("Glass Bin") && Driver.Shows("canIcon"));
		Shoot();
		Assert.Equal(1, PlayerPrefs.GetInt("tempRecycles"));
		// A collision and then a trigger contact reach the aluminum target; after both, tempMoney
		// is 10.
		Driver.Contact("OnCollisionEnter", "can(Clone)", "AluTarget");
		Frame();
		Driver.Contact("OnTriggerEnter", "can(Clone)", "AluTarget");
		Frame();
		Assert.Equal(10, PlayerPrefs.GetInt("tempMoney"));
		Shoot();
		// The second can lands in the glass bin: a "wrong in glass" log is written, and money
		// stays at 10.
		Driver.Contact("OnTriggerEnter", "can(Clone)", "GlassTarget");
		Frame();
		Assert.Contains("log: wrong in glass", Driver.Lines);
		// 260 frames later the completion screen shows.
		Frame(260);
		Assert.True(Driver.Shows("Level Complete"));
		Click("other/Button_Continue_off", 0);
		for (int i = 0; i < 110 && Driver.Level != "repower_openWorld"; i++)
		{
			Frame();
			Assert.False(Driver.Shows("Level Complete"));
		}
		Assert.Equal("repower_openWorld", Driver.Level);
		Assert.Equal(10, PlayerPrefs.GetInt("tempMoney"));
		// Both items used, and the 10 earned is kept as com points and money.
		Assert.Equal(0, PlayerPrefs.GetInt("tempRecycles"));
		Assert.Equal(10, PlayerPrefs.GetInt("tempComPoints"));
	}

	[Fact]
	public void APlasticBinTakesOnlyPlastic()
	{
		Driver.Reset();
		Driver.Object(R);
		// binType 1 with only the controller object, no controller component; the glass bottle
		// logs a wrong entry and pays nothing, while the plastic jug pays 10.
		Bin("PlasticBin", "PlasticTarget", 0, 1);
		Driver.Object("bottle").tag = "glass";
		Driver.Object("jug").tag = "plastic";
		foreach (var n in new[] { "bottle", "jug" }) Driver.Add(n, "BoxCollider");
		Driver.Frame();
		Driver.Contact("OnTriggerEnter", "bottle", "PlasticTarget");
		Driver.Frame();
		Assert.Equal(0, PlayerPrefs.GetInt("tempMoney"));
		Assert.Equal("log: wrong in plastic", Driver.Lines.Last());
		Driver.Contact("OnTriggerEnter", "jug", "PlasticTarget");
		Driver.Frame();
		Assert.Equal(10, PlayerPrefs.GetInt("tempMoney"));
	}

	[Fact]
	public void TheDialogueBoxPickerOnTheRecycleLevelWritesHardAsLevel3()
	{
		Driver.Reset();
		Application.LoadLevel("repower_recycleGame");
		Driver.Frame();
		Driver.Object(R);
		Driver.Add(R, C);
		Driver.Set(R, C, "enabled", false);   // only its fields are written here
		Driver.Object("Box");
		Driver.Add("Box", "DialogueBox");
		Driver.Frame();
		Driver.Click("Hard");
		// Clicking Hard writes level 3 and marks a level as selected.
		Assert.Equal(3, Driver.Get(R, C, "level"));
		Assert.Equal(true, Driver.Get(R, C, "selectedLevel"));
	}
}
