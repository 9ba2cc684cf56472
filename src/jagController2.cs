/*
 * Drives the player vehicle and the level's flow. Start copies the step list built by jEvents2 and
 * tunes the car's rigidbody; Update handles keys, locks the car while a dialogue is open, runs the
 * current step each frame and shows the respawn and level-complete messages; FixedUpdate applies
 * steering, thrust, braking and a speed cap. jagPoints2 calls nextStep and wrongPoints4 calls
 * respawn, while the steps call killTruck and goLoad, so the list state here is shared with those
 * scripts.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
[Serializable]
public class jagController2 : MonoBehaviour
{
	public  WheelCollider wFL;
	public  WheelCollider wFR;
	public  WheelCollider wBL;
	public  WheelCollider wBR;
	public  GUISkin mainSkin;
	public  Texture tex;
	public  Texture buttonTexture;
	public  Texture2D PointBar;
	public  Vector2 PointPos;
	public  GUIStyle PointFont;
	public  String comPoints = "0";
	public  String money = "0";
	public  String recycle = "0";
	public  String bottles = "0";
	private  float currentSpeed;
	private  float maxSpeed = 30;
	private  float maxTurn = 20;
	private  Boolean turning;
	private  float currentTurn;
	/// <summary>
	/// Thrust per second; it is multiplied by Time.deltaTime before being applied.
	/// </summary>
	private  int accel = 150000;
	/// <summary>
	/// Compared against the squared speed, so the cap starts at a speed of 20.
	/// </summary>
	private  int truemaxspeed = 400;
	private  int maxspeed = 20;
	private  Boolean checkOK;
	public  Boolean ans;
	private  Vector3 beginningSpawn;
	private  WheelHit wHit;
	private  GameObject vanGO;
	public  Boolean canPlay = true;
	public  Boolean menuOpened;
	/// <summary>
	/// Read by jagPoints2 to choose which marker is visible and accepts the car.
	/// </summary>
	public  String currentCheckPoint = "c1";
	private  LinkedList ll;
	private  Boolean nextStage;
	private  Boolean respawnMessage;
	public virtual void Start ()
	{
		vanGO = GameObject.Find("jag");
		// Vector3 is a struct, so each axis is read, changed and written back. The centre of mass
		// ends at y -1, z 1.7.
		Vector3 centerOfMass = vanGO.rigidbody.centerOfMass;
		centerOfMass.y = -1;
		vanGO.rigidbody.centerOfMass = centerOfMass;
		centerOfMass = vanGO.rigidbody.centerOfMass;
		centerOfMass.z = 1.7f;
		vanGO.rigidbody.centerOfMass = centerOfMass;
		beginningSpawn = vanGO.transform.position;
		Screen.lockCursor = false;
		Screen.showCursor = true;
		currentCheckPoint = "c1";
		// Shares jEvents2's list object, so next calls from either script advance the same
		// sequence.
		ll = jEvents2.ll;
		PointPos.x = 20;
		PointPos.y = 20;
	}
	public virtual void Update ()
	{
		if (Input.GetKeyUp(KeyCode.P))
		{
			respawn();
		}
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			Application.Quit();
		}
		if (Input.GetKeyUp(KeyCode.F5))
		{
			Screen.lockCursor = false;
			goLoad();
		}
		// While any dialogue is shown the car is made kinematic, and otherwise physics and
		// timeScale are restored on every frame.
		menuOpened = Dialogue.isShowing;
		if (canPlay)
		{
			if (!menuOpened)
			{
				unlock();
			}
			else
			{
				@lock();
			}
		}
		if (checkOK && Dialogue.okPressed)
		{
			Dialogue.okPressed = false;
		}
		// Runs the current step once per frame; steps that wait on Dialogue flags depend on being
		// re-run.
		ll.run();
		// Set by goLoad: the feedback stays up until OK, then the rewards are added and the next
		// scene fades in once.
		if (nextStage)
		{
			if (!Dialogue.okPressed)
			{
				Dialogue.showFeedback("Level Complete", 10, 5);
			}
			else
			{
				utils.addComPoints(10);
				utils.addMoney(5);
				Dialogue.okPressed = false;
				nextStage = false;
				UnityRuntimeServices.Invoke(GetComponent(typeof(CamFader)), "fadeLoad", new System.Object[]{"repower_LIdrogen_intro"}, typeof(MonoBehaviour));
			}
		}
		// Set by respawn; the scolding message repeats until OK is pressed.
		if (respawnMessage)
		{
			if (!Dialogue.okPressed)
			{
				Screen.lockCursor = false;
				Dialogue.showMessage(new UnityScript.Lang.Array(new System.Object[]{"What is this tomfoolery? There is work to be done! Back on course with you."}), "drV");
			}
			else
			{
				Screen.lockCursor = true;
				respawnMessage = false;
				Dialogue.okPressed = false;
			}
		}
	}
	public virtual void FixedUpdate ()
	{
		if (canPlay && !menuOpened && !(vanGO.rigidbody.isKinematic))
		{
			turning = false;
			if (Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.LeftArrow))
			{
				// Turning needs the speed above 1, so the car can't spin in place; each physics
				// step rotates the parent by 1 degree.
				if (!(transform.parent.gameObject.rigidbody.velocity.sqrMagnitude <= 1))
				{
					Vector3 angles = transform.parent.gameObject.transform.eulerAngles;
					angles.y = angles.y - 1;
					transform.parent.gameObject.transform.eulerAngles = angles;
				}
			}
			else
			{
				if (Input.GetKey(KeyCode.D) || Input.GetKey(KeyCode.RightArrow))
				{
					if (!(transform.parent.gameObject.rigidbody.velocity.sqrMagnitude <= 1))
					{
						Vector3 angles = transform.parent.gameObject.transform.eulerAngles;
						angles.y = angles.y + 1;
						transform.parent.gameObject.transform.eulerAngles = angles;
					}
				}
			}
			int force = accel;
			if (Input.GetAxis("Vertical") > 0)
			{
				transform.parent.gameObject.rigidbody.AddForce(transform.forward * Time.deltaTime * force);
			}
			else
			{
				if (Input.GetAxis("Vertical") < 0)
				{
					transform.parent.gameObject.rigidbody.AddForce(-transform.forward * Time.deltaTime * force);
				}
				else
				{
					// With no vertical input, a force against the direction of travel brakes the
					// car, and below speed 2 it is stopped outright so the braking cannot push it
					// back and forth.
					int stopSpeed = 2;
					if (Vector3.Dot(transform.parent.gameObject.transform.forward, transform.parent.gameObject.rigidbody.velocity) > 0)
					{
						transform.parent.gameObject.rigidbody.AddForce(-transform.forward * Time.deltaTime * force);
					}
					else
					{
						if (Vector3.Dot(transform.parent.gameObject.transform.forward, transform.parent.gameObject.rigidbody.velocity) < 0)
						{
							transform.parent.gameObject.rigidbody.AddForce(transform.forward * Time.deltaTime * force);
						}
					}
					if (!(Mathf.Abs(transform.parent.gameObject.rigidbody.velocity.magnitude) >= stopSpeed))
					{
						transform.parent.gameObject.rigidbody.velocity = Vector3.zero;
					}
				}
			}
			Vector3 velocity = transform.parent.gameObject.rigidbody.velocity;
			// For example, a speed of 25 gives a squared speed of 625, which is not under 400, so
			// the velocity is reset to length 20 in the same direction.
			if (!(velocity.sqrMagnitude < truemaxspeed))
			{
				transform.parent.gameObject.rigidbody.velocity = velocity.normalized * maxspeed;
			}
		}
	}
	public virtual void killTruck ()
	{
		// Skipped while the car is locked kinematic.
		if (!(vanGO.rigidbody.isKinematic))
		{
			vanGO.rigidbody.velocity = Vector3.zero;
		}
	}
	public virtual void unlock ()
	{
		Time.timeScale = 1;
		vanGO.rigidbody.isKinematic = false;
	}
	public virtual void @lock ()
	{
		vanGO.rigidbody.isKinematic = true;
	}
	public virtual void respawn ()
	{
		// spawnPoint is moved to the car's pose by jagPoints2 at each checkpoint reached, so this
		// returns the car to the last one.
		GameObject.Find("jag").transform.position = GameObject.Find("spawnPoint").transform.position;
		GameObject.Find("jag").transform.rotation = GameObject.Find("spawnPoint").transform.rotation;
		GameObject.Find("jag").rigidbody.velocity = Vector3.zero;
		respawnMessage = true;
	}
	public virtual void OnGUI ()
	{
		GUI.skin = mainSkin;
		Dialogue.OnGUI();
		GUIFunctions.drawHUD();
	}
	/// <summary>
	/// Called by jagPoints2 when the car enters the current marker.
	/// </summary>
	public virtual void nextStep ()
	{
		if (GameObject.Find(currentCheckPoint))
		{
			GameObject.Find(currentCheckPoint).renderer.enabled = false;
		}
		ll.next();
	}
	public virtual void goLoad ()
	{
		Dialogue.init();
		Screen.lockCursor = false;
		nextStage = true;
	}
	public virtual void Main ()
	{
	}
}
