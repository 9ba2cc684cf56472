/*
 * Drives the car and runs the stage. Each frame it freezes the car body while a dialogue shows,
 * runs the event chain built by jEvents6, and handles shortcut keys, the level-complete handoff
 * and the out-of-bounds message. Physics steps turn, drive, brake and speed-cap the parent's
 * rigidbody. Checkpoint triggers move spawnPoint and call nextStep, and wrong-area triggers call
 * respawn, which returns the car to the last checkpoint reached.
 */
using UnityEngine;

[System.Serializable]
public class jagController6 : MonoBehaviour {
	
		public WheelCollider wFL;
		public WheelCollider wFR;
		public WheelCollider wBL;
		public WheelCollider wBR;
	
		// car speed properties
		private float currentSpeed = 0;
		private float maxSpeed = 30;
		private float maxTurn = 20;
		private bool turning = false;
		float currentTurn = 0;
		private int accel = 150000;
		private int truemaxspeed = 400;
		private int maxspeed = 20;
		bool checkOK = false;
		public bool ans;
		
		// instantiation objects
		private Vector3 beginningSpawn;
		private WheelHit wHit;
		private GameObject vanGO;
		
		// toggle and state booleans
		public bool canPlay = true;
		public bool menuOpened = false;
		public GUISkin mainSkin;
	
		// hud textures and vectors
		public Texture tex;
		public Texture buttonTexture;
		public Texture2D PointBar;
		public Vector2 PointPos;
		public GUIStyle PointFont;
		public string comPoints = "0";
		public string money = "0";
		public string recycle = "0";
		public string bottles = "0";
	  
	  
	public void Start () {
    	// Setting the CoM to the lowest point of the object
    	vanGO = GameObject.Find("car");
    	// Two read-modify-write passes: y becomes -1, then z becomes 1.7, leaving the local center
    	// at (original x, -1, 1.7).
    	Vector3 center = vanGO.rigidbody.centerOfMass;
    	float centerCoM = -1;
    	center.y = centerCoM;
    	vanGO.rigidbody.centerOfMass = center;
    	float centerCoM2 = 1.7f;
    	Vector3 center2 = vanGO.rigidbody.centerOfMass;
    	center2.z = centerCoM2;
    	vanGO.rigidbody.centerOfMass = center2;
    	
    	beginningSpawn = vanGO.transform.position;
    	
    	Dialogue.init();
    	
    	currentCheckPoint = "c10";
    	// jEvents6.Start must have run first, or this copy stays null.
    	ll = jEvents6.ll;
    	
    	PointPos.x = 20;
    	PointPos.y = 20;
	}
		
	public void Update() {
		if(Input.GetKeyUp(KeyCode.P)) {
			respawn();
		}
		
		if(Input.GetKeyUp(KeyCode.Escape)) {
			Application.Quit();
		}
		
		if(Input.GetKeyUp(KeyCode.F1)) {
			Screen.lockCursor = false;
			goLoad();
		}
		
		// While a dialogue shows the body is made kinematic, ignoring forces; unlock also resets
		// timeScale to 1 every frame none shows.
		menuOpened = Dialogue.isShowing;
		
		if(canPlay) {		
			if(menuOpened == false) {
				unlock();
			} else {
				@lock();
			}
	    }
		
		if(checkOK && Dialogue.okPressed) {
			Dialogue.okPressed = false;
		}
		
		ll.run();
		
		//---STAGE STUFF---//
		if(nextStage) {
			if(!Dialogue.okPressed) {
				Dialogue.showFeedback("Level Complete", 10, 5);
			} else {
				// Runs once: nextStage is cleared here, so the award and scene load are not
				// repeated.
				utils.addComPoints(10);
				utils.addMoney(5);
				
				Dialogue.okPressed = false;
				nextStage = false;
				StartCoroutine(GetComponent<CamFader>().fadeLoad("repower_LIdrogen_tut"));
			}
		}
		
		if(respawnMessage) {
			if(!Dialogue.okPressed) {
				Screen.lockCursor = false;
				Dialogue.showMessage(new string[] {"Stay in bounds!", "Don't worry, you'll get to freely drive soon"}, "tutorial");
			} else {
				Screen.lockCursor = true;
				respawnMessage = false;
				Dialogue.okPressed = false;
			}
		}
	}
	
	public void FixedUpdate () {
		if(canPlay && (!menuOpened) && (!vanGO.rigidbody.isKinematic)) {
			turning = false;
			
			
			
			if(Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.LeftArrow)) {
				// Steering needs speed above 1 and turns the parent's yaw a fixed 1 degree per
				// physics step.
				if(transform.parent.gameObject.rigidbody.velocity.sqrMagnitude > 1) {
					Vector3 angles = transform.parent.gameObject.transform.eulerAngles;
					angles.y = transform.parent.gameObject.transform.eulerAngles.y-1;
					transform.parent.gameObject.transform.eulerAngles = angles;
				}
			} else if(Input.GetKey(KeyCode.D) || Input.GetKey(KeyCode.RightArrow)) {
				if(transform.parent.gameObject.rigidbody.velocity.sqrMagnitude > 1) {
					Vector3 angles = transform.parent.gameObject.transform.eulerAngles;
					angles.y = transform.parent.gameObject.transform.eulerAngles.y+1;
					transform.parent.gameObject.transform.eulerAngles = angles;
				}
			}
			
			
			
			var accel2 = accel;
			
			if(Input.GetAxis("Vertical") > 0) {
				// In FixedUpdate Time.deltaTime is the fixed step, so at the default 0.02 s this
				// is 150000 × 0.02 = 3000 N per step.
				transform.parent.gameObject.rigidbody.AddForce(transform.forward*Time.deltaTime*accel2);
			} else if(Input.GetAxis("Vertical") < 0) {
				transform.parent.gameObject.rigidbody.AddForce(-transform.forward*Time.deltaTime*accel2);
			} else {
			
				//Overriding
				var overRide = 2;
			 	// With no throttle, force against the direction of travel slows the car; below
			 	// speed 2 velocity is zeroed so it stops rather than being pushed back and forth.
			 	if(Vector3.Dot(transform.parent.gameObject.transform.forward, transform.parent.gameObject.rigidbody.velocity) > 0) {
			 		transform.parent.gameObject.rigidbody.AddForce(-transform.forward*Time.deltaTime*accel2);
			 	} else if(Vector3.Dot(transform.parent.gameObject.transform.forward, transform.parent.gameObject.rigidbody.velocity) < 0) {
			 		transform.parent.gameObject.rigidbody.AddForce(transform.forward*Time.deltaTime*accel2);
			 	}
			 	if(Mathf.Abs(transform.parent.gameObject.rigidbody.velocity.magnitude) < overRide) {
			 		transform.parent.gameObject.rigidbody.velocity = Vector3.zero;
			 	}
			}
			
			var maxSpeedV = transform.parent.gameObject.rigidbody.velocity;
			// Squared magnitude 400 is speed 20: a velocity of (0,0,25) gives 625 >= 400 and
			// becomes (0,0,20), direction kept.
			if(maxSpeedV.sqrMagnitude >= truemaxspeed) {
				transform.parent.gameObject.rigidbody.velocity = maxSpeedV.normalized * maxspeed;
			}
		}
	}
	
	public void killTruck() {
		if(!vanGO.rigidbody.isKinematic) {
			vanGO.rigidbody.velocity = Vector3.zero;
		}
	}
	
	public void unlock() {
		Time.timeScale = 1;	
		vanGO.rigidbody.isKinematic = false;
	}
	
	public void @lock() {
		vanGO.rigidbody.isKinematic = true;
	}
	
	public void respawn() {
		GameObject.Find("car").transform.position = GameObject.Find("spawnPoint").transform.position;
		GameObject.Find("car").transform.rotation = GameObject.Find("spawnPoint").transform.rotation;
		
		// jagPoints6 moves spawnPoint on each checkpoint reached, so this returns to the last one;
		// respawnMessage then shows the stay-in-bounds message until OK.
		GameObject.Find("car").rigidbody.velocity = Vector3.zero;
		respawnMessage = true;
	}
	
	public void OnGUI() {
		GUI.skin = mainSkin;
		
		// Dialogue GUI is drawn while a dialogue shows or showing is nonzero; the HUD is always
		// drawn.
		if(Dialogue.isShowing || Dialogue.showing != 0) {	
			Dialogue.OnGUI();
		}
		
		GUIFunctions.drawHUD();
	}
	
	public void nextStep() {
		// Find gives null for a missing name, so a checkpoint already destroyed by an event step
		// is skipped before advancing.
		if(GameObject.Find(currentCheckPoint)) {
			GameObject.Find(currentCheckPoint).renderer.enabled = false;
		}
		ll.next();
	}
	
	public string currentCheckPoint = "c10";
	
	private LinkedList ll;
	
	bool nextStage = false;
	
	public void goLoad() {
		// Reached from the last event step or F1; Update then shows the level-complete feedback.
		Dialogue.init();
		nextStage = true;
	}
	
	bool respawnMessage = false;
}
