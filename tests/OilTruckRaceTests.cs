/*
 * Drives the oil truck race scene with scripted input. Race builds the truck, its camera, the
 * gauges, two waypoints and the RaceController by name through Driver, and sets gasMax. It then
 * clicks the opening briefing through to the countdown. Each test starts from that setup, then
 * advances frames, holds keys, sets the truck's velocity or sends trigger contacts. It checks
 * wheel torques, crash counts, log lines, on-screen labels, the level that loads and the
 * PlayerPrefs totals.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class OilTruckRaceTests
{
	/// <summary>
	/// The truck's object name, used both to create it and to look up its components in every call
	/// below.
	/// </summary>
	const string T = "oil_truck_003 [truck]";

	// The race scene, then the briefing clicked through to the countdown.
	static void Race(float gasMax = 300)
	{
		Driver.Reset();
		Driver.Object("wheel");
		Driver.Add("wheel", "WheelCollider");
		Driver.Object("boom");
		Driver.Add("boom", "ParticleEmitter");
		Driver.Add("boom", "ExplodeWipe");
		// All three exploder fields of ExplodeWipe point at the one ParticleEmitter on boom.
		foreach (var e in new[] { "Exploder", "Exploder2", "Exploder3" }) Driver.Set("boom", "ExplodeWipe", e, Driver.Part("boom", "ParticleEmitter"));
		Driver.Object(T);
		Driver.Tag(T, "Player");
		Driver.Add(T, "BoxCollider");
		Driver.Add(T, "Rigidbody");
		Driver.Add(T, "ZenrodorTruck");
		// Every wheel and respawn field points at the single wheel object, so that object's
		// WheelCollider torques show what the truck applies to all its wheels.
		foreach (var m in new[] { "respawn", "wheelFL", "wheelFR", "wheelBL", "wheelBR", "frontWheelL", "frontWheelR", "rearWheelL", "rearWheelR" })
			Driver.Set(T, "ZenrodorTruck", m, Driver.Find("wheel"));
		// The four state fields all point at boom.
		foreach (var m in new[] { "state1", "state2", "state3", "state4" }) Driver.Set(T, "ZenrodorTruck", m, Driver.Find("boom"));
		Driver.Object("TruckCam");
		foreach (var c in new[] { "Camera", "AudioSource", "CamFader", "SmoothFollow", "MouseOrbitCam" }) Driver.Add("TruckCam", c);
		Driver.Set("TruckCam", "CamFader", "fadeOutTexture", Driver.Texture("fade"));
		Driver.Set("TruckCam", "SmoothFollow", "target", Driver.Find(T));
		Driver.Object("TruckGUI");
		Driver.Add("TruckGUI", "VehicleGUI");
		Driver.Set("TruckGUI", "VehicleGUI", "vehicle", Driver.Find(T));
		Driver.Set("TruckGUI", "VehicleGUI", "topSpeed", 60);
		Driver.Set("TruckGUI", "VehicleGUI", "dialTex", Driver.Texture("dial"));
		Driver.Set("TruckGUI", "VehicleGUI", "needleTex", Driver.Texture("dial"));
		Driver.Object("Arrow");
		Driver.Add("Arrow", "Renderer");
		// P1 is the final waypoint, 100 units ahead on z, and it is its own nextPoint.
		Driver.Object("P1");
		Driver.Find("P1").transform.position = new Vector3(0, 0, 100);
		Driver.Add("P1", "Waypoints");
		Driver.Set("P1", "Waypoints", "isFinal", true);
		Driver.Set("P1", "Waypoints", "nextPoint", Driver.Find("P1"));
		// CP is the checkpoint the truck reaches first, and it leads to P1; the first test expects
		// CP itself to move to P1's position once entered.
		Driver.Object("CP");
		Driver.Add("CP", "BoxCollider");
		Driver.Add("CP", "Waypoints");
		Driver.Set("CP", "Waypoints", "nextPoint", Driver.Find("P1"));
		Driver.Set("CP", "Waypoints", "arrow", Driver.Find("Arrow"));
		Driver.Object("wreck");
		Driver.Object("Race");
		Driver.Add("Race", "RaceController");
		Driver.Set("Race", "RaceController", "vehicle", Driver.Find(T));
		Driver.Set("Race", "RaceController", "vehicleObject", Driver.Find(T));
		Driver.Set("Race", "RaceController", "truckCam", Driver.Find("TruckCam"));
		Driver.Set("Race", "RaceController", "truckTracker", Driver.Find("TruckCam"));
		Driver.Set("Race", "RaceController", "lossWipe", Driver.Find("boom"));
		Driver.Set("Race", "RaceController", "lossTruck", Driver.Find("wreck"));
		foreach (var m in new[] { "missionClock", "gasDial", "needleTex" }) Driver.Set("Race", "RaceController", m, Driver.Texture("dial"));
		Driver.Set("Race", "RaceController", "gasMax", gasMax);
		// One frame brings up the briefing, which contains "Mike"; two Next clicks and a Continue
		// close it, and two frames then run.
		Driver.Frame();
		Assert.True(Driver.Shows("Mike"));
		Driver.Click("buttons/Button_Next_off");
		Driver.Click("buttons/Button_Next_off");
		Driver.Click("other/Button_Continue_off");
		Driver.Frame(2);
	}

	/// <summary>
	/// Needs an exact match on a whole screen text, so "5" does not match a label that only
	/// contains a 5.
	/// </summary>
	static bool Label(string text) { return Driver.Screen.Any(s => s.Text == text); }

	[Fact]
	public void TheFinalCheckpointPaysOnceAndLoadsTheNextDrive()
	{
		Race();
		// Right after setup a label reads exactly "5"; 310 frames later the clock reads 00:01.
		Assert.True(Label("5"));
		Driver.Frame(310);
		Assert.True(Label("00:01"));
		Driver.Hold("w");
		Driver.Frame();
		// With W held after the countdown, the shared wheel shows motor torque 20; before it, the
		// locked truck shows 2 (see the fourth test).
		Assert.Equal(20f, Driver.Get("wheel", "WheelCollider", "motorTorque"));
		// The first contact moves CP onto P1 at (0, 0, 100), so the second contact, at the final
		// point, completes the level.
		Driver.Contact("OnTriggerEnter", T, "CP");
		Assert.Equal(new Vector3(0, 0, 100), Driver.Find("CP").transform.position);
		Driver.Contact("OnTriggerEnter", T, "CP");
		Driver.Frame();
		// The completion screen shows 25 and 5, which end up as tempComPoints and tempMoney below.
		Assert.True(Label("Level Complete") && Label("25") && Label("5"));
		Driver.Click("other/Button_Continue_off");
		// Waits up to 110 frames for a level to load, since Driver.Level stays empty until then,
		// and checks that the completion screen does not come back meanwhile.
		for (int i = 0; i < 110 && Driver.Level == ""; i++)
		{
			Assert.False(Driver.Shows("Level Complete"));
			Driver.Frame();
		}
		Assert.Equal("repower_driving3", Driver.Level);
		// Only one "added" log line, so two contacts and many frames still pay once.
		Assert.Single(Driver.Lines, l => l.StartsWith("log: added:"));
		Assert.Equal(25, PlayerPrefs.GetInt("tempComPoints"));
		Assert.Equal(5, PlayerPrefs.GetInt("tempMoney"));
	}

	[Fact]
	public void NoGasGivesOneCrashDialogueAndAReload()
	{
		// With gasMax 3 the truck runs dry; by 460 frames the camera follows the wreck clone
		// instead of the truck.
		Race(3);
		Driver.Frame(310 + 150);
		Assert.Equal("wreck(Clone)", Driver.Format(Driver.Get("TruckCam", "SmoothFollow", "target")));
		// After 250 more frames the crash dialogue is up; three clicks close it and the race scene
		// itself reloads.
		Driver.Frame(250);
		Assert.True(Driver.Shows("Oh no!  You've crashed!"));
		Driver.Click("buttons/Button_Next_off");
		Driver.Click("buttons/Button_Next_off");
		Driver.Click("other/Button_Continue_off");
		for (int i = 0; i < 110 && Driver.Level == ""; i++)
		{
			Assert.False(Driver.Shows("Oh no!"));
			Driver.Frame();
		}
		Assert.Equal("repower_OilTruckRace", Driver.Level);
	}

	[Fact]
	public void ASpeedJumpOver8MphIsACrashAndTheFourthLoses()
	{
		Race();
		Driver.Frame(310);
		// A base velocity of 3 comes first, so each later switch between 3 and 10 is a jump of 7:
		// odd n goes 3 to 10, even n goes 10 to 3.
		Driver.Set(T, "Rigidbody", "velocity", new Vector3(0, 0, 3));
		Driver.Frame(2);
		Assert.Equal(0, Driver.Get(T, "ZenrodorTruck", "crashes"));
		for (int n = 1; n <= 4; n++)
		{
			Assert.Equal(T, Driver.Format(Driver.Get("TruckCam", "SmoothFollow", "target")));
			Driver.Set(T, "Rigidbody", "velocity", new Vector3(0, 0, n % 2 == 1 ? 10 : 3));
			Driver.Frame(2);
			Assert.Equal(n, Driver.Get(T, "ZenrodorTruck", "crashes"));
			Assert.Equal(n, Driver.Lines.Count(l => l == "log: CRASH! (deltaSpeed)"));
			// 160 frames pass between jumps. The camera stays on the truck through crashes 1 to 3,
			// checked at the top of each pass, and is on the wreck clone after the fourth.
			Driver.Frame(160);
		}
		Assert.Equal("wreck(Clone)", Driver.Format(Driver.Get("TruckCam", "SmoothFollow", "target")));
	}

	[Fact]
	public void TheLockedTruckBrakesAndAHeldBrakeReversesFreeOfThemOnceStopped()
	{
		Race();
		// Straight after setup, before the countdown ends, the wheels hold motor 2 and brake 25.
		Assert.Equal(2f, Driver.Get("wheel", "WheelCollider", "motorTorque"));
		Assert.Equal(25f, Driver.Get("wheel", "WheelCollider", "brakeTorque"));
		Driver.Frame(310);
		// Still rolling at 1 with S held, the brake stays at 25; once velocity is zero, S gives
		// motor -25 and brake 0.
		Driver.Set(T, "Rigidbody", "velocity", new Vector3(0, 0, 1));
		Driver.Hold("s");
		Driver.Frame();
		Assert.Equal(25f, Driver.Get("wheel", "WheelCollider", "brakeTorque"));
		Driver.Set(T, "Rigidbody", "velocity", Vector3.zero);
		Driver.Frame();
		Assert.Equal(-25f, Driver.Get("wheel", "WheelCollider", "motorTorque"));
		Assert.Equal(0f, Driver.Get("wheel", "WheelCollider", "brakeTorque"));
	}

	[Fact]
	public void ATurnIsNoCrashButATruckOnItsSideLoses()
	{
		Race();
		Driver.Frame(310);
		// A yaw of 45 alone counts no crash; adding a roll of 90 jumps crashes straight to 4 and
		// logs one "turtled" line.
		Driver.Find(T).transform.eulerAngles = new Vector3(0, 45, 0);
		Driver.Frame(2);
		Assert.Equal(0, Driver.Get(T, "ZenrodorTruck", "crashes"));
		Driver.Find(T).transform.eulerAngles = new Vector3(0, 45, 90);
		Driver.Frame(2);
		Assert.Equal(4, Driver.Get(T, "ZenrodorTruck", "crashes"));
		Assert.Single(Driver.Lines, l => l == "log: CRASH! (turtled)");
	}
}
