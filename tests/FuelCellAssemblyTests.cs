/*
 * Plays the fuel-cell assembly scene, where parts are dragged onto three slots and types 1, 2 and
 * 3 in slots 1, 2 and 3 make a whole cell. It checks the slot contents, cell count, log, score
 * display and end bonus. Level places four part templates far from the camera and a stack of
 * pickable parts under it. Drop holds the mouse, reports an OnTriggerStay against a slot if one is
 * given, and releases, with a frame after each.
 */
using UnityEngine;
using Xunit;

public class FuelCellAssemblyTests
{
	const string C = "Main Camera";

	/// <summary>
	/// Each part is on layer 8 with a collider and an FCInteract whose FCType is the given type.
	/// </summary>
	static void Part(string name, float y, float z, int type)
	{
		Driver.Object(name);
		Driver.Find(name).transform.position = new Vector3(0, y, z);
		Driver.Layer(name, 8);
		Driver.Add(name, "BoxCollider");
		Driver.Add(name, "FCInteract");
		Driver.Set(name, "FCInteract", "FCType", type);
	}

	static void Point(string name, float x, float z)
	{
		Driver.Object(name);
		Driver.Find(name).transform.position = new Vector3(x, 0, z);
	}

	// repower_fuelcell as its scene starts it, past Dr.V's opening line: parts stacked under the
	// mouse, the top one first, and the clock running.
	static void Level(params (string name, int type)[] stack)
	{
		Driver.Reset();
		foreach (var n in new[] { "Need1", "Need2", "Need3" })
		{
			Driver.Object(n);
			Driver.Tag(n, "interact");
			Driver.Add(n, "BoxCollider");
			Driver.Add(n, "Renderer");
		}
		Driver.Object("Marker");
		Driver.Object("Cell");
		Point("Belt", 0, 30);
		Point("H1", -5, 20);
		Point("H2", 0, 20);
		Point("H3", 5, 20);
		// The four templates sit at z -30, away from the stack. CellType1 to CellType4 point at
		// them, and a filled slot holds a clone of one, as "P1(Clone)".
		for (int i = 1; i <= 4; i++) Part("P" + i, 0, -30, i);
		// Stacked parts sit on the camera's axis at y 3, 1, -1 and so on. The camera, at y 10
		// looking straight down, therefore meets the first listed part first.
		for (int i = 0; i < stack.Length; i++) Part(stack[i].name, 3 - 2 * i, 0, stack[i].type);
		Driver.Object(C);
		Driver.Find(C).transform.position = new Vector3(0, 10, 0);
		Driver.Find(C).transform.eulerAngles = new Vector3(90, 0, 0);
		foreach (var t in new[] { "Camera", "AudioSource", "CamFader", "easyTimer", "ad", "fGUI" }) Driver.Add(C, t);
		Driver.Set(C, "ad", "gameCamera", Driver.Part(C, "Camera"));
		Driver.Set(C, "ad", "marker", Driver.Part("Marker", "Transform"));
		Driver.Set(C, "ad", "pos", Driver.Part("Belt", "Transform"));
		for (int i = 1; i <= 3; i++) Driver.Set(C, "ad", "hold" + i, Driver.Part("H" + i, "Transform"));
		for (int i = 1; i <= 4; i++) Driver.Set(C, "ad", "CellType" + i, Driver.Find("P" + i));
		Driver.Set(C, "ad", "wholeCell", Driver.Find("Cell"));
		// Three null entries leave all three slots empty at the start.
		Driver.Set(C, "ad", "LayArr", new object[] { null, null, null });
		Driver.Set(C, "fGUI", "PointBar", Driver.Texture("pointBar"));
		Driver.Set(C, "fGUI", "GC", Driver.Find(C));
		Driver.Frame();
		Assert.True(Driver.Shows("You'll need to match the correct parts"));
		Assert.True(Driver.Shows("Completed Cells: 0/7"));
		Driver.Click("other/Button_Continue_off");
		Driver.Frame(2);
		Assert.True(Driver.Shows("01:30"));
		Driver.Mouse(512, 384);
	}

	// Picks the top part under the mouse, and lets it go over the slot (none: over no slot).
	static void Drop(string part, string slot)
	{
		Driver.Hold("mouse0");
		Driver.Frame();
		if (slot != null) Driver.Contact("OnTriggerStay", part, slot);
		Driver.Release("mouse0");
		Driver.Frame();
	}

	static object Cells() { return Driver.Get(C, "ad", "completedCells"); }
	static string Slots() { return Driver.Format(Driver.Get(C, "ad", "LayArr")); }

	[Fact]
	public void FourDropsMakeOneCellThenTheClockEndsWithTheBonus()
	{
		Level(("X", 4), ("A2", 2), ("A3", 3), ("A1", 1));
		// X, type 4, in the first slot does not complete a cell with types 2 and 3. A1 then goes
		// into the same slot, and the cell spawns.
		Drop("X", "Need1");
		Drop("A2", "Need2");
		Drop("A3", "Need3");
		// A filled slot's marker object is hidden.
		Assert.False((bool)Driver.Get("Need1", "Renderer", "enabled"));
		Assert.Equal(0, Cells());
		Drop("A1", "Need1");
		Assert.Contains("log: spawning whole cell: 1", Driver.Lines);
		// Thirty frames let the finished cell score. 10 is added, the count reads 1 of 7, and the
		// pieces "x", "10" and "5" are drawn.
		Driver.Frame(30);
		Assert.Contains("log: added: 10", Driver.Lines);
		Assert.True(Driver.Shows("Completed Cells: 1/7"));
		Assert.Contains(Driver.Screen, d => d.Text == "x");
		Assert.Contains(Driver.Screen, d => d.Text == "10");
		Assert.Contains(Driver.Screen, d => d.Text == "5");
		// 4500 frames run the clock out. The closing dialogue has two Next pages and a Continue
		// before the bonus.
		Driver.Frame(4500);
		Assert.True(Driver.Shows("nearly complete. I'll take it from here."));
		Driver.Click("buttons/Button_Next_off");
		Driver.Click("buttons/Button_Next_off");
		Driver.Click("other/Button_Continue_off");
		Driver.Frame(2);
		Assert.True(Driver.Shows("Level Bonus"));
		Driver.Click("other/Button_Continue_off");
		Driver.Frame();
		// The bonus screen shows 30 and 20, the same values saved as tempComPoints and tempMoney.
		Assert.Contains(Driver.Screen, d => d.Text == "30");
		Assert.Contains(Driver.Screen, d => d.Text == "20");
		Assert.True(Driver.Shows("LOADING..."));
		Assert.Equal(30, PlayerPrefs.GetInt("tempComPoints"));
		Assert.Equal(20, PlayerPrefs.GetInt("tempMoney"));
		Driver.Frame(110);
		Assert.Equal("repower_driving6", Driver.Level);
	}

	[Fact]
	public void APartLetGoOffTheSlotsFillsNone()
	{
		Level(("A1", 1));
		Drop("A1", null);
		// Released over no slot, the part fills none, and Need1 stays visible.
		Assert.Equal("[null null null]", Slots());
		Assert.True((bool)Driver.Get("Need1", "Renderer", "enabled"));
	}

	[Fact]
	public void ATypeFourPartInASlotMakesNoCell()
	{
		Level(("A1", 1), ("A2", 2), ("X", 4));
		Drop("A1", "Need1");
		Drop("A2", "Need2");
		Drop("X", "Need3");
		Driver.Frame(30);
		Assert.Equal("[P1(Clone) P2(Clone) P4(Clone)]", Slots());
		Assert.Equal(0, Cells());
		Assert.DoesNotContain(Driver.Lines, l => l.StartsWith("log: spawning whole cell"));
	}
}
