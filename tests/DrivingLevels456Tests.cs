/*
 * Plays driving levels 4 to 6 by feeding checkpoint contacts in a chosen order and clicking
 * through dialogue and quizzes. It then checks the current checkpoint, screen text, rewards and
 * next scene. Level resets the shared dialogue state before each build. Route 4's scene has no
 * fader or off-route trigger, so its Level returns after one frame.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class DrivingLevels456Tests
{
	// Level n's car, its route c1..c11 and, past route 4, the fader, spawnPoint and an off-route trigger.
	static void Level(int n)
	{
		Driver.Reset();
		Dialogue.init();
		Driver.Object("car");
		Driver.Add("car", "Rigidbody");
		Driver.Object("carBody", "car");
		Driver.Add("carBody", "BoxCollider");
		Driver.Add("carBody", "jEvents" + n);
		Driver.Add("carBody", "jagController" + n);
		for (int i = 1; i <= 11; i++)
		{
			Driver.Object("c" + i);
			Driver.Add("c" + i, "Renderer");
			Driver.Add("c" + i, "BoxCollider");
			Driver.Add("c" + i, "jagPoints" + n);
		}
		if (n == 4) { Driver.Frame(); return; }
		Driver.Add("carBody", "CamFader");
		Driver.Set("carBody", "CamFader", "fadeOutTexture", Driver.Texture("fade"));
		Driver.Object("spawnPoint");
		Driver.Object("off");
		Driver.Add("off", "BoxCollider");
		Driver.Add("off", "wrongPoints" + n);
		Driver.Frame();
	}

	static void Ok() { Driver.Click("other/Button_Continue_off"); Driver.Frame(3); }
	static void Next() { Driver.Click("buttons/Button_Next_off"); Driver.Frame(); }
	/// <summary>
	/// params lets a test list a route in any order, often descending, with one frame per contact.
	/// </summary>
	static void Enter(params int[] route) { foreach (var c in route) { Driver.Contact("OnTriggerEnter", "c" + c, "carBody"); Driver.Frame(); } }
	static void Answer(int n) { Driver.Click("buttons/QuizButton_off", n); Driver.Frame(); Ok(); }

	[Fact]
	public void LevelSixPaysTheBonusOnceAndLoadsTheTutorial()
	{
		Level(6);
		Assert.True(Driver.Shows("Excellent work with those Fuel Cells"));
		Next();
		Next();
		Ok();
		// Level 6 runs its route backwards, c10 down to c1 and then c11, with a quiz after c8 and
		// another after c4.
		Enter(10, 9, 8);
		Assert.True(Driver.Shows("With wind energy, how much does wind cost?"));
		Answer(4);
		Enter(7, 6, 5, 4);
		Assert.True(Driver.Shows("What type of energy is wind?"));
		Answer(1);
		Enter(3, 2, 1, 11);
		Assert.True(Driver.Shows("Level Complete"));
		Ok();
		Assert.False(Driver.Shows("Level Complete"));
		// Single over the whole log, not only the lines after Ok, shows the reward was paid once;
		// tempMoney must read 5 afterwards.
		Assert.Single(Driver.Lines, "log: added: 20");
		Assert.Equal(5, PlayerPrefs.GetInt("tempMoney"));
		Driver.Frame(110);
		Assert.Equal("repower_LIdrogen_tut", Driver.Level);
	}

	[Fact]
	public void RouteFourLoadsTheHydrogenPlantOnlyInReversedOrder()
	{
		Level(4);
		// In forward order the current checkpoint stops at c10, so route 4 expects c10 first. The
		// level stays empty through c10 down to c1, and only c11 then loads the hydrogen plant.
		Enter(1, 2, 3, 4, 5, 6, 7, 8, 9);
		Assert.Equal("c10", Driver.Get("carBody", "jagController4", "currentCheckPoint"));
		Enter(10, 9, 8, 7, 6, 5, 4, 3, 2, 1);
		Assert.Equal("", Driver.Level);
		Enter(11);
		Assert.Equal("repower_LIdrogen", Driver.Level);
	}

	[Fact]
	public void LevelFiveOffRoutePutsTheCarBackAtTheLastCheckpoint()
	{
		Level(5);
		Next();
		Ok();
		Enter(1);
		// The car's spot when it enters c2 is the one it returns to after the off-route hit; the
		// later move to (50, 0, 50) is undone.
		Driver.Set("car", "Transform", "position", new Vector3(3, 0, 4));
		Enter(2);
		Driver.Set("car", "Transform", "position", new Vector3(50, 0, 50));
		Driver.Contact("OnTriggerEnter", "off", "carBody");
		Driver.Frame();
		Assert.Equal("(3.0, 0.0, 4.0)", Driver.Format(Driver.Get("car", "Transform", "position")));
		Assert.True(Driver.Shows("Where are you heading?  The Power Plant is over there!"));
		Ok();
		// After the off-route message is closed, the route goes on at c3, the one after c2.
		Assert.Equal("c3", Driver.Get("carBody", "jagController5", "currentCheckPoint"));
	}
}
