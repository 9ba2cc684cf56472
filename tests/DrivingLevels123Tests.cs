/*
 * Drives the first three driving levels with checkpoint contacts, button clicks and held keys,
 * then checks the screen text, log lines, car transform and loaded level. Each test starts from
 * Driver.Reset and builds its scene with Scene. Pages, Enter and Answer then step through the
 * dialogue and the route in the order the level expects. They run frames between inputs so each
 * script's Update sees one change at a time.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class DrivingLevels123Tests
{
	// The car, its scripts and checkpoints c<first>..c<last>; the level 1 and 2 scenes also have a
	// fader, the spawn point and an off-route trigger.
	static void Scene(string events, string controller, string points, int first, int last, string wrong)
	{
		Driver.Reset();
		Driver.Object("jag");
		Driver.Add("jag", "Rigidbody");
		Driver.Object("carBody", "jag");
		Driver.Add("carBody", "BoxCollider");
		Driver.Add("carBody", events);
		Driver.Add("carBody", controller);
		for (int i = first; i <= last; i++)
		{
			Driver.Object("c" + i);
			Driver.Add("c" + i, "Renderer");
			Driver.Add("c" + i, "BoxCollider");
			Driver.Add("c" + i, points);
		}
		// A null off-route script marks the route 3 scene. It gets only the controller's PointBar
		// texture and returns before the fader, spawn point and off trigger are built, and before
		// the settling frame.
		if (wrong == null) { Driver.Set("carBody", controller, "PointBar", Driver.Texture("pointBar")); return; }
		Driver.Add("carBody", "CamFader");
		Driver.Set("carBody", "CamFader", "fadeOutTexture", Driver.Texture("fade"));
		Driver.Object("spawnPoint");
		Driver.Object("off");
		Driver.Add("off", "BoxCollider");
		Driver.Add("off", wrong);
		Driver.Frame();
	}

	/// <summary>
	/// Clicks Next the given number of times, then Continue, and runs three frames so the dialogue
	/// closes and the next step starts. Pages(0) is a single Continue.
	/// </summary>
	static void Pages(int next)
	{
		for (int i = 0; i < next; i++) Driver.Click("buttons/Button_Next_off");
		Driver.Click("other/Button_Continue_off");
		Driver.Frame(3);
	}

	static void Enter(int from, int to)
	{
		// One frame after each contact lets the controller take in that checkpoint before the next
		// one arrives. A from greater than to enters none.
		for (int i = from; i <= to; i++) { Driver.Contact("OnTriggerEnter", "c" + i, "carBody"); Driver.Frame(); }
	}

	static void Answer()
	{
		Driver.Click("buttons/QuizButton_off", 4);
		// The frame before Pages lets the quiz take the answer before Continue closes its page.
		Driver.Frame();
		Pages(0);
	}

	[Fact]
	public void LevelTwoPaysTheLevelRewardOnceAndLoadsTheNextScene()
	{
		Scene("jEvents2", "jagController2", "jagPoints2", 1, 11, "wrongPoints4");
		Pages(2);
		Enter(1, 5);
		Answer();
		Enter(6, 10);
		Answer();
		Enter(11, 11);
		Assert.True(Driver.Shows("Level Complete"));
		// Only the lines logged after this Continue are compared, so the reward must appear
		// exactly once, as the single line "log: added: 20".
		int before = Driver.Lines.Count;
		Driver.Click("other/Button_Continue_off");
		Driver.Frame(3);
		Assert.Equal(new[] { "log: added: 20" }, Driver.Lines.Skip(before).ToArray());
		Assert.False(Driver.Shows("Level Complete"));
		// 110 frames cover the fade before the next scene loads.
		Driver.Frame(110);
		Assert.Equal("repower_LIdrogen_intro", Driver.Level);
	}

	[Fact]
	public void RouteThreeIgnoresAnOutOfOrderCheckpointAndReachesTheFuelCell()
	{
		Scene("jEvents3", "jagController3", "jagPoints3", 2, 11, null);
		Driver.Frame();
		// Entering c4 while c2 is current must leave c2 current, so an out-of-order checkpoint is
		// ignored.
		Enter(4, 4);
		Assert.Equal("c2", Driver.Get("carBody", "jagController3", "currentCheckPoint"));
		// Then c2 through c11 in order reach the fuel-cell scene with no error logged.
		Enter(2, 11);
		Assert.Equal("repower_fuelcell", Driver.Level);
		Assert.DoesNotContain(Driver.Lines, l => l.StartsWith("error:"));
	}

	[Fact]
	public void RouteThreeTurnsRightAsFarAsLeft()
	{
		Scene("jEvents3", "jagController3", "jagPoints3", 2, 11, null);
		// Two frames of forward drive, then ten frames turning right and ten turning left, must
		// bring the car's rotation back to zero, so right and left turn at the same rate.
		Driver.Hold("w");
		Driver.Frame(2);
		Driver.Hold("d");
		Driver.Frame(10);
		Driver.Release("d");
		Driver.Hold("a");
		Driver.Frame(10);
		Assert.Equal("(0.0, 0.0, 0.0)", Driver.Format(Driver.Get("jag", "Transform", "eulerAngles")));
	}

	[Fact]
	public void LevelOneOffRoutePutsTheCarBackAtTheLastCheckpoint()
	{
		Scene("jEvents1", "jagController", "jagPoints", 1, 14, "wrongPoints3");
		// Three dialogue runs, of two, one and six pages, clear the level's opening before driving
		// starts.
		Pages(1);
		Pages(0);
		Pages(5);
		// The car's position when it enters c1 is where it is put back once it hits the off-route
		// trigger from somewhere else.
		Driver.Find("jag").transform.position = new Vector3(10, 0, 5);
		Enter(1, 1);
		Driver.Find("jag").transform.position = new Vector3(90, 0, 90);
		Driver.Contact("OnTriggerEnter", "off", "carBody");
		Driver.Frame();
		Assert.Equal(new Vector3(10, 0, 5), Driver.Find("jag").transform.position);
		Assert.True(Driver.Shows("Please follow the check points carefully"));
	}
}
