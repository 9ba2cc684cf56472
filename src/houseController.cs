/*
 * Runs a Unity house scene. Each frame it turns the player's mouse-look and walking components on
 * or off: they are on only while play is allowed and the Dialogue menu is closed. While they are
 * on, it advances a linked-list sequence it shares with houseEvents1 through run. OnGUI draws the
 * Dialogue and an optional HUD. Public methods cut power, remove the inner lights, step the
 * sequence after a delay, or enable the attached audio source. Start must run before Update,
 * because it caches the player and the list.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class houseController : MonoBehaviour
{
	public Texture2D crosshair;
	public GUISkin mainSkin;
	public Texture tex;
	public Texture bImage;
	public Texture2D PointBar;
	public Vector2 PointPos;
	public GUIStyle PointFont;

	public houseController()
	{
		comPoints = "0";
		money = "0";
		recycle = "0";
		bottles = "0";
		canPlay = true;
		startTimer = true;
		frontExit = new Vector3(1477.966f, 10.86211f, 963.8651f);
		backExit = new Vector3(1491.534f, 10.97808f, 963.7881f);
		wallPosition = new Vector3(1478.947f, 12.74244f, 965.1061f);
	}

	public virtual void Start()
	{
		Time.timeScale = 1;
		showHud = false;
		// Every saved PlayerPrefs key is cleared each time the scene starts, so no preference
		// carries over between runs.
		PlayerPrefs.DeleteAll();
		mainPlayer = GameObject.Find("MainPlayer");
		powerDownSound = (AudioClip) Resources.Load("PowerDownHit");
		lights = new[]
		{GameObject.Find("pl1"), GameObject.Find("pl2"), GameObject.Find("pl3"), GameObject.Find("pl4")};
		step = 0;
		crossStyle = 1;
		PointPos.x = 20;
		PointPos.y = 20;
		// The list is taken from houseEvents1 rather than created here; Update calls run on it and
		// WaitNext calls next on it.
		ll = houseEvents1.ll;
	}

	public virtual void Update()
	{
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			Application.Quit();
		}

		menuOpened = Dialogue.isShowing;
		if (canPlay)
		{
			if (!menuOpened)
			{
				unlock();
				// startTimer begins true, so on the first unlocked frame timer is set once to ten
				// seconds ahead; for example, Time.time 5.0 gives 15.0.
				if (startTimer)
				{
					timer = Time.time + 10;
					startTimer = false;
				}

				ll.run();
			}
			else
			{
				@lock();
			}
		}
		else
		{
			@lock();
		}
	}

	public virtual void @lock()
	{
		// Components are found by type-name string and toggled through the Boo runtime, matching
		// the cast-free style used elsewhere here.
		RuntimeServices.SetProperty(mainPlayer.GetComponent("MouseLook"), "enabled", false);
		RuntimeServices.SetProperty(mainPlayer.GetComponent("FPSWalker"), "enabled", false);
		RuntimeServices.SetProperty(GameObject.Find("Main Camera").GetComponent("MouseLook"), "enabled", false);
	}

	public virtual void unlock()
	{
		RuntimeServices.SetProperty(mainPlayer.GetComponent("MouseLook"), "enabled", true);
		RuntimeServices.SetProperty(mainPlayer.GetComponent("FPSWalker"), "enabled", true);
		RuntimeServices.SetProperty(GameObject.Find("Main Camera").GetComponent("MouseLook"), "enabled", true);
	}

	public string comPoints;
	public string money;
	public string recycle;
	public string bottles;
	public AudioClip powerDownSound;
	public int step;
	private bool canPlay;
	public bool menuOpened;
	private bool startTimer;
	private float timer;
	private GameObject[] lights;
	private GameObject mainPlayer;
	private bool lookedLeft;
	private bool lookedRight;
	public bool showCrosshair;
	private Vector3 frontExit;
	private Vector3 backExit;
	private Vector3 wallPosition;
	private LinkedList ll;
	public int crossStyle;
	public bool showHud;

	public virtual void killElectricity()
	{
		// Only the four lights cached in Start are switched off; the Movie object is destroyed,
		// not deactivated.
		foreach (GameObject ua in lights)
		{
			ua.SetActiveRecursively(false);
		}

		Destroy(GameObject.Find("Movie"));
		audio.PlayOneShot(powerDownSound);
	}

	public virtual void killInnerLights()
	{
		Destroy(GameObject.Find("Inner_Spot1"));
		Destroy(GameObject.Find("Inner_Spot2"));
		Destroy(GameObject.Find("Inner_Spot3"));
	}

	public virtual void OnGUI()
	{
		GUI.skin = mainSkin;
		// The Dialogue GUI is drawn while any one of its three flags is set, not only while the
		// menu is open.
		if (Dialogue.isShowing || Dialogue.showing != 0 || Dialogue.showObjective)
		{
			Dialogue.OnGUI();
		}

		if (showHud)
		{
			GUIFunctions.drawHUD();
		}
	}

	public virtual IEnumerator WaitNext()
	{
		// This is a coroutine and must be started with StartCoroutine for the two-second wait to
		// happen before next.
		yield return new WaitForSeconds(2);
		ll.next();
	}

	public virtual void playNoise()
	{
		RuntimeServices.SetProperty(GetComponent(typeof (AudioSource)), "enabled", true);
	}

	public virtual void Main()
	{
	}
}
