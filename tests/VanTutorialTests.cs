/*
 * Runs the van driving tutorial. Tutorial builds the van, four checkpoints and the wrong marker,
 * then clicks Ok twice to pass the opening. The first fact drives to each checkpoint in turn,
 * checks each next instruction, then checks the reward and the load of the first drive. The other
 * facts read the controller's step to show that out-of-turn checkpoints and the wrong marker leave
 * it where it belongs.
 */
using UnityEngine;
using Xunit;

public class VanTutorialTests
{
	static void Tutorial()
	{
		Driver.Reset();
		Driver.Object("van");
		Driver.Add("van", "Rigidbody");
		Driver.Object("carBody", "van");
		Driver.Add("carBody", "BoxCollider");
		Driver.Add("carBody", "CamFader");
		Driver.Add("carBody", "vTutController");
		Driver.Object("carCam");
		Driver.Add("carCam", "AudioSource");
		foreach (var c in new[] { "c1", "c2", "c3", "c4" })
		{
			Driver.Object(c);
			Driver.Add(c, "Renderer");
			Driver.Add(c, "BoxCollider");
			Driver.Add(c, "vTutCheckPoints");
		}
		Driver.Object("wrong1");
		Driver.Add("wrong1", "BoxCollider");
		Driver.Add("wrong1", "wrong");
		Driver.Frame();
		Ok();
		Ok();
	}

	static void Ok() { Driver.Click("other/Button_Continue_off"); Driver.Frame(2); }
	static object Step() { return Driver.Get("carBody", "vTutController", "step"); }
	static void Enter(string c) { Driver.Contact("OnTriggerEnter", c, "carBody"); Driver.Frame(); }

	[Fact]
	public void FourCheckpointsEarnTheRewardAndLoadTheFirstDrive()
	{
		Tutorial();
		Assert.True(Driver.Shows("Drive forward to Checkpoint"));
		Driver.Hold("up");
		Driver.Frame(50);
		Driver.Release("up");
		// Fifty frames of throttle from the origin put the van between 15 and 16 along z.
		Assert.InRange(((Vector3)Driver.Get("van", "Transform", "position")).z, 15f, 16f);
		Enter("c1");
		Assert.False((bool)Driver.Get("c1", "Renderer", "enabled"));
		Assert.True(Driver.Shows("Press the down arrow key to reverse."));
		Ok();
		Enter("c2");
		Assert.True(Driver.Shows("tut/Keyboard_arrows_left"));
		Ok();
		Enter("c3");
		Assert.True(Driver.Shows("right arrow"));
		Ok();
		Enter("c4");
		Assert.True(Driver.Shows("You have completed the driving tutorial!"));
		Driver.Click("buttons/Button_Next_off");
		Ok();
		Assert.True(Driver.Shows("Congratulations!"));
		Ok();
		Assert.Contains("log: added: 10", Driver.Lines);
		Assert.Equal(10, PlayerPrefs.GetInt("tempComPoints"));
		Assert.Equal(25, PlayerPrefs.GetInt("tempMoney"));
		Driver.Frame(110);
		Assert.Equal("repower_vanDriving1", Driver.Level);
	}

	[Fact]
	public void ACheckpointOutOfTurnLeavesTheStep()
	{
		Tutorial();
		Enter("c2");
		Enter("c4");
		// The step reads 2 before c1, and entering c2 and c4 out of turn leaves it there.
		Assert.Equal(2, Step());
		Enter("c1");
		Ok();
		Enter("c3");
		// After c1 and its Ok the step is 4, and entering c3 out of turn leaves it at 4.
		Assert.Equal(4, Step());
	}

	[Fact]
	public void AWrongTurnPutsTheVanBackAndOkReturnsToTheStepItLeft()
	{
		Tutorial();
		Enter("c1");
		Ok();
		Driver.Hold("down");
		Driver.Frame(20);
		Driver.Release("down");
		Enter("wrong1");
		// Format turns the vectors into text, so the reset pose is compared at one decimal: back
		// at the origin, turned 270 about y.
		Assert.Equal("(0.0, 0.0, 0.0)", Driver.Format(Driver.Get("van", "Transform", "position")));
		Assert.Equal("(0.0, 270.0, 0.0)", Driver.Format(Driver.Get("van", "Transform", "eulerAngles")));
		Assert.True(Driver.Shows("Please do not stray from the designated way points"));
		Ok();
		// Ok after the warning returns to step 4, where c1 and its Ok had left it.
		Assert.Equal(4, Step());
	}
}
