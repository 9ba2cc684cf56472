/*
 * Plays the trash shooter round. Round builds the player, the camera, the score popup prefab and
 * the controller object, clicks through both tutorial pages and waits out the countdown until the
 * clock shows 00:09. Piece places trash at the camera's height; the facts zap and vacuum it, pause
 * the clock, and check where the spawner puts new trash inside the player's rectangle. The first
 * fact also follows the round's points into the saved totals and on to the next level.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class TrashShooterTests
{
	/// <summary>
	/// The controller object and its main component share this name, which is why calls read Set(S,
	/// S, ...).
	/// </summary>
	const string S = "TrashShooterController";

	// The level as a scene starts it, through the tutorial and the countdown into the round.
	static void Round()
	{
		Driver.Object("First Person Controller");
		Driver.Add("First Person Controller", "MouseLook");
		Driver.Add("First Person Controller", "FPSWalker");
		Driver.Object("Main Camera");
		// The camera sits at height 20, the height Piece also uses, so the pieces lie level with
		// it.
		Driver.Find("Main Camera").transform.position = new Vector3(0, 20, 0);
		foreach (var t in new[] { "Camera", "MouseLook", "Raycasting" }) Driver.Add("Main Camera", t);
		Driver.Object("fx");
		Driver.Add("fx", "ParticleEmitter");
		Driver.Object("Edge1");
		Driver.Set("Main Camera", "Raycasting", "blackIcon", Driver.Texture("cross"));
		Driver.Set("Main Camera", "Raycasting", "laser", Driver.Find("fx"));
		Driver.Set("Main Camera", "Raycasting", "vacuum", Driver.Find("fx"));
		Driver.Object("prefabs");
		// pop is a child of prefabs, so making prefabs a prefab takes the score popup with it;
		// Piece points each piece's sGUI at pop.
		Driver.Object("pop", "prefabs");
		Driver.Add("pop", "ShowScore");
		Driver.Set("pop", "ShowScore", "texture1", Driver.Texture("plus"));
		Driver.Set("pop", "ShowScore", "texture2", Driver.Texture("minus"));
		Driver.Prefab("prefabs");
		Driver.Object(S);
		foreach (var t in new[] { S, "TrashController", "HighScoreScript", "CamFader", "DebugHUD" }) Driver.Add(S, t);
		// With a ten-second mission, the clock shows 00:09 when the round opens and 00:08 after
		// fifty unpaused frames in the pause fact.
		Driver.Set(S, S, "missionTime", 10);
		Driver.Set(S, "TrashController", "explodeParticle", Driver.Find("fx"));
		Driver.Set(S, "HighScoreScript", "missionClock", Driver.Texture("clock"));
		Driver.Set(S, "CamFader", "fadeOutTexture", Driver.Texture("fade"));
		Driver.Frame();
		Assert.True(Driver.Shows("Left Click to zap trash."));
		Driver.Click("other/Button_Continue_off");
		Driver.Frame(2);
		Assert.True(Driver.Shows("Right click to salvage recyclable materials."));
		Driver.Click("other/Button_Continue_off");
		Driver.Frame(3);
		// The countdown shows 3 a few frames after the second page, and 210 frames later the gun
		// interface and the clock are up.
		Assert.Contains(Driver.Screen, d => d.Text == "3");
		Driver.Frame(210);
		Assert.True(Driver.Shows("Gun_Interface_shooter"));
		Assert.True(Driver.Shows("00:09"));
	}

	static void Piece(string name, float x, float z, bool recycle)
	{
		Driver.Object(name);
		// x and z place the piece on the camera's height; the first fact uses z values of 4, 6 and
		// 10.
		Driver.Find(name).transform.position = new Vector3(x, 20, z);
		foreach (var t in new[] { "Renderer", "BoxCollider", "Rigidbody", "Trash" }) Driver.Add(name, t);
		Driver.Set(name, "Trash", "health", 1);
		// Each piece is worth 5 points, the step between the logged values in the first fact.
		Driver.Set(name, "Trash", "points", 5);
		Driver.Set(name, "Trash", "sGUI", Driver.Find("pop"));
		Driver.Set(name, "Trash", "recycle", recycle);
	}

	[Fact]
	public void ZapVacuumAndTheBonusPaidOnce()
	{
		Driver.Reset();
		PlayerPrefsX.SetFloatArray("ShooterScores", new float[10]);   // a saved table of zeros
		Round();
		Assert.Equal(true, Driver.Get(S, S, "bgSource.isPlaying"));
		Piece("can2", 0, 4, true);
		Piece("junk", 0, 6, false);
		Piece("can", 2, 10, true);
		Driver.Frame(2);
		Assert.True(Driver.Shows("Trash Amount: 3"));
		Driver.Press("mouse0");
		Driver.Frame(2);
		// The three logged values -5, 0 and 5 each differ by one piece's 5 points; the first zap
		// shows the minus popup and the second the plus.
		Assert.Equal("log: added: -5", Driver.Lines.Last());
		Assert.True(Driver.Shows("minus"));
		Driver.Frame(160);
		Driver.Press("mouse0");
		Driver.Frame(2);
		Assert.Equal("log: added: 0", Driver.Lines.Last());
		Assert.True(Driver.Shows("plus"));
		// Holding the right button for 50 frames salvages a piece, which is counted in
		// tempRecycles.
		Driver.Hold("mouse1");
		Driver.Frame(50);
		Driver.Release("mouse1");
		Driver.Frame();
		Assert.Equal("log: added: 5", Driver.Lines.Last());
		Assert.Equal(1, PlayerPrefs.GetInt("tempRecycles"));
		// 350 more frames run the round out to the bonus screen.
		Driver.Frame(350);
		Assert.True(Driver.Shows("Level Bonus"));
		Assert.Equal(5, Driver.Get(S, "HighScoreScript", "score"));   // the round's points rank first
		Assert.Equal(true, Driver.Get(S, "HighScoreScript", "HaveHighScore"));
		Driver.Click("other/Button_Continue_off");
		// The loop stops once the next level loads, at most 110 frames later. Each frame checks
		// that the bonus screen stays gone, so it cannot come back a second time.
		for (int i = 0; i < 110 && Driver.Level != "repower_driving4"; i++)
		{
			Driver.Frame();
			Assert.False(Driver.Shows("Level Bonus"));
		}
		Assert.Equal("repower_driving4", Driver.Level);
		Assert.Equal(15, PlayerPrefs.GetInt("tempComPoints"));
		Assert.Equal(5, PlayerPrefs.GetInt("tempMoney"));
		Assert.Equal(1, PlayerPrefs.GetInt("tempRecycles"));
	}

	[Fact]
	public void POrEscapeFreezesTheClockAndItResumesWhereItStopped()
	{
		Driver.Reset();
		Round();
		// The clock is frozen while paused: 100 frames still show 00:09, then 50 unpaused frames
		// bring it to 00:08.
		Driver.Press("p");
		Driver.Frame(100);
		Assert.True(Driver.Shows("00:09"));
		Driver.Press("p");
		Driver.Frame(50);
		Assert.True(Driver.Shows("00:08"));
		// Escape pauses the way p does and does not quit the game.
		Driver.Press("escape");
		Driver.Frame(100);
		Assert.False(Driver.Quit);
		Assert.True(Driver.Shows("00:08"));
	}

	[Fact]
	public void ASpawnLandsInsideThePlayerRectBehindTheCamera()
	{
		Driver.Reset();
		Driver.Object("Main Camera");
		Driver.Find("Main Camera").transform.position = new Vector3(0, 20, 0);
		Driver.Add("Main Camera", "Camera");
		Driver.Object("First Person Controller");
		Driver.Add("First Person Controller", "limitPlayerRect");
		// The rectangle spans x from -5 to 5 and z from -1 to 20; the spawn must land between z -1
		// and the camera's z of 0.
		Driver.Set("First Person Controller", "limitPlayerRect", "x1", -5f);
		Driver.Set("First Person Controller", "limitPlayerRect", "x2", 5f);
		Driver.Set("First Person Controller", "limitPlayerRect", "z1", 20f);
		Driver.Set("First Person Controller", "limitPlayerRect", "z2", -1f);
		Driver.Object("junk");
		Driver.Tag("junk", "Trash");
		Driver.Prefab("junk");
		Driver.Object("C");
		Driver.Add("C", "TrashController");
		// All seven trash slots hold the same prefab, so whichever slot is picked, the clone is
		// named junk(Clone); maxTrash 1 allows exactly one.
		Driver.Set("C", "TrashController", "maxTrash", 1);
		for (int i = 1; i <= 7; i++) Driver.Set("C", "TrashController", "trash" + i, Driver.Find("junk"));
		Driver.Frame(5);
		var p = Driver.Find("junk(Clone)").transform.position;
		Assert.Equal(21.33853f, p.y);
		Assert.InRange(p.x, -5f, 5f);
		Assert.InRange(p.z, -1f, 0f);
		Assert.Equal(1, Driver.Get("C", "TrashController", "trashAmount"));
	}
}
