/*
 * Checks the smaller scripts, mostly one area per test: the older Truck with its timer and win and
 * lose components, and AI traffic with waypoints and a player detector. It also covers the ball
 * launcher and breakable block, carController torques, several movers, the music toggle, the movie
 * TV and the GUI demo. Obj and Pos shorten object setup and position reads, and Hits counts "You
 * hit something" log lines. Each test begins with Driver.Reset and builds only what its components
 * read.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SmallComponentsTests
{
	static void Obj(string name, params string[] types)
	{
		Driver.Object(name);
		foreach (var t in types) Driver.Add(name, t);
	}
	static Vector3 Pos(string name) { return Driver.Find(name).transform.position; }
	static int Hits() { return Driver.Lines.Count(l => l.StartsWith("log: You hit something")); }

	// A truck scene: every wheel and part field is w; rock is a colliding object.
	static void Truck()
	{
		Driver.Reset();
		Obj("w", "WheelCollider", "Renderer");
		Obj("rock", "BoxCollider");
		Driver.Tag("rock", "Colliding Object");
		Obj("truck", "Rigidbody", "AudioSource", "Truck", "Timer", "LoseRaceCrash", "WinRace", "LoseRaceTime");
		foreach (var c in new[] { "LoseRaceCrash", "WinRace", "LoseRaceTime" }) Driver.Set("truck", c, "enabled", false);
		foreach (var f in new[] { "wheelFL", "wheelFR", "wheelML", "wheelMR", "twheelFL", "twheelFR", "twheelML", "twheelMR", "trailer", "smoke1", "smoke2",
			"fire1", "fire2", "explosion", "frontWheel1", "frontWheel2", "rearWheel1", "rearWheel2", "tfrontWheel1", "tfrontWheel2", "trearWheel1", "trearWheel2" })
			Driver.Set("truck", "Truck", f, Driver.Find("w"));
		Driver.Frame();
	}

	[Fact]
	public void TheTruckFailsOnTheFifthHit()
	{
		Truck();
		// At the start the HUD shows speed 0 in gear 1 and a one-minute clock.
		Assert.True(Driver.Shows("Speed 0MPH, 0RPM, Gear: 1") && Driver.Shows("01:00"));
		Driver.Set("truck", "Rigidbody", "velocity", new Vector3(0, 0, 10));
		Driver.Frame();
		// Five hits at speed 10, each followed by 100 frames. The count stops at 4 through Min(n,
		// 4); after the fifth hit the mission fails, the explosion text shows and the speed HUD is
		// gone.
		for (int n = 1; n <= 5; n++)
		{
			Driver.Contact("OnTriggerEnter", "truck", "rock");
			Driver.Frame(100);
			Assert.Equal(System.Math.Min(n, 4), Hits());
		}
		Assert.Contains("log: You failed the mission", Driver.Lines);
		Assert.True(Driver.Shows("As you hear the truck explode"));
		Assert.False(Driver.Shows("Speed"));
	}

	[Fact]
	public void TheTruckWinsAtTheFinishGetsItsObjectiveAndRunsOutOfTime()
	{
		Truck();
		Obj("fin", "BoxCollider");
		Driver.Tag("fin", "Finish Line");
		// The Finish Line tag wins the race.
		Driver.Contact("OnTriggerEnter", "truck", "fin");
		Driver.Frame();
		Assert.True(Driver.Shows("You're Winner"));
		Truck();
		// An untagged object named Checkpoint5 brings up the next objective.
		Obj("Checkpoint5", "BoxCollider");
		Driver.Contact("OnTriggerEnter", "truck", "Checkpoint5");
		Driver.Frame();
		Assert.True(Driver.Shows("Go to Powerplant Parking Lot."));
		Truck();
		// A 2-second countdown is not yet out after 100 frames, but is after 102.
		Driver.Set("truck", "Timer", "countDownSeconds", 2f);
		Driver.Frame(100);
		Assert.False(Driver.Shows("TIME RAN OUT!"));
		Driver.Frame(2);
		Assert.True(Driver.Shows("TIME RAN OUT!"));
	}

	[Fact]
	public void AHitUnder5MphDoesNotCount()
	{
		Truck();
		// The first contact comes at rest and the second at speed 2, and neither counts; at speed
		// 3 one hit is logged.
		Driver.Contact("OnTriggerEnter", "truck", "rock");
		Driver.Set("truck", "Rigidbody", "velocity", new Vector3(0, 0, 2));
		Driver.Frame();
		Driver.Contact("OnTriggerEnter", "truck", "rock");
		Assert.Equal(0, Hits());
		Driver.Set("truck", "Rigidbody", "velocity", new Vector3(0, 0, 3));
		Driver.Frame();
		Driver.Contact("OnTriggerEnter", "truck", "rock");
		Assert.Equal(1, Hits());
	}

	[Fact]
	public void TrafficFollowsAICarsWaypointsAndStopsForThePlayer()
	{
		Driver.Reset();
		Obj("wp2");
		Obj("wp1", "AIWaypoint");
		Driver.Find("wp1").transform.position = new Vector3(0, 0, 50);
		Driver.Set("wp1", "AIWaypoint", "nextWP", Driver.Find("wp2"));
		Obj("npc", "Rigidbody", "BoxCollider", "AICar");
		Driver.Tag("npc", "AI");
		Driver.Set("npc", "AICar", "nextWP", Driver.Find("wp1"));
		Obj("zone", "AIPlayerDetector");
		Driver.Set("zone", "AIPlayerDetector", "vehicle", Driver.Find("npc"));
		Obj("me", "BoxCollider");
		Driver.Tag("me", "Player");
		Driver.Frame(50);
		// After 50 frames the car heads for wp1 at speed 5 on z.
		Assert.Equal("(0.0, 0.0, 5.0)", Driver.Get("npc", "Rigidbody", "velocity").ToString());
		// The player touching wp1 does not advance the car; the car touching it moves nextWP on to
		// wp2.
		Driver.Contact("OnTriggerEnter", "me", "wp1");
		Assert.Equal("wp1", Driver.Format(Driver.Get("npc", "AICar", "nextWP")));
		Driver.Contact("OnTriggerEnter", "npc", "wp1");
		Assert.Equal("wp2", Driver.Format(Driver.Get("npc", "AICar", "nextWP")));
		// The player inside the detector zone stops the car; leaving it lets the car move again.
		Driver.Contact("OnTriggerEnter", "me", "zone");
		Driver.Frame();
		Assert.Equal(Vector3.zero, Driver.Get("npc", "Rigidbody", "velocity"));
		Driver.Contact("OnTriggerExit", "me", "zone");
		Driver.Frame();
		Assert.NotEqual(Vector3.zero, Driver.Get("npc", "Rigidbody", "velocity"));
		// Closing on a waypoint 5 ahead at 20, the car slows by 0.1 a step.
		Driver.Set("npc", "AICar", "magStore", new Vector3(0, 0, 20));
		Driver.Find("wp2").transform.position = Pos("npc") + new Vector3(0, 0, 5);
		Driver.Frame();
		Assert.Equal(19.9f, ((Vector3)Driver.Get("npc", "Rigidbody", "velocity")).z, 3);
	}

	[Fact]
	public void TheLauncherRelaunchesTheBallAndTheBallBreaksTheBlock()
	{
		Driver.Reset();
		Obj("Ball", "Rigidbody");
		Driver.Prefab("Ball");
		Obj("out");
		Driver.Find("out").transform.position = new Vector3(0, 5, 0);
		Obj("launcher", "BoxCollider", "BallLauncher");
		Driver.Set("launcher", "BallLauncher", "prefab", Driver.Find("Ball"));
		Driver.Set("launcher", "BallLauncher", "warpOut", Driver.Find("out"));
		Obj("Ball(Clone)", "Rigidbody");
		Driver.Set("Ball(Clone)", "Rigidbody", "velocity", new Vector3(0, 2, 10));
		Obj("block", "BoxCollider", "CollisionDestroyer");
		Driver.Frame();
		var old = Driver.Find("Ball(Clone)");
		// The launcher swaps the ball for a new clone and scales its velocity by 1.35: (0, 2, 10)
		// becomes (0, 2.7, 13.5).
		Driver.Contact("OnCollisionEnter", "Ball(Clone)", "launcher");
		Driver.Frame();
		Assert.NotSame(old, Driver.Find("Ball(Clone)"));
		Assert.Equal("(0.0, 2.7, 13.5)", Driver.Get("Ball(Clone)", "Rigidbody", "velocity").ToString());
		var block = Driver.Find("block");
		// The block is destroyed when the ball hits it.
		Driver.Contact("OnCollisionEnter", "Ball(Clone)", "block");
		Driver.Frame();
		Assert.True(block == null);
	}

	[Fact]
	public void TheCarControllerDrivesTheRearWheelsAndBrakes()
	{
		Driver.Reset();
		Obj("wl", "WheelCollider");
		Obj("car", "Rigidbody", "carController");
		foreach (var w in new[] { "frontWheelL", "frontWheelR", "rearWheelL", "rearWheelR" }) Driver.Set("car", "carController", w, Driver.Find("wl"));
		Driver.Hold("w");
		Driver.Frame(3);
		// With W held for three frames, each drive wheel gets 75 motor torque, and the GUI reports
		// a max speed of 25.
		Assert.Equal(75f, Driver.Get("wl", "WheelCollider", "motorTorque"));
		Assert.True(Driver.Shows("Max Speed: 25"));
		// No physics solver turns torque into speed: the car is set moving, else S reverses.
		Driver.Set("car", "Rigidbody", "velocity", new Vector3(0, 0, 2));
		Driver.Release("w");
		Driver.Hold("s");
		Driver.Frame();
		Assert.Equal("log: braking", Driver.Lines.Last());
		Assert.Equal(50f, Driver.Get("wl", "WheelCollider", "brakeTorque"));
		// Stopped, S reverses, and the brakes it set no longer hold the wheels.
		Driver.Set("car", "Rigidbody", "velocity", Vector3.zero);
		Driver.Frame();
		Assert.Contains("log: reversing", Driver.Lines);
		Assert.Equal(-25f, Driver.Get("wl", "WheelCollider", "motorTorque"));
		Assert.Equal(0f, Driver.Get("wl", "WheelCollider", "brakeTorque"));
	}

	[Fact]
	public void TheMoversMoveOnTheirOwn()
	{
		Driver.Reset();
		Obj("r", "rotate");
		Obj("s", "spin");
		Obj("b", "VerticalBobber");
		Obj("c", "CamTarget");
		Obj("sb", "slideBlock");
		Driver.Set("sb", "slideBlock", "spd", 0.1f);
		Driver.Set("sb", "slideBlock", "dist", 2f);
		Obj("t");
		Obj("cam", "MouseOrbitCam2");
		Driver.Set("cam", "MouseOrbitCam2", "target", Driver.Find("t"));
		Obj("patch");
		Obj("oil", "OilGrow");
		Driver.Set("oil", "OilGrow", "oil1", Driver.Find("patch"));
		Driver.Set("oil", "OilGrow", "growSpeed", 0.01f);
		Obj("fly", "CharacterController", "FPSFly");
		Driver.Frame(50);
		// After 50 frames: r turns 0.6 degrees a frame on x, s turns 0.4 on y, c moves 0.2 on z
		// and b rises to 0.5. sb stays within its distance of 2.
		Assert.Equal("(30.0, 0.0, 0.0)", Driver.Find("r").transform.eulerAngles.ToString());
		Assert.Equal("(0.0, 20.0, 0.0)", Driver.Find("s").transform.eulerAngles.ToString());
		Assert.Equal(0.5f, Pos("b").y, 3);
		Assert.Equal(10f, Pos("c").z, 3);
		Assert.InRange(Pos("sb").x, -2.001f, 0.001f);
		// The orbit camera sits 15 from its target with a pitch of 340, that is, 20 degrees up.
		Assert.Equal(15f, Vector3.Distance(Pos("cam"), Pos("t")), 3);
		Assert.Equal(340f, Driver.Find("cam").transform.eulerAngles.x, 3);
		var grown = Driver.Find("patch").transform.localScale.x;
		// The oil patch has grown past 0.3 but not over 1.
		Assert.True(grown > 0.3f && grown <= 1.01f);
		Driver.Hold("up");
		Driver.Frame(10);
		// 10 frames of up carry the flyer 4 along z, 0.4 a frame.
		Assert.Equal(4f, Pos("fly").z, 3);
	}

	[Fact]
	public void MusicTogglesOnPTheTvPlaysItsMovieAndTheDemoDraws()
	{
		Driver.Reset();
		Obj("music", "ca");
		// The first P logs and starts the music; the second turns it off again.
		Driver.Press("p");
		Driver.Frame();
		Assert.Equal("log: you pressed p", Driver.Lines.Last());
		Assert.Equal(true, Driver.Get("music", "ca", "isOn"));
		Assert.Equal(true, Driver.Get("music", "ca", "backgroundMusic.isPlaying"));
		Driver.Press("p");
		Driver.Frame(2);
		Assert.Equal(false, Driver.Get("music", "ca", "isOn"));
		Obj("tv", "Renderer", "movieScript");
		Driver.Set("tv", "movieScript", "movTexture", Driver.Texture("clip"));
		Obj("demo", "testGUI");
		Driver.Frame();
		// The TV's movie plays and is the main texture of its material; the demo draws its label
		// and window with no error lines.
		Assert.Equal(true, Driver.Get("tv", "movieScript", "movTexture.isPlaying"));
		Assert.Equal("clip", Driver.Format(Driver.Get("tv", "Renderer", "material.mainTexture")));
		Assert.True(Driver.Shows("This is a label") && Driver.Shows("Drag Window"));
		Assert.DoesNotContain(Driver.Lines, l => l.StartsWith("error:"));
	}
}
