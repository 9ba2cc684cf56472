/*
 * Drives the first van level by triggering its checkpoints in route order and clicking through
 * each dialogue, quiz and results window until the next level loads. Level builds the van with its
 * events and controller on carBody, the follow camera, the marker objects and one object per
 * checkpoint, then clicks past the opening message. The other facts show that a checkpoint out of
 * order is ignored and that the wrong-way marker sends the van back to spawnPoint.
 */
using UnityEngine;
using Xunit;

public class VanDriving1Tests
{
	/// <summary>
	/// These are listed in route order, with c55 between c4 and c5 as the first fact enters them;
	/// there is no c12 or c14.
	/// </summary>
	static readonly string[] Points = { "c0", "c1", "c2", "c3", "c4", "c5", "c6", "c7", "c8", "c9", "c10", "c11", "c55", "c13",
		"c15", "c16", "c17", "c18", "c19", "c20", "c21", "c22", "c23", "c24", "c25", "c26", "c27", "c34" };

	// The van level as its scene starts it, past Bob's first message.
	static void Level()
	{
		Driver.Reset();
		Driver.Object("van");
		Driver.Add("van", "Rigidbody");
		Driver.Object("carBody", "van");
		foreach (var t in new[] { "BoxCollider", "CamFader", "vanEvents1", "vanController" }) Driver.Add("carBody", t);
		Driver.Object("carCam");
		Driver.Add("carCam", "SmoothFollow");
		Driver.Set("carCam", "SmoothFollow", "target", Driver.Part("van", "Transform"));
		Driver.Add("carCam", "speedometer");
		foreach (var n in new[] { "spawnPoint", "moveLook", "lookAtPoint", "moveTo", "vanMovie", "w1" }) Driver.Object(n);
		// vanMovie is placed away from the origin, so the first fact can tell when the van has
		// been moved onto it.
		Driver.Find("vanMovie").transform.position = new Vector3(100, 0, 0);
		Driver.Add("w1", "BoxCollider");
		Driver.Add("w1", "wrongPoints");
		foreach (var c in Points) { Driver.Object(c); Driver.Add(c, "Renderer"); Driver.Add(c, "BoxCollider"); Driver.Add(c, "checkPoints"); }
		Driver.Frame();
		Driver.Click("buttons/Button_Next_off");
		C();
	}
	/// <summary>
	/// C waits two frames, N none and A one; the fact adds its own frames where it needs more.
	/// </summary>
	static void C() { Driver.Click("other/Button_Continue_off"); Driver.Frame(2); }
	static void N() { Driver.Click("buttons/Button_Next_off"); }
	static void A() { Driver.Click("buttons/QuizButton_off"); Driver.Frame(); }
	static void Enter(params string[] points) { foreach (var c in points) { Driver.Contact("OnTriggerEnter", c, "carBody"); Driver.Frame(); } }
	static string Current { get { return (string)Driver.Get("carBody", "vanController", "currentCheckPoint"); } }

	[Fact]
	public void DrivingThroughTheCheckpointsReachesTheNextLevel()
	{
		Level();
		Assert.True(Driver.Shows("Drive to the Hospital"));
		Driver.Hold("up");
		Driver.Frame(20);
		Driver.Release("up");
		// Twenty frames of throttle bring the speedometer to 36.
		Assert.True(Driver.Shows("Speed 36 MPH"));
		Enter("c0", "c1", "c2", "c3");
		A(); A(); A(); C();
		Enter("c4", "c55", "c5", "c6", "c7", "c8", "c9", "c10", "c11");
		Assert.True(Driver.Shows("Power Plant"));
		C();
		// After the Power Plant message, the speed is hidden and the van sits at vanMovie's
		// position; fifty frames pass before the route resumes at c13.
		Assert.False(Driver.Shows("Speed "));
		Assert.Equal(new Vector3(100, 0, 0), Driver.Find("van").transform.position);
		Driver.Frame(50);
		Enter("c13");
		C(); A(); A(); C();
		Enter("c15");
		// From c15 onward, the speed, the mission and the point bar are back on screen.
		Assert.True(Driver.Shows("Speed ") && Driver.Shows("Mission:") && Driver.Shows("other/pointBar"));
		Enter("c16", "c17", "c18", "c19", "c20", "c21");
		A(); C();
		Enter("c22", "c23", "c24", "c25", "c26", "c27");
		N(); C(); N(); C(); C(); N(); C(); C(); C();
		Enter("c34");
		A(); C(); N(); N(); C();
		Assert.True(Driver.Shows("Level Complete"));
		C();
		Driver.Frame(110);
		Assert.Equal("repower_vanDriving2", Driver.Level);
		Assert.Equal(37, PlayerPrefs.GetInt("tempComPoints"));
		Assert.Equal(10, PlayerPrefs.GetInt("tempMoney"));
	}

	[Fact]
	public void ACheckpointOutOfOrderDoesNothing()
	{
		Level();
		Enter("c1");
		// Entering c1 early leaves c0 current; entering c0 afterwards moves it on to c1.
		Assert.Equal("c0", Current);
		Enter("c0");
		Assert.Equal("c1", Current);
	}

	[Fact]
	public void AWrongWayContactRespawnsTheVanWithBobsMessage()
	{
		Level();
		// spawnPoint and the van are set apart, so the move back to spawnPoint shows up in the
		// position.
		Driver.Find("spawnPoint").transform.position = new Vector3(1, 0, 2);
		Driver.Find("van").transform.position = new Vector3(30, 0, 30);
		Driver.Contact("OnTriggerEnter", "w1", "carBody");
		Driver.Frame();
		Assert.Equal(new Vector3(1, 0, 2), Driver.Find("van").transform.position);
		Assert.True(Driver.Shows("Hey man. I think we gotta go back"));
	}
}
