using UnityEngine;
[System.Serializable]
public class vanController : MonoBehaviour {
	
	public  WheelCollider wFL;
	public  WheelCollider wFR;
	public  WheelCollider wBL;
	public  WheelCollider wBR;
	public  GUISkin mainSkin;
	public  Texture tex;
	public  Texture buttonTexture;
	public  Texture2D PointBar;
	public  Vector2 PointPos = new Vector2();
	public  GUIStyle PointFont;
	public  string comPoints = "0";
	public  string money = "0";
	public  string recycle = "0";
	public  string bottles = "0";
	private float currentSpeed;
	private float maxSpeed = 30;
	private float maxTurn = 20;
	private bool turning;
	private float currentTurn;
	private int accel = 100000;
	private int truemaxspeed = 256;
	private int maxspeed = 16;
	private bool checkOK;
	public  bool ans;
	private Vector3 beginningSpawn;
	private WheelHit wHit;
	private GameObject vanGO;
	
	//flow conttrol bool variables
	public  bool canPlay = true;
	public  bool menuOpened;
	
	//variables for tracking checkPoints
	public  string currentCheckPoint = "c0";
	
	//driving linkedlist
	private LinkedList ll;
	
	//loading
	private bool nextStage;
	private bool respawnMessage;
	
	//hud control
	public bool showHud;
	
	
	public void Start(){
		showHud = true;
		//find the van, set its centre of mass and remember the inital spawn point
		vanGO = GameObject.Find("van");
		// Lowers the centre of mass and shifts it forward so the van resists rolling; y is set and
		// written back before z is read again.
		Vector3 centre = vanGO.rigidbody.centerOfMass;
		centre.y = -1f;
		vanGO.rigidbody.centerOfMass = centre;
		centre = vanGO.rigidbody.centerOfMass;
		centre.z = 1.7f;
		vanGO.rigidbody.centerOfMass = centre;
		beginningSpawn = vanGO.transform.position;
		Screen.lockCursor = false;
		Screen.showCursor = true;
		// Shares the event list built by vanEvents1; Update calls run on it every frame, so it
		// must exist before the first Update.
		ll = vanEvents1.ll;
		
		PointPos.x = 20;
		PointPos.y = 20;
		
		
	}

	public void Update(){
		if(Input.GetKeyUp(KeyCode.P)){respawn ();}//gets keypress P, calls the respawn function
		if(Input.GetKeyUp(KeyCode.Escape)){Application.Quit();}//gets keypress  escape, exits the game
		// F5 skips straight to the level-complete dialogue.
		if(Input.GetKeyUp(KeyCode.F5)){Screen.lockCursor = false; goLoad();}//gets keypress F5, finishes the level
		//to lock/unlock  driving controls (invisible)...
		
		menuOpened = Dialogue.isShowing;
		// Freezes the van while a dialogue is open. When canPlay is false neither branch runs, so
		// the van keeps whatever lock state it last had.
		if(canPlay == true){
			if(menuOpened == false){
				unlock ();
			}else{
				@lock();
			}
		}
		
		if(checkOK == true){
			if(Dialogue.okPressed == true){
				Dialogue.okPressed = false;
			}
		}
		
		// Runs the current event each frame; checkpoints call nextStep to move the list forward.
		ll.run();
		
		// Shows feedback until OK is pressed, then awards 20 points and 10 money once, clears the
		// flag so the award is not repeated, and fades to the next level.
		if(nextStage == true){
			if(Dialogue.okPressed == false){
				Dialogue.showFeedback("Level Complete", 20, 10);
			}else{
				Dialogue.okPressed = false;
				utils.addComPoints(20);
				utils.addMoney(10);
				nextStage = false;
				//go to control route level
				StartCoroutine(GetComponent<CamFader>().fadeLoad("repower_vanDriving2"));
			}
		}
		
		// After a respawn, keeps the message up with the cursor free until OK, then locks the
		// cursor for driving again.
		if(respawnMessage == true){ //message to advise player respawned
			if(Dialogue.okPressed == false){
				Screen.lockCursor = false;
				Dialogue.showMessage(new UnityScript.Lang.Array(new string[]{"Hey man. I think we gotta go back that way... Or was it this way? Maybe it was over there."}),"hippy");
			}else{
				respawnMessage = false;
				Dialogue.okPressed = false;
				Screen.lockCursor = true;
			}
		}
	}
//attchs directly to GO forces so no 'car drift'
	public void FixedUpdate(){
		if(canPlay == true && menuOpened == false){
			if(vanGO.rigidbody.isKinematic == false){
				turning = false;
				
				//turning
				bool turnedLeft = false;
				// Turning is 1 degree per physics step on the parent's yaw, and only above speed 1
				// (sqrMagnitude over 1), so a stopped van cannot spin on the spot. Left wins when
				// both keys are held.
				if ((Input.GetKey("a") || Input.GetKey(KeyCode.LeftArrow)) ) { if(!(transform.parent.gameObject.rigidbody.velocity.sqrMagnitude <= 1)){ Vector3 leftAngles = transform.parent.gameObject.transform.eulerAngles; leftAngles.y -= 1; transform.parent.gameObject.transform.eulerAngles = leftAngles; turnedLeft = true;} }
				if (!turnedLeft && (Input.GetKey("d") || Input.GetKey(KeyCode.RightArrow)) ) { if(!(transform.parent.gameObject.rigidbody.velocity.sqrMagnitude <= 1)){ Vector3 rightAngles = transform.parent.gameObject.transform.eulerAngles; rightAngles.y += 1; transform.parent.gameObject.transform.eulerAngles = rightAngles;} }
				
				//go nope go nope'ish?
				var ac = accel;
				// The force is scaled by deltaTime, so with accel 100000 it is about 2000 per step
				// at the default 0.02 s step.
				if (Input.GetAxis("Vertical") > 0){ transform.parent.gameObject.rigidbody.AddForce(transform.forward * Time.deltaTime * ac);}
				else if (Input.GetAxis("Vertical") < 0){transform.parent.gameObject.rigidbody.AddForce(-transform.forward * Time.deltaTime * ac);}
				else{
				// With no throttle, a force against the current direction of travel brakes the
				// van, and below speed 2 it is stopped outright so braking never pushes it
				// backwards.
				var fixer = 2;
					//to stop issues with directional flipping when brake set off, makes the cab resist flipping around on itself
					if(Vector3.Dot(transform.parent.gameObject.transform.forward, transform.parent.gameObject.rigidbody.velocity) > 0){transform.parent.gameObject.rigidbody.AddForce(-transform.forward * Time.deltaTime * ac);}
					else if(Vector3.Dot(transform.parent.gameObject.transform.forward, transform.parent.gameObject.rigidbody.velocity) < 0){transform.parent.gameObject.rigidbody.AddForce(transform.forward * Time.deltaTime * ac);}
					//slow down applied at all times, and stops the vehicle overspeeding with the fixer in place
					if(Mathf.Abs(transform.parent.gameObject.rigidbody.velocity.magnitude) < fixer){transform.parent.gameObject.rigidbody.velocity = Vector3.zero;}
				}
				//sets the phys speed cap
				var v = transform.parent.gameObject.rigidbody.velocity;
				// Compares squared speed with 256, that is speed 16, and clamps to 16 while
				// keeping direction.
				if (v.sqrMagnitude >= truemaxspeed) {transform.parent.gameObject.rigidbody.velocity = (v.normalized * maxspeed);}
			}
		}
	}
	

	
// stops the van if it is not locked
	public  void killTruck(){
		// Setting velocity on a kinematic body has no effect, so the stop only applies while
		// unlocked.
		if(vanGO.rigidbody.isKinematic == false){
			vanGO.rigidbody.velocity = Vector3.zero;
		}
	}

	public  void unlock(){
		Time.timeScale = 1;
		vanGO.rigidbody.isKinematic = false;

	}

	public  void @lock(){
		//movement
		vanGO.rigidbody.isKinematic = true;

	}


//SECTION OF RESPAWN/OOB CODE
	public  void respawn(){//called on keypress P
		// Teleports to the spawn point that checkpoints update, and clears velocity so the van
		// does not keep old momentum.
		vanGO.transform.position = GameObject.Find("spawnPoint").transform.position;
		vanGO.transform.rotation = GameObject.Find("spawnPoint").transform.rotation;
		vanGO.rigidbody.velocity = Vector3.zero;
		respawnMessage = true;
	}
	

	
	
//GUI code section
	public  void OnGUI(){
		GUI.skin = mainSkin;
		// Dialogue drawing is routed through here because Dialogue's OnGUI is called by hand.
		if(Dialogue.isShowing == true || Dialogue.showing != 0 || Dialogue.showObjective == true){
			Dialogue.OnGUI();
		}
		if(showHud == true){GUIFunctions.drawHUD();}//redirects to script held draw code
	}
	

//hides the current checkpoint and moves on to the next event
	public  void nextStep(){
		// The lookup is guarded because the current checkpoint name may have no object in the
		// scene.
		if(GameObject.Find(currentCheckPoint)){GameObject.Find(currentCheckPoint).renderer.enabled = false;}
		ll.next();
	}
	
	public  void goLoad(){
		// Resets dialogue state before the completion message so an old OK press does not skip it.
		Dialogue.init();
		nextStage = true;
	}
}
