/*
 * Drives the strategy map end to end through the test driver. Map builds the overhead camera, two
 * data nodes, the lever-and-vane wind game and the walker, then presses e so the walker at the
 * terminal turns the map on. Build and Solar click through the in-game windows the way a player
 * would, and the facts assert on the text shown and the log lines. Each fact calls Map first,
 * which resets the driver, so no state carries over between facts.
 */
using UnityEngine;
using Xunit;

public class StrategyMapTests
{
	/// <summary>
	/// Creates the object and adds each listed component in order; with no types it leaves a bare
	/// object, as Farm and CameraSpawn are.
	/// </summary>
	static void Obj(string name, params string[] types)
	{
		Driver.Object(name);
		foreach (var t in types) Driver.Add(name, t);
	}

	/// <summary>
	/// Every node gets a collider, a renderer and a DataNode, plus its own layer: S1 on 15 and W1
	/// on 14.
	/// </summary>
	static void Node(string name, int layer)
	{
		Obj(name, "BoxCollider", "Renderer", "DataNode");
		Driver.Layer(name, layer);
	}

	// The map seen from above, its two nodes at the centre, the wind lever game and the walker at the terminal.
	static void Map()
	{
		Driver.Reset();
		Obj("Cam", "Camera");
		// Fifty units up with a 90-degree pitch, the camera looks straight down at the origin,
		// where the nodes stay because no position is set for them.
		Driver.Set("Cam", "Transform", "position", new Vector3(0, 50, 0));
		Driver.Set("Cam", "Transform", "eulerAngles", new Vector3(90, 0, 0));
		Obj("Farm");
		Obj("CameraSpawn");
		Obj("Main Camera", "SmoothFollow");
		Obj("Cylinder", "HingeJoint", "Pull");
		// The lever starts at 90, the angle the third fact relies on when the cube in the slot
		// makes no vane.
		Lever(90);
		Obj("Slot", "BoxCollider");
		// Slot and Top carry the AI tag and Vane the Finish tag; the first fact's contacts run
		// between these objects.
		Driver.Tag("Slot", "AI");
		Obj("Vane", "BoxCollider", "windVane");
		Driver.Tag("Vane", "Finish");
		Obj("Cube", "BoxCollider", "pushCube");
		// The cube holds the vane source and uses Slot's transform as its spawn point.
		Driver.Set("Cube", "pushCube", "vane", Driver.Find("Vane"));
		Driver.Set("Cube", "pushCube", "spawnPoint", Driver.Part("Slot", "Transform"));
		Obj("Top", "BoxCollider", "Renderer", "snapTop");
		// Top starts hidden; the first fact checks it is shown once the vane clone touches it.
		Driver.Set("Top", "Renderer", "enabled", false);
		Driver.Tag("Top", "AI");
		Driver.Set("Top", "snapTop", "vane", Driver.Find("Top"));
		Obj("Walker", "Camera", "FPSInteract");
		// The walker stands one unit behind the terminal along z, and the terminal sits on layer
		// 13.
		Driver.Set("Walker", "Transform", "position", new Vector3(0, 0, -20));
		Driver.Set("Walker", "FPSInteract", "cam", Driver.Part("Walker", "Camera"));
		Obj("Terminal", "BoxCollider");
		Driver.Set("Terminal", "Transform", "position", new Vector3(0, 0, -19));
		Driver.Layer("Terminal", 13);
		Obj("stratController", "HydrogenStrat");
		// The map controller starts disabled and stays off until the e press at the end of Map.
		Driver.Set("stratController", "HydrogenStrat", "enabled", false);
		Node("S1", 15);
		Driver.Set("S1", "DataNode", "solarImg1", Driver.Texture("solargraph3"));
		Driver.Set("S1", "DataNode", "solarImg2", Driver.Texture("bellcurve4"));
		Node("W1", 14);
		var charts = new[] { "windgraph3", "windgraph1", "windgraph2", "windgraph4" };
		// The charts go in as windImg1 to windImg4 in this order, so windImg1 is windgraph3, the
		// image the first fact expects after building wind.
		for (int i = 0; i < 4; i++) Driver.Set("W1", "DataNode", "windImg" + (i + 1), Driver.Texture(charts[i]));
		Obj("WindRig", "windCon");
		Driver.Set("WindRig", "windCon", "gameFin", Driver.Part("Cylinder", "Pull"));
		Driver.Set("WindRig", "windCon", "windArray", Driver.Find("Farm"));
		// WindRig and SolarRig become prefabs only after their fields are wired, and the
		// controller receives them as WindSetup and SolarSetup.
		Driver.Prefab("WindRig");
		Obj("SolarRig", "solarCon");
		Driver.Set("SolarRig", "solarCon", "panel", Driver.Part("SolarRig", "Transform"));
		Driver.Set("SolarRig", "solarCon", "solarArray", Driver.Find("Farm"));
		Driver.Prefab("SolarRig");
		Driver.Set("stratController", "HydrogenStrat", "cam", Driver.Part("Cam", "Camera"));
		Driver.Set("stratController", "HydrogenStrat", "windNodes", new object[] { Driver.Find("W1") });
		Driver.Set("stratController", "HydrogenStrat", "solarNodes", new object[] { Driver.Find("S1") });
		Driver.Set("stratController", "HydrogenStrat", "WindSetup", Driver.Find("WindRig"));
		Driver.Set("stratController", "HydrogenStrat", "SolarSetup", Driver.Find("SolarRig"));
		Driver.Frame();
		// FPSInteract enables the map in FixedUpdate; the stand-in starts it the next frame.
		Driver.Press("e");
		Driver.Frame(2);
	}

	static void Lever(float x) { Driver.Set("Cylinder", "Transform", "eulerAngles", new Vector3(x, 0, 0)); }

	// Picks the node under the screen centre, then builds on it.
	static void Build(string power)
	{
		Driver.Click(power);
		// The screen centre lies over the origin, where the overhead camera sees the nodes.
		Driver.Mouse(512, 384);
		Driver.Press("mouse0");
		// Two frames let the pick land before Build is clicked, and two more let the build take
		// effect.
		Driver.Frame(2);
		Driver.Click("Build");
		Driver.Frame(2);
	}

	static void Solar(float angle)
	{
		Build("Solar Power");
		Driver.Click("Close Data Window");
		// Slider 1 carries the panel angle; one frame passes so the new value is in place before
		// Set Angle is clicked.
		Driver.Slide(1, angle);
		Driver.Frame();
		Driver.Click("Set Angle");
		// The map, enabled again in solarCon's Update, adds the output the next frame.
		Driver.Frame(2);
	}

	[Fact]
	public void TheSolarPanelAndTheWindTurbineRaiseTheOutput()
	{
		Map();
		Assert.True(Driver.Shows("kW/hr: 0"));
		Solar(15);
		// An angle of 15 gives 20; the second fact shows 21 giving 12.
		Assert.True(Driver.Shows("kW/hr: 20"));
		Build("Wind Power");
		Assert.True(Driver.Shows("windgraph3"));
		Driver.Click("BUILD");
		// q and then the lever at 45 set up the wind game, so the cube in the slot spawns a vane
		// clone, unlike the lever at 90 in the last fact.
		Driver.Press("q");
		Driver.Frame();
		Lever(45);
		Driver.Frame(2);
		Driver.Contact("OnTriggerEnter", "Cube", "Slot");
		Driver.Contact("OnTriggerEnter", "Vane(Clone)", "Top");
		Assert.True((bool)Driver.Get("Top", "Renderer", "enabled"));
		Lever(0);
		// Five frames after the lever drops to 0, the total is checked at 46, up from the 20 the
		// panel showed alone.
		Driver.Frame(5);
		Assert.True(Driver.Shows("kW/hr: 46"));
		Assert.True(Driver.Shows("H2/hr: 3"));
	}

	[Fact]
	public void AnAngleOffTheChartLosesOutputByItsShare()
	{
		Map();
		Solar(21);
		// The log line and the shown total agree at 12 for an angle of 21.
		Assert.Contains("log: 12", Driver.Lines);
		Assert.True(Driver.Shows("kW/hr: 12"));
	}

	[Fact]
	public void TheCubeInTheSlotWithTheLeverUpMakesNoVane()
	{
		Map();
		Driver.Press("q");
		Driver.Frame();
		Driver.Contact("OnTriggerEnter", "Cube", "Slot");
		Assert.Contains("log: not pulling", Driver.Lines);
		Assert.Null(GameObject.Find("Vane(Clone)"));
	}
}
