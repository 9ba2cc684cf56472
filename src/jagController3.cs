/*
 * Moves a car by applying physics forces to the parent of this component's object, while Start,
 * respawn and killTruck work on the object named jag. Update pauses time while Dialogue is showing
 * and runs the checkpoint list taken from jEvents3 every frame. jagPoints3 invokes nextStep when
 * the car enters the current checkpoint; nextStep hides that checkpoint and calls next on the
 * list. OnGUI draws the dialogue and a points bar.
 */
using UnityEngine;

[System.Serializable]
public class jagController3 : MonoBehaviour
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
	/// <summary>
	/// Force scale for FixedUpdate, where it is multiplied by Time.deltaTime, which there gives the
	/// fixed step; with a 0.02 s step each push is 3000.
	/// </summary>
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
		vanGO = GameObject.Find("jag");
		// Vector3 is a struct, so each axis is changed on a copy and written back; after both
		// writes the center sits at y -1 and z 1.7, with x unchanged.
		Vector3 centerOfMass = vanGO.rigidbody.centerOfMass;
		centerOfMass.y = -1;
		vanGO.rigidbody.centerOfMass = centerOfMass;
		centerOfMass = vanGO.rigidbody.centerOfMass;
		centerOfMass.z = 1.7f;
		vanGO.rigidbody.centerOfMass = centerOfMass;
		beginningSpawn = vanGO.transform.position;
		currentCheckPoint = "c1";
		// Takes the list built by jEvents3.Start; if that Start has not run yet, ll is null and
		// the first Update throws.
		ll = jEvents3.ll;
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
				// Steering is ignored while the speed is 1 or less, so a stopped car cannot spin
				// in place.
				if (!(transform.parent.gameObject.rigidbody.velocity.sqrMagnitude <= 1))
				{
					// Turns 1 degree per physics step, left here and right below.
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
				transform.parent.gameObject.rigidbody.AddForce(transform.forward * Time.deltaTime * force);
			}
			else if (Input.GetAxis("Vertical") < 0)
			{
				transform.parent.gameObject.rigidbody.AddForce(-transform.forward * Time.deltaTime * force);
			}
			else
			{
				// With no vertical input, a force against the motion along the parent's forward
				// slows the car; once the speed drops below 2 the velocity is zeroed, so the car
				// does not creep.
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
			// Squared speed 400 is speed 20, the value maxspeed resets to; at speed 25 the squared
			// speed is 625, so the velocity keeps its direction and is scaled to length 20.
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

	/// <summary>
	/// Looks up the current checkpoint; the fallback is the position saved in Start.
	/// </summary>
	public virtual void respawn()
	{
		GameObject checkPoint = GameObject.Find(currentCheckPoint);
		if (checkPoint == null)
		{
			vanGO.transform.position = beginningSpawn;
		}
		else
		{
			vanGO.transform.position = checkPoint.transform.position;
			int spawnHeight = 15;
			Vector3 position = vanGO.transform.position;
			position.y = spawnHeight;
			vanGO.transform.position = position;
		}
		vanGO.rigidbody.velocity = Vector3.zero;
		// Freezing rotation keeps the car from turning while it falls from height 15, and nothing
		// in this class lifts the constraint.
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
		// The shared style is set to 35 for the top row and 25 for the bottom row on every call,
		// so the top size has to be restored before drawing.
		PointFont.fontSize = 35;
		PointFont.fontStyle = FontStyle.Bold;
		PointFont.alignment = TextAnchor.UpperLeft;
		GUI.BeginGroup(new Rect(PointPos.x, PointPos.y, PointBar.width, PointBar.height));
		GUI.DrawTexture(new Rect(0, 0, PointBar.width, PointBar.height), PointBar);
		GUI.Label(new Rect(55, 15, 150, 50), utils.getComPoints().ToString(), PointFont);
		GUI.Label(new Rect(190, 15, PointBar.width - 10, 50), money, PointFont);
		PointFont.fontSize = 25;
		// Label rects inside a group are relative to that group; this inner group starts half the
		// bar's height plus 20 below the bar's top.
		GUI.BeginGroup(new Rect(0, PointBar.height / 2 + 20, PointBar.width, PointBar.height / 2));
		GUI.Label(new Rect(50, 0, 120, PointBar.height / 2), recycle, PointFont);
		GUI.Label(new Rect(150, 0, 190, PointBar.height / 2), bottles, PointFont);
		GUI.EndGroup();
		GUI.EndGroup();
	}

	public virtual void nextStep()
	{
		// Find runs twice here; a missing checkpoint is skipped, but next is still called on the
		// list.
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
