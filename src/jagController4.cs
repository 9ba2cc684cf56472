/*
 * Moves a car by applying physics forces to the parent of this component's object, while Start,
 * respawn and killTruck use the object named car. Start takes the list built by jEvents4, whose
 * entries write currentCheckPoint on the jagController4 of carBody. Update runs that list every
 * frame and stops time while Dialogue is showing. jagPoints4 invokes nextStep when the car reaches
 * the current checkpoint, which hides it and calls next on the list. OnGUI draws the dialogue and
 * hands the HUD to GUIFunctions.
 */
using UnityEngine;

[System.Serializable]
public class jagController4 : MonoBehaviour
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
	public string comPoints = "0";
	public string money = "0";
	public string recycle = "0";
	public string bottles = "0";
	private float currentSpeed = 0;
	private float maxSpeed = 30;
	private float maxTurn = 20;
	private bool turning = false;
	private float currentTurn = 0;
	private int accel = 150000;
	private int truemaxspeed = 400;
	private int maxspeed = 20;
	private bool checkOK = false;
	public bool ans;
	Vector3 beginningSpawn;
	WheelHit wHit;
	GameObject vanGO;
	public bool canPlay = true;
	public bool menuOpened;
	public string currentCheckPoint = "c1";
	LinkedList ll;

	public virtual void Start()
	{
		vanGO = GameObject.Find("car");
		Vector3 centerOfMass = vanGO.rigidbody.centerOfMass;
		centerOfMass.y = -1;
		vanGO.rigidbody.centerOfMass = centerOfMass;
		centerOfMass = vanGO.rigidbody.centerOfMass;
		centerOfMass.z = 1.7f;
		vanGO.rigidbody.centerOfMass = centerOfMass;
		beginningSpawn = vanGO.transform.position;
		currentCheckPoint = "c1";
		// jEvents4.Start must have run first, or ll stays null and the first Update throws on run.
		ll = jEvents4.ll;
		PointPos.x = 20;
		PointPos.y = 20;
	}

	public virtual void Update()
	{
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
		// checkOK turns true in respawn; from then on a pressed Dialogue OK is cleared here on
		// every frame.
		if (checkOK && Dialogue.okPressed)
		{
			Dialogue.okPressed = false;
		}
		ll.run();
	}

	public virtual void FixedUpdate()
	{
		if (canPlay && !menuOpened)
		{
			turning = false;
			if (Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.LeftArrow))
			{
				// Turning needs a speed above 1 and changes the yaw by one degree per physics
				// step.
				if (!(transform.parent.gameObject.rigidbody.velocity.sqrMagnitude <= 1))
				{
					Vector3 angles = transform.parent.gameObject.transform.eulerAngles;
					angles.y = transform.parent.gameObject.transform.eulerAngles.y - 1;
					transform.parent.gameObject.transform.eulerAngles = angles;
				}
			}
			else if (Input.GetKey(KeyCode.D) || Input.GetKey(KeyCode.RightArrow))
			{
				if (!(transform.parent.gameObject.rigidbody.velocity.sqrMagnitude <= 1))
				{
					Vector3 angles = transform.parent.gameObject.transform.eulerAngles;
					angles.y = transform.parent.gameObject.transform.eulerAngles.y + 1;
					transform.parent.gameObject.transform.eulerAngles = angles;
				}
			}
			int force = accel;
			if (Input.GetAxis("Vertical") > 0)
			{
				// The drive force is accel times the fixed step, so a 0.02 s step gives 3000 along
				// this object's forward, applied to the parent's rigidbody.
				transform.parent.gameObject.rigidbody.AddForce(transform.forward * Time.deltaTime * force);
			}
			else if (Input.GetAxis("Vertical") < 0)
			{
				transform.parent.gameObject.rigidbody.AddForce(-transform.forward * Time.deltaTime * force);
			}
			else
			{
				// Without input, the car is braked against its motion along the parent's forward
				// and stopped outright once its speed is under 2.
				int stopSpeed = 2;
				if (Vector3.Dot(transform.parent.gameObject.transform.forward, transform.parent.gameObject.rigidbody.velocity) > 0)
				{
					transform.parent.gameObject.rigidbody.AddForce(-transform.forward * Time.deltaTime * force);
				}
				else if (Vector3.Dot(transform.parent.gameObject.transform.forward, transform.parent.gameObject.rigidbody.velocity) < 0)
				{
					transform.parent.gameObject.rigidbody.AddForce(transform.forward * Time.deltaTime * force);
				}
				if (Mathf.Abs(transform.parent.gameObject.rigidbody.velocity.magnitude) < stopSpeed)
				{
					transform.parent.gameObject.rigidbody.velocity = Vector3.zero;
				}
			}
			Vector3 velocity = transform.parent.gameObject.rigidbody.velocity;
			// Squared speed 400 equals speed 20; for example, speed 22 gives 484, so the velocity
			// is rescaled to length 20.
			if (!(velocity.sqrMagnitude < truemaxspeed))
			{
				transform.parent.gameObject.rigidbody.velocity = velocity.normalized * maxspeed;
			}
		}
	}

	public virtual void killTruck()
	{
		vanGO.rigidbody.velocity = Vector3.zero;
	}

	public virtual void unlock()
	{
		Time.timeScale = 1;
	}

	public virtual void @lock()
	{
		Time.timeScale = 0;
	}

	public virtual void respawn()
	{
		// Respawn uses the current checkpoint, or the start position if it is missing, then lifts
		// the vehicle to height 15.
		GameObject checkPoint = GameObject.Find(currentCheckPoint);
		if (checkPoint == null)
		{
			vanGO.transform.position = beginningSpawn;
		}
		else
		{
			vanGO.transform.position = checkPoint.transform.position;
			// The height is set to 15 outright, not added to the checkpoint's own height.
			int spawnHeight = 15;
			Vector3 position = vanGO.transform.position;
			position.y = spawnHeight;
			vanGO.transform.position = position;
		}
		vanGO.rigidbody.velocity = Vector3.zero;
		vanGO.rigidbody.constraints = RigidbodyConstraints.FreezeRotation;
		checkOK = true;
	}

	public virtual void OnGUI()
	{
		GUI.skin = mainSkin;
		if (Dialogue.isShowing || Dialogue.showing != 0)
		{
			Dialogue.OnGUI();
		}
		GUIFunctions.drawHUD();
	}

	public virtual void nextStep()
	{
		if (GameObject.Find(currentCheckPoint))
		{
			GameObject.Find(currentCheckPoint).renderer.enabled = false;
		}
		ll.next();
	}

	public virtual void Main()
	{
	}
}
