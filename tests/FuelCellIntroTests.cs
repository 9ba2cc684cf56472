/*
 * Walks the three fuel-cell introduction scenes. The first has the three part clicks and a quiz,
 * the second the staged animation and its quiz, and the third the exit trigger. Each scene is
 * built by hand before its frames run. The first test builds the animation scene right after
 * asserting that the first scene loaded it, then follows that scene to the trash shooter.
 */
using UnityEngine;
using Xunit;

public class FuelCellIntroTests
{
	const string Next = "buttons/Button_Next_off", Continue = "other/Button_Continue_off";

	// repower_fuelcell_intro1: the three parts on layer 13 before the camera at the origin.
	static void Parts()
	{
		Driver.Object("Cam");
		Driver.Add("Cam", "Camera");
		Driver.Add("Cam", "CamFader");
		Driver.Add("Cam", "fuelCellIntroController2");
		Driver.Set("Cam", "fuelCellIntroController2", "cam", Driver.Part("Cam", "Camera"));
		foreach (var p in new[] { "dummyA", "dummyB", "dummyC" })
		{
			Driver.Object(p);
			// p[5] is the letter after "dummy", so A, B and C sit at x -3, 0 and 3, ten units in
			// front of the camera. The clicks at x 312, 512 and 712 take them in that order.
			Driver.Find(p).transform.position = new Vector3((p[5] - 'B') * 3, 0, 10);
			Driver.Layer(p, 13);
			Driver.Add(p, "BoxCollider");
		}
		foreach (var t in new[] { "AnodeText", "PEMText", "CathodeText" })
		{
			Driver.Object(t);
			Driver.Add(t, "Renderer");
			// The labels start hidden; viewing a part turns its label on, as AnodeText after the
			// first view.
			Driver.Set(t, "Renderer", "enabled", false);
		}
		Driver.Frame();
		// Two Next pages and a Continue close the opening dialogue before parts can be clicked.
		Driver.Click(Next); Driver.Click(Next); Driver.Click(Continue);
		Driver.Frame(2);
	}

	// Clicks a part on screen and reads its two pages.
	static void View(int x)
	{
		Driver.Click(x, 384);
		Driver.Click(Next); Driver.Click(Continue);
		Driver.Frame();
	}

	static void Stage(string name)
	{
		Driver.Object(name);
		Driver.Add(name, "Animation");
		Driver.Add(name, "animateFC");
	}

	[Fact]
	public void ThreePartsAndTheQuizzesLeadThroughTheAnimationToTheTrashShooter()
	{
		Driver.Reset();
		Parts();
		Assert.True(Driver.Shows("Click on a Fuel Cell compoenent"));
		View(312);
		Assert.Equal(true, Driver.Get("AnodeText", "Renderer", "enabled"));
		View(512); View(712);
		Driver.Frame();
		Driver.Click(Next);
		Driver.Frame();
		// Three quiz clicks bring the incorrect message with its point penalty. A fourth click and
		// Continue end the quiz, and "added: 2" is logged.
		for (int i = 0; i < 3; i++) Driver.Click("buttons/QuizButton_off");
		Assert.True(Driver.Shows("Incorrect!! -1 community point."));
		Driver.Click("buttons/QuizButton_off");
		Driver.Click(Continue);
		Assert.Contains("log: added: 2", Driver.Lines);
		Driver.Frame(110);
		Assert.Equal("repower_fuelcell_introanimate", Driver.Level);

		foreach (var r in new[] { "Hydrogen", "electron", "Oxygen", "Water", "Oxygen2", "electron2", "Water2", "Shell" })
		{
			Driver.Object(r);
			Driver.Add(r, "Renderer");
		}
		foreach (var s in new[] { "S1", "S2", "S3", "S3a", "S3b" }) Stage(s);
		Driver.Add("Shell", "alphaCell");
		Driver.Object("Cam");
		Driver.Add("Cam", "Animation");
		Driver.Add("Cam", "CamFader");
		Driver.Add("Cam", "fuelCellIntroController");
		// stage1, stage2, stage3, stage3a and stage3b point at the S objects, each with an
		// Animation and an animateFC.
		foreach (var s in new[] { "1", "2", "3", "3a", "3b" }) Driver.Set("Cam", "fuelCellIntroController", "stage" + s, Driver.Find("S" + s));
		Driver.Frame();
		// The animation scene alternates dialogue pages with four-frame gaps for the stages; after
		// its quiz, disp must read 7.
		Driver.Click(Next); Driver.Click(Continue);
		Driver.Frame(4);
		Driver.Click(Continue);
		Driver.Frame(4);
		Driver.Click(Next); Driver.Click(Continue);
		Driver.Frame(4);
		Driver.Click("buttons/QuizButton_off", 2);
		Driver.Click(Continue);
		Driver.Frame();
		Assert.Equal(7, Driver.Get("Cam", "fuelCellIntroController", "disp"));
		Driver.Click(Next);
		Driver.Frame();
		Assert.True(Driver.Shows("Great, now that you know what a Hydrogen Fuel Cell is"));
		Driver.Click(Next); Driver.Click(Continue);
		Driver.Frame(110);
		Assert.Equal("repower_TrashShooter", Driver.Level);
		Assert.DoesNotContain(Driver.Lines, l => l.StartsWith("error:"));
	}

	[Fact]
	public void TwoPartsSeenGiveNoNext()
	{
		Driver.Reset();
		Parts();
		// Viewing the first part again counts it once, so with two of three seen the prompt stays
		// and no Next is offered.
		View(312); View(512); View(312);
		Driver.Frame(2);
		Assert.True(Driver.Shows("Click on a Fuel Cell compoenent"));
		Assert.False(Driver.Shows(Next));
	}

	[Fact]
	public void OxAtTheExitGivesTheOutroOnceThenTheTrashShooter()
	{
		Driver.Reset();
		// Only ox gets a collider, and its contact with Exit both logs its name and opens the
		// outro.
		foreach (var s in new[] { "e1", "e2", "h1", "h2", "ox" }) Stage(s);
		Driver.Add("ox", "BoxCollider");
		Driver.Object("Exit");
		Driver.Add("Exit", "BoxCollider");
		Driver.Add("Exit", "exitScript");
		Driver.Object("Main Camera");
		Driver.Add("Main Camera", "CamFader");
		Driver.Add("Main Camera", "animateController");
		foreach (var s in new[] { "e1", "e2", "h1", "h2", "ox" }) Driver.Set("Main Camera", "animateController", s, Driver.Find(s));
		Driver.Frame();
		Driver.Contact("OnTriggerEnter", "ox", "Exit");
		Driver.Frame();
		Assert.Contains("log: colliding with: ox", Driver.Lines);
		Assert.True(Driver.Shows("Great, now that you know what a Hydrogen Fuel Cell is"));
		Driver.Click(Next); Driver.Click(Continue);
		// Three frames after Continue the outro is gone; 160 more frames cover the fade to the
		// trash shooter.
		Driver.Frame(3);
		Assert.False(Driver.Shows("Great, now that you know what a Hydrogen Fuel Cell is"));
		Driver.Frame(160);
		Assert.Equal("repower_TrashShooter", Driver.Level);
	}
}
