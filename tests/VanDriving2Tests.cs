/*
 * Drives the second van level from the power plant to the docks and into the oil truck race,
 * triggering checkpoints on carBody and clicking through dialogue, quizzes and the results. Van
 * resets the driver and the Dialogue statics, then builds the van, the wrong-way marker w1 and
 * every checkpoint. Drive holds the throttle, and optionally a turn, for a number of frames. The
 * other facts show that an out-of-order checkpoint is ignored and that a wrong turn puts the van
 * back where it stood at the last checkpoint reached.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class VanDriving2Tests
{
	/// <summary>
	/// c33 and c34 are listed last but entered between c2 and c3 and between c3 and c4.
	/// </summary>
	static readonly string[] Checkpoints = { "c1", "c2", "c3", "c4", "c5", "c6", "c7", "c8", "c9", "c10", "c11", "c12", "c13", "c14", "c15", "c16", "c17", "c18", "c33", "c34" };

	static void Van()
	{
		Driver.Reset();
		// Dialogue's statics outlive a level load, and so the tests before this one.
		Dialogue.init();
		Dialogue.answeredQuestion = false;
		Driver.Object("van");
		Driver.Add("van", "Rigidbody");
		Driver.Object("carBody", "van");
		Driver.Add("carBody", "BoxCollider");
		Driver.Add("carBody", "CamFader");
		Driver.Add("carBody", "vanEvents2");
		Driver.Add("carBody", "vanController2");
		Driver.Object("spawnPoint");
		Driver.Object("w1");
		Driver.Add("w1", "BoxCollider");
		Driver.Add("w1", "wrongPoints2");
		foreach (var c in Checkpoints)
		{
			Driver.Object(c);
			Driver.Add(c, "Renderer");
			Driver.Add(c, "BoxCollider");
			Driver.Add(c, "checkPoints2");
		}
		Driver.Frame(2);
	}

	static void Drive(int frames, string turn = null)
	{
		Driver.Hold("up");
		if (turn != null) Driver.Hold(turn);
		Driver.Frame(frames);
		Driver.Release("up");
		if (turn != null) Driver.Release(turn);
		Driver.Frame();
	}

	static void Enter(params string[] names)
	{
		foreach (var n in names) { Driver.Contact("OnTriggerEnter", n, "carBody"); Driver.Frame(); }
	}

	static void C() { Driver.Click("other/Button_Continue_off"); Driver.Frame(2); }
	static void N() { Driver.Click("buttons/Button_Next_off"); }
	static void A() { Driver.Click("buttons/QuizButton_off"); }
	/// <summary>
	/// The return type is object, so comparisons with strings go through Assert.Equal's object
	/// overload.
	/// </summary>
	static object Next() { return Driver.Get("carBody", "vanController2", "currentCheckPoint"); }

	[Fact]
	public void FromThePowerPlantToTheDocksThenTheOilTruckRace()
	{
		Van();
		Assert.True(Driver.Shows("Drive to the Power Plant"));
		Assert.Equal("c1", Next());
		Drive(20);
		// Twenty frames of throttle move the van forward along z from the origin.
		Assert.True(Driver.Find("van").transform.position.z > 0);
		Enter("c2");
		// Entering c2 before c1 does not advance the route: the next checkpoint stays c1.
		Assert.Equal("c1", Next());
		Enter("w1");
		Assert.True(Driver.Shows("Woah! Hey there! Where are you taking us?"));
		C();
		Enter("c1");
		// Reaching c1 hides its marker.
		Assert.False((bool)Driver.Get("c1", "Renderer", "enabled"));
		Assert.True(Driver.Shows("Turn right here"));
		Enter("c2", "c33", "c3", "c34");
		Assert.True(Driver.Shows("What is a form of renewable energy?"));
		// The first two answers end on the incorrect message and the third gets the correct one.
		// The log then shows added: 3, and later 8 and 12 after the next two quizzes.
		A(); A();
		Assert.True(Driver.Shows("Incorrect!! -1 community point."));
		A();
		Assert.True(Driver.Shows("Correct!! +5 community points!"));
		C();
		Assert.Contains("log: added: 3", Driver.Lines);

		Enter("c4", "c5", "c6", "c7", "c8", "c9");
		Assert.True(Driver.Shows("So why would they have oil at the power plant?"));
		A(); C();
		Assert.Contains("log: added: 8", Driver.Lines);
		Driver.Frame();
		Assert.True(Driver.Shows("Henry"));
		C();
		Assert.True(Driver.Shows("Kimo"));
		N(); Driver.Frame(); C(); C(); C(); C();
		Assert.True(Driver.Shows("Drive to the Docks"));

		Enter("c10", "c11");
		Assert.True(Driver.Shows("Turn right here"));
		Enter("c12", "c13", "c14", "c15", "c16");
		Assert.True(Driver.Shows("Turn right here"));
		Enter("c17", "c18");
		Assert.True(Driver.Shows("What's going on here?"));
		C();
		Assert.True(Driver.Shows("Mike"));
		// Mike's conversation takes three Next clicks, each followed by a frame, and then one
		// Continue.
		N(); Driver.Frame(); N(); Driver.Frame(); N(); Driver.Frame(); C();
		Assert.True(Driver.Shows("Why is everyone worried about gas supplies"));
		A(); A(); C();
		Assert.Contains("log: added: 12", Driver.Lines);
		Assert.True(Driver.Shows("I'll drive the van back, just follow me"));
		C();
		Assert.True(Driver.Shows("Level Complete"));
		// The results screen shows 15 and 5. The prefs hold 27 and 5 right after Continue, before
		// the 110 frames that load the race.
		Assert.True(Driver.Screen.Any(d => d.Text == "15") && Driver.Screen.Any(d => d.Text == "5"));
		C();
		Assert.Equal(27, PlayerPrefs.GetInt("tempComPoints"));
		Assert.Equal(5, PlayerPrefs.GetInt("tempMoney"));
		Driver.Frame(110);
		Assert.Contains("level repower_OilTruckRace", Driver.Lines);
		Assert.Equal("repower_OilTruckRace", Driver.Level);
	}

	[Fact]
	public void ACheckpointEnteredOutOfOrderDoesNothing()
	{
		Van();
		Drive(20);
		Enter("c2", "c3");
		Assert.Equal("c1", Next());
		// The spawn point stays at the origin, so an ignored checkpoint does not move it.
		Assert.Equal(Vector3.zero, Driver.Find("spawnPoint").transform.position);
		Assert.False(Driver.Shows("Turn right here"));
	}

	[Fact]
	public void AWrongTurnPutsTheVanBackAtTheLastCheckpointReached()
	{
		Van();
		Drive(20, "right");
		var van = Driver.Find("van").transform;
		Vector3 position = van.position, angles = van.eulerAngles;
		Enter("c1");
		// Position and angles are taken just before c1. The right turn has changed the yaw, so
		// checking that the angles come back is a real test.
		Assert.NotEqual(0f, angles.y);
		Drive(20, "left");
		// Driving left moves the van away from the saved pose before it hits w1.
		Assert.NotEqual(position, van.position);
		Enter("w1");
		// w1 restores the position and rotation held at c1, stops the body, shows Henry's warning,
		// and leaves c2 as the next checkpoint.
		Assert.Equal(position, van.position);
		Assert.Equal(angles, van.eulerAngles);
		Assert.Equal(Vector3.zero, Driver.Find("van").rigidbody.velocity);
		Assert.True(Driver.Shows("Henry"));
		Assert.True(Driver.Shows("Woah! Hey there! Where are you taking us?"));
		Assert.Equal("c2", Next());
	}
}
