/*
 * Drives the player's truck and the level's per-frame control flow. Start adjusts the rigidbody's
 * centre of mass and takes the shared step list from jEvents5. Update handles hotkeys, holds the
 * truck while a dialogue is open, runs the current step, then shows the level-complete and respawn
 * prompts. FixedUpdate applies steering and drive forces only while play is allowed, no dialogue
 * is open and the body is not kinematic. Other scripts reach it by name: jEvents5 sets
 * currentCheckPoint and calls killTruck and goLoad, jagPoints5 calls nextStep, and wrongPoints5
 * calls respawn.
 */
using System;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class jagController5 : MonoBehaviour
{
	public WheelCollider wFL;

	public WheelCollider wFR;

	public WheelCollider wBL;

	public WheelCollider wBR;

	public GUISkin mainSkin;

	public Texture tex;

	public Texture buttonTexture;

	public Texture2D PointBar;

	public Vector2 PointPos;

	public GUIStyle PointFont;

	public string comPoints;

	public string money;

	public string recycle;

	public string bottles;

	private float currentSpeed;

	private float maxSpeed;

	private float maxTurn;

	private bool turning;

	private float currentTurn;

	private int accel;

	private int truemaxspeed;

	private int maxspeed;

	private bool checkOK;

	public bool ans;

	private Vector3 beginningSpawn;

	private WheelHit wHit;

	private GameObject vanGO;

	public bool canPlay;

	public bool menuOpened;

	/// <summary>
	/// Name of the checkpoint GameObject the car must enter next. jagPoints5 compares its own name
	/// against this.
	/// </summary>
	public string currentCheckPoint;

	private LinkedList ll;

	private bool nextStage;

	private bool respawnMessage;

	public jagController5()
	{
		comPoints = "0";
		money = "0";
		recycle = "0";
		bottles = "0";
		maxSpeed = 30;
		maxTurn = 20;
		accel = 150000;
		truemaxspeed = 400;
		maxspeed = 20;
		canPlay = true;
		currentCheckPoint = "c1";
	}

	public virtual void Start()
	{
		vanGO = GameObject.Find("car");
		// Vector3 properties return copies, so each axis is changed on a local and written back: y
		// becomes -1 and z becomes 1.7.
		Vector3 centerOfMass = vanGO.rigidbody.centerOfMass;
		centerOfMass.y = -1;
		vanGO.rigidbody.centerOfMass = centerOfMass;
		centerOfMass = vanGO.rigidbody.centerOfMass;
		centerOfMass.z = 1.7f;
		vanGO.rigidbody.centerOfMass = centerOfMass;
		beginningSpawn = vanGO.transform.position;
		currentCheckPoint = "c1";
		// Only the reference is copied, so jEvents5.Start must already have built the list.
		ll = jEvents5.ll;
		PointPos.x = 20;
		PointPos.y = 20;
	}

	public virtual void Update()
	{
		if (Input.GetKeyUp(KeyCode.P))
		{
			respawn();
		}
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			UnityEngine.Application.Quit();
		}
		if (Input.GetKeyUp(KeyCode.F5))
		{
			Screen.lockCursor = false;
			goLoad();
		}
		// Making the body kinematic while a dialogue shows holds the truck in place. unlock also
		// resets timeScale to 1, which undoes a quiz step's freeze once its dialogue closes.
		menuOpened = Dialogue.isShowing;
		if (canPlay)
		{
			if (menuOpened)
			{
				@lock();
			}
			else
			{
				unlock();
			}
		}
		if (checkOK && Dialogue.okPressed)
		{
			Dialogue.okPressed = false;
		}
		ll.run();
		if (nextStage)
		{
			// The prompt is shown every frame until OK. Then it awards 5 com points and 1 money
			// and calls CamFader.fadeLoad with repower_fuelcell. Clearing nextStage stops the
			// award from repeating.
			if (Dialogue.okPressed)
			{
				utils.addComPoints(5);
				utils.addMoney(1);
				Dialogue.okPressed = false;
				nextStage = false;
				UnityRuntimeServices.Invoke(GetComponent(typeof(CamFader)), "fadeLoad", new object[] { "repower_fuelcell" }, typeof(MonoBehaviour));
			}
			else
			{
				Dialogue.showFeedback("Level Complete", 5, 1);
			}
		}
		if (respawnMessage)
		{
			if (Dialogue.okPressed)
			{
				Screen.lockCursor = true;
				respawnMessage = false;
				Dialogue.okPressed = false;
			}
			else
			{
				Screen.lockCursor = false;
				Dialogue.showMessage(new string[] { "Where are you heading?  The Power Plant is over there!" }, "drV");
			}
		}
	}

	public virtual void FixedUpdate()
	{
		if (canPlay && !menuOpened && !vanGO.rigidbody.isKinematic)
		{
			turning = false;
			if (Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.LeftArrow))
			{
				// Steering needs a squared speed above 1, and it turns the parent by 1 degree per
				// physics step.
				if (!(transform.parent.gameObject.rigidbody.velocity.sqrMagnitude <= 1))
				{
					Vector3 eulerAngles = transform.parent.gameObject.transform.eulerAngles;
					eulerAngles.y = transform.parent.gameObject.transform.eulerAngles.y - 1;
					transform.parent.gameObject.transform.eulerAngles = eulerAngles;
				}
			}
			else if (Input.GetKey(KeyCode.D) || Input.GetKey(KeyCode.RightArrow))
			{
				if (!(transform.parent.gameObject.rigidbody.velocity.sqrMagnitude <= 1))
				{
					Vector3 eulerAngles = transform.parent.gameObject.transform.eulerAngles;
					eulerAngles.y = transform.parent.gameObject.transform.eulerAngles.y + 1;
					transform.parent.gameObject.transform.eulerAngles = eulerAngles;
				}
			}
			// Inside FixedUpdate, deltaTime is the fixed step. At 0.02 s the force is 150000 ×
			// 0.02 = 3000 per step.
			int force = accel;
			if (Input.GetAxis("Vertical") > 0)
			{
				transform.parent.gameObject.rigidbody.AddForce(transform.forward * UnityEngine.Time.deltaTime * force);
			}
			else if (Input.GetAxis("Vertical") < 0)
			{
				transform.parent.gameObject.rigidbody.AddForce(-transform.forward * UnityEngine.Time.deltaTime * force);
			}
			else
			{
				// With no throttle, force opposes the direction of travel. Below speed 2 the body
				// is stopped outright, so the opposing force cannot push it back the other way.
				int stopSpeed = 2;
				if (Vector3.Dot(transform.parent.gameObject.transform.forward, transform.parent.gameObject.rigidbody.velocity) > 0)
				{
					transform.parent.gameObject.rigidbody.AddForce(-transform.forward * UnityEngine.Time.deltaTime * force);
				}
				else if (Vector3.Dot(transform.parent.gameObject.transform.forward, transform.parent.gameObject.rigidbody.velocity) < 0)
				{
					transform.parent.gameObject.rigidbody.AddForce(transform.forward * UnityEngine.Time.deltaTime * force);
				}
				if (Mathf.Abs(transform.parent.gameObject.rigidbody.velocity.magnitude) < stopSpeed)
				{
					transform.parent.gameObject.rigidbody.velocity = Vector3.zero;
				}
			}
			Vector3 velocity = transform.parent.gameObject.rigidbody.velocity;
			// truemaxspeed is a squared limit: 400 means a speed of 20. Any faster velocity is
			// rescaled to length maxspeed (20), keeping its direction.
			if (velocity.sqrMagnitude >= truemaxspeed)
			{
				transform.parent.gameObject.rigidbody.velocity = velocity.normalized * maxspeed;
			}
		}
	}

	public virtual void killTruck()
	{
		if (!vanGO.rigidbody.isKinematic)
		{
			vanGO.rigidbody.velocity = Vector3.zero;
		}
	}

	public virtual void unlock()
	{
		Time.timeScale = 1;
		vanGO.rigidbody.isKinematic = false;
	}

	public virtual void @lock()
	{
		vanGO.rigidbody.isKinematic = true;
	}

	public virtual void respawn()
	{
		// Moves the car to spawnPoint, which jagPoints5 moves at each checkpoint. It also raises
		// the prompt that Update shows until OK.
		GameObject.Find("car").transform.position = GameObject.Find("spawnPoint").transform.position;
		GameObject.Find("car").transform.rotation = GameObject.Find("spawnPoint").transform.rotation;
		GameObject.Find("car").rigidbody.velocity = Vector3.zero;
		respawnMessage = true;
	}

	public virtual void OnGUI()
	{
		GUI.skin = mainSkin;
		// The dialogue is drawn only while something is showing, but the HUD is drawn every frame.
		if (Dialogue.isShowing || (Dialogue.showing != 0 || Dialogue.showObjective))
		{
			Dialogue.OnGUI();
		}
		GUIFunctions.drawHUD();
	}

	public virtual void nextStep()
	{
		// Hides the reached marker before advancing. The following step names the next checkpoint,
		// which jagPoints5 then makes visible.
		if (GameObject.Find(currentCheckPoint))
		{
			GameObject.Find(currentCheckPoint).renderer.enabled = false;
		}
		ll.next();
	}

	/// <summary>
	/// Resets the dialogue and arms the level-complete prompt handled in Update. F5 also calls
	/// this.
	/// </summary>
	public virtual void goLoad()
	{
		Dialogue.init();
		nextStage = true;
	}

	public virtual void Main()
	{
	}
}
