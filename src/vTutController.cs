/*
 * Runs the driving tutorial as a numbered step machine and moves the van's rigidbody straight from
 * keyboard input. Update reads Dialogue state each frame, locks or unlocks the van, and raises
 * step when OK is pressed or, on stages 2, 4, 6 and 8, when nextStep is called. FixedUpdate
 * steers, pushes, brakes and caps the parent rigidbody only while play is allowed and no dialogue
 * is open. respawn saves the stage and diverts to stage 12, whose OK returns to it.
 */
using UnityEngine;
[System.Serializable]
public class vTutController : MonoBehaviour {
	public 	WheelCollider wFL;
	public	WheelCollider wFR;
	public	WheelCollider wBL;
	public	WheelCollider wBR;
	public 	GUISkin mainSkin;
	public	Texture tex;
	private float currentSpeed;
	private float maxSpeed = 30;
	private float maxTurn = 20;
	private bool turning;
	private float currentTurn;
	/// <summary>
	/// Scaled by the fixed time step before use; at a 0.02 s step each push is 2000 force units.
	/// </summary>
	private int accel = 100000;
	/// <summary>
	/// Compared with squared speed, so 256 means 16 units per second, the same value maxspeed
	/// clamps back to.
	/// </summary>
	private int truemaxspeed = 256;
	private int maxspeed = 16;
	private bool checkOK;
	private bool ans;
	private Vector3 beginningSpawn;
	private WheelHit wHit;
	private GameObject vanGO;
//core control variables
	public bool canPlay = true;
	public bool menuOpened = false;
	/// <summary>
	/// Stage read by the switch in Update; stages 2, 4, 6 and 8 do nothing until nextStep raises
	/// them, while most others advance once Dialogue.okPressed is set.
	/// </summary>
	public int step = 0;
//respawn
	private Vector3 camStart;
	/// <summary>
	/// Stage saved by respawn so that stage 12 can send the player back to it once its message is
	/// dismissed.
	/// </summary>
	private int lastStep;
//Textures and GUI
	//CheckPoint stuff
	public string currentCheckPoint = "c0";
	public Texture2D PointBar;				// Bar to display points
	public  Vector2 PointPos = new Vector2();
	public  GUIStyle PointFont;
	public  string comPoints = "0";
	public  string money = "0";
	public  string recycle = "0";
	public  string bottles = "0";
//Key images and sound FX
	public object rightKey;
	public object leftKey;
	public object downKey;
	public object upKey;
	public object ding;
	
	
	public void Start(){
		Time.timeScale = 1;
	//defineCamera
		camStart = GameObject.Find("carCam").transform.position;
	//sets the center of mass for the van
		vanGO = GameObject.Find("van");
		// centerOfMass returns a struct copy, so each axis is changed on a local and written back,
		// leaving local y at -1 and z at 1.7.
		Vector3 centre = vanGO.rigidbody.centerOfMass;
		centre.y = -1f;
		vanGO.rigidbody.centerOfMass = centre;
		centre = vanGO.rigidbody.centerOfMass;
		centre.z = 1.7f;
		vanGO.rigidbody.centerOfMass = centre;
		beginningSpawn = vanGO.transform.position;

//Unlocks mouse cursor...

		Screen.lockCursor = false;
		Screen.showCursor = true;
		Dialogue.init();
		step = 0;
		PointPos.x = 20;
		PointPos.y = 20;
	//defines texutes
		rightKey = Resources.Load("tut/Keyboard_arrows_right");
		leftKey = Resources.Load("tut/Keyboard_arrows_left");
		downKey = Resources.Load("tut/Keyboard_arrows_down");
		upKey = Resources.Load("Keyboard_arrows_up");
		ding = Resources.Load("ZapperHit");
	}
	public void Update(){
//Allows quitting
		if(Input.GetKeyUp(KeyCode.Escape)){Application.Quit();}
		if(Input.GetKeyUp(KeyCode.F5)){Screen.lockCursor = false;}
		if(Input.GetKeyUp(KeyCode.F1)){Screen.lockCursor = false;}
	//checks if visible, limits function
		menuOpened = Dialogue.isShowing;
		//to lock/unlock movement whilst menu active
		if(canPlay == true){
			if(menuOpened == false){
				unlock ();
			}else{
				@lock();
			}
		}else{
			@lock ();
		}
		
		//checks if the ok button is hit
		
		if(checkOK == true){
			if(Dialogue.okPressed == true){
				Dialogue.okPressed = false;
			}
		}
		
		
		//the condition of satisfying the step
		switch(step){
			//begin
			case 0:
				// The message is requested every frame until OK is pressed, and the OK flag is
				// then cleared so the next stage does not treat it as already pressed.
				if(Dialogue.okPressed == false){
					Dialogue.showMessage(new UnityScript.Lang.Array(new string[]{"Welcome to the driving tutorial. In this tutorial, you will learn how to drive vehicles presented through out the game."}),"tutorial");
				}else{
					Dialogue.okPressed = false;
					step += 1;
				}
				break;
				
			case 1:
				if(Dialogue.okPressed == false){
					Dialogue.showMessage(new UnityScript.Lang.Array(new string[]{"Please press the up arrow key to drive forward."}),"tutorial", (Texture)upKey);
				}else{
					Dialogue.setObjective("Drive forward to Checkpoint");
					Dialogue.okPressed = false;
					Screen.lockCursor = true;
					step += 1;
				}
				break;

			case 2:
			break;
				
			case 3:
			if(Dialogue.okPressed == false){
					Dialogue.showMessage(new UnityScript.Lang.Array(new string[]{"Press the down arrow key to reverse."}),"tutorial", (Texture)downKey);
				}else{
					Dialogue.setObjective("Reverse to Checkpoint");
					Screen.lockCursor = true;
					Dialogue.okPressed = false;
					step += 1;
				}
				break;
				
			case 4:
				break;
				
			case 5:
				if(Dialogue.okPressed == false){
					Dialogue.showMessage(new UnityScript.Lang.Array(new string[]{"Press the left arrow key to to turn to the left. Try turning at the intersection ahead."}),"tutorial", (Texture)leftKey);
				}else{
					Dialogue.setObjective("Turn left at intersection");
					Screen.lockCursor = true;
					Dialogue.okPressed = false;
					step += 1;
				}
				break;
				
			case 6:
				break;
				
			case 7:
				if(Dialogue.okPressed == false){
					Dialogue.showMessage(new UnityScript.Lang.Array(new string[]{"Good job!! \n Now press the right arrow key to to turn to the right. Drive forward again to the intersection and turn right this time."}),"tutorial", (Texture)rightKey);
				}else{
					Dialogue.setObjective("Drive to next Checkpoint");
					Screen.lockCursor = true;
					Dialogue.okPressed = false;
					step += 1;
				}
				break;
				
			case 8:
			
			break;
			
			case 9:
				if(Dialogue.okPressed == false){
					Screen.lockCursor = false;
					Dialogue.showMessage(new UnityScript.Lang.Array(new string[]{"You have completed the driving tutorial!",  "The controls you have learned here will be used for all vehicles in RE Power"}), "tutorial");
				}else{
					Dialogue.okPressed = false;
					// ding was loaded untyped in Start, so it is cast to AudioClip here and played
					// once through carCam's audio source.
					GameObject.Find("carCam").audio.PlayOneShot((AudioClip)ding);
					step += 1;
				}
				break;
				
			case 10:
				if(Dialogue.okPressed == false){
					Dialogue.showFeedback("Congratulations!", 10, 25);
				}else{
					// The 10 points and 25 money awarded here match the numbers shown in the
					// feedback above.
					utils.addComPoints(10);
					utils.addMoney(25);
					Dialogue.okPressed = false;
					step += 1;
				}
				break;

			case 11:
				goLoad();
				break;
				
			case 12:
				if(Dialogue.okPressed == false){
					Screen.lockCursor = false;
					Dialogue.showMessage(new UnityScript.Lang.Array(new string[]{"Please do not stray from the designated way points"}), "tutorial");
				}else{
					Dialogue.okPressed = false;
					Screen.lockCursor = true;
					// Goes back to the stage saved by respawn, so straying during stage 6 resumes
					// waiting at stage 6.
					step = lastStep;
				}
				break;
		}
	}
//attchs directly to GO forces so no 'car drift'
	public void FixedUpdate(){
		// menuOpened is refreshed in Update, so physics input is ignored whenever a dialogue was
		// showing at the last read.
		if(canPlay == true && menuOpened == false){
			turning = false;
			
			//turning
			bool turnedLeft = false;
			// Steering turns the parent's yaw by 1 degree per physics step, only above 1 unit per
			// second; left wins when both keys are held.
			if ((Input.GetKey("a") || Input.GetKey(KeyCode.LeftArrow)) ) { if(!(transform.parent.gameObject.rigidbody.velocity.sqrMagnitude <= 1)){ Vector3 leftAngles = transform.parent.gameObject.transform.eulerAngles; leftAngles.y -= 1; transform.parent.gameObject.transform.eulerAngles = leftAngles; turnedLeft = true;} }
			if (!turnedLeft && (Input.GetKey("d") || Input.GetKey(KeyCode.RightArrow)) ) { if(!(transform.parent.gameObject.rigidbody.velocity.sqrMagnitude <= 1)){ Vector3 rightAngles = transform.parent.gameObject.transform.eulerAngles; rightAngles.y += 1; transform.parent.gameObject.transform.eulerAngles = rightAngles;} }
			
			//go nope go nope'ish?
			var ac = accel;
			// The force uses this object's forward but goes to the parent rigidbody; inside
			// FixedUpdate Time.deltaTime equals the fixed step.
			if (Input.GetAxis("Vertical") > 0){ transform.parent.gameObject.rigidbody.AddForce(transform.forward * Time.deltaTime * ac);}
			else if (Input.GetAxis("Vertical") < 0){transform.parent.gameObject.rigidbody.AddForce(-transform.forward * Time.deltaTime * ac);}
			else{
			// With no throttle, the sign of the velocity along the parent's forward picks a push
			// the opposite way, and below 2 units per second the velocity is zeroed.
			var fixer = 2;
				//to stop issues with directional flipping when brake set off, makes the cab resist flipping around on itself
					if(Vector3.Dot(transform.parent.gameObject.transform.forward, transform.parent.gameObject.rigidbody.velocity) > 0){transform.parent.gameObject.rigidbody.AddForce(-transform.forward * Time.deltaTime * ac);}
					else if(Vector3.Dot(transform.parent.gameObject.transform.forward, transform.parent.gameObject.rigidbody.velocity) < 0){transform.parent.gameObject.rigidbody.AddForce(transform.forward * Time.deltaTime * ac);}
				//slow down applied at all times, and stops the vehicle overspeeding with the fixer in place
				if(Mathf.Abs(transform.parent.gameObject.rigidbody.velocity.magnitude) < fixer){transform.parent.gameObject.rigidbody.velocity = Vector3.zero;}
			}
			//sets the phys speed cap
			var v = transform.parent.gameObject.rigidbody.velocity;
			// Example: velocity (12, 0, 12) has squared speed 288, at least 256, so it is rescaled
			// to length 16, about (11.3, 0, 11.3).
			if (v.sqrMagnitude >= truemaxspeed) {transform.parent.gameObject.rigidbody.velocity = (v.normalized * maxspeed);}
		}
	}
	
// stops the van
	public void killTruck(){vanGO.rigidbody.velocity = Vector3.zero;}

	/// <summary>
	/// Both lock and unlock set timeScale to 1, so switching never pauses the game; only
	/// isKinematic changes.
	/// </summary>
	public void unlock(){
		vanGO.rigidbody.isKinematic = false;
		Time.timeScale = 1;	
	}

	public void @lock(){
		vanGO.rigidbody.isKinematic = true;
		Time.timeScale = 1;
	}
// eases currentTurn back towards zero when not turning and applies it to the front wheels
	public void setTurn(){
		if(turning == false){if( currentTurn < 0 ){currentTurn++;}else if ( currentTurn > 0 ){currentTurn--;}}
		wFL.steerAngle = currentTurn;
		wFR.steerAngle = currentTurn;
	}

//SECTION OF RESPAWN/OOB CODE
	public void respawn(){
		
		lastStep = step;
		step = 12;
		// Camera and van are reset to the start position with angles (0, 270, 0); eulerAngles
		// returns a copy, so each axis is set and written back separately.
		GameObject.Find("carCam").transform.position = camStart;
		Vector3 camAngles = GameObject.Find("carCam").transform.eulerAngles;
		camAngles.x = 0;
		GameObject.Find("carCam").transform.eulerAngles = camAngles;
		camAngles = GameObject.Find("carCam").transform.eulerAngles;
		camAngles.y = 270;
		GameObject.Find("carCam").transform.eulerAngles = camAngles;
		camAngles = GameObject.Find("carCam").transform.eulerAngles;
		camAngles.z = 0;
		GameObject.Find("carCam").transform.eulerAngles = camAngles;
		Vector3 vanAngles = vanGO.transform.eulerAngles;
		vanAngles.x = 0;
		vanGO.transform.eulerAngles = vanAngles;
		vanAngles = vanGO.transform.eulerAngles;
		vanAngles.y = 270;
		vanGO.transform.eulerAngles = vanAngles;
		vanAngles = vanGO.transform.eulerAngles;
		vanAngles.z = 0;
		vanGO.transform.eulerAngles = vanAngles;
		vanGO.rigidbody.velocity = Vector3.zero;
		vanGO.rigidbody.constraints = RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY| RigidbodyConstraints.FreezeRotationZ; //freezes the rigidbody rotation *makes it more stable*
		vanGO.transform.position = beginningSpawn;
		Screen.lockCursor = false;

	}
	

	
//GUI code section
	public void OnGUI(){
		// Dialogue is drawn only when a message, a nonzero showing value or an objective is
		// active; the HUD is drawn on every GUI pass.
		GUI.skin = mainSkin;
		if(Dialogue.isShowing == true || Dialogue.showing != 0 || Dialogue.showObjective == true){
			Dialogue.OnGUI();
		}
		GUIFunctions.drawHUD();
	}
	
	/// <summary>
	/// Used to leave stages 2, 4, 6 and 8, which never raise step on their own.
	/// </summary>
	public void nextStep(){
		step += 1;
		print ("step incremented");
	}
	//function to fade out and load the driving level
	public void goLoad(){
		// Needs a CamFader on this GameObject; without one the cast gives null and the call
		// throws.
		StartCoroutine(((CamFader)GetComponent(typeof(CamFader))).fadeLoad("repower_vanDriving1"));
	}
}
