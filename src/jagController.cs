/*
 * Drives the car, holds the level's checkpoint state, and draws the dialogue and HUD. Start lowers
 * the car's centre of mass and takes the step list from jEvents1.ll. Update runs that list each
 * frame and handles Escape and F5. It also shows the level-complete and respawn messages, both
 * driven by flags. FixedUpdate applies steering, thrust, braking and a speed cap to the parent
 * rigidbody. jagPoints and wrongPoints3 call nextStep and respawn when the car enters their
 * triggers.
 */
using UnityEngine;

public class jagController : MonoBehaviour {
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

	public string comPoints= "0";
	public string  money= "0";
	public string recycle = "0";
	public string bottles= "0";


	private float currentSpeed;
	private float maxSpeed = 30;
	private float maxTurn = 20;

	private bool turning;

	private float currentTurn;

	private int accel = 150000;

	private int truemaxspeed = 400;
	private int maxspeed = 20;
	private bool checkOK=false;

	public bool ans;
	private Vector3 beginningSpawn;
	// Ground data
	private WheelHit wHit;
	private GameObject vanGO;
	public bool canPlay = true;
	public bool menuOpened = false;

	public string currentCheckPoint = "c1";
	LinkedList ll;

	private bool nextStage;
	private bool respawnMessage;

	public virtual void Start () {
		Dialogue.init();

		vanGO = GameObject.Find("jag");
		Vector3 change = vanGO.rigidbody.centerOfMass;
		// Lowering and moving the centre of mass forward, to local (x, -1, 1.7), makes the car
		// less likely to tip.
		change.y = -1f;
		change.z = 1.7f;
		vanGO.rigidbody.centerOfMass= change;
		beginningSpawn = vanGO.transform.position;

		currentCheckPoint = "c1";
		ll = jEvents1.ll;
		PointPos.x = 20;
		PointPos.y = 20;
	}

	public virtual void Update () {

		if(Input.GetKeyUp(KeyCode.Escape)) Application.Quit();
		// F5 skips to the same level-complete path the final dialogue step takes.
		if(Input.GetKeyUp(KeyCode.F5)){
			Screen.lockCursor = false;
			goLoad();
		}

		menuOpened = Dialogue.isShowing;
		if(canPlay){
			if(menuOpened){
				@lock();
			}else{
				unlock();
			}
		}
		if(checkOK){
			if(Dialogue.okPressed){
				Dialogue.okPressed = false;
			}
		}




		// Runs after lock/unlock reset timeScale to 1, so a question step that sets it to 0 wins
		// for this frame.
		ll.run();

		// nextStage is set by goLoad; nextStage is cleared on OK so the 10 points and 5 money are
		// added only once before fading to the next scene.
		if(nextStage){
			if(!Dialogue.okPressed){
				Dialogue.showFeedback("Level Complete", 10, 5);
			}else{
				Dialogue.okPressed = false;
				utils.addComPoints(10);
				utils.addMoney(5);
				nextStage = false;
				StartCoroutine(GetComponent<CamFader>().fadeLoad("repower_fuelcell_intro1"));
			}

		}

		// Set by respawn; the message stays until OK is pressed.
		if(respawnMessage){
			if(!Dialogue.okPressed){
				Screen.lockCursor = false;
				Dialogue.showMessage(new string[]{
					"Please follow the check points carefully"
				}, "tutorial");
			}else{
				Screen.lockCursor = true;
				respawnMessage = false;
				Dialogue.okPressed = false;
			}
		}
	}
	public virtual void FixedUpdate () {
		// Driving input is ignored while a dialogue is showing.
		if(canPlay && !menuOpened){
			turning = false;


			if((Input.GetKey(KeyCode.A) | Input.GetKey(KeyCode.LeftArrow))){
				// sqrMagnitude above 1 means speed above 1, so the car turns only while moving, by
				// 1 degree per physics step.
				if(transform.parent.gameObject.rigidbody.velocity.sqrMagnitude > 1){
					Vector3 angles = transform.parent.gameObject.transform.eulerAngles;
					angles.y -= 1;
					transform.parent.gameObject.transform.eulerAngles = angles;
				}
			}else if ((Input.GetKey(KeyCode.D) | Input.GetKey(KeyCode.RightArrow))){
				if(transform.parent.gameObject.rigidbody.velocity.sqrMagnitude > 1){
					Vector3 angles = transform.parent.gameObject.transform.eulerAngles;
					angles.y += 1;
					transform.parent.gameObject.transform.eulerAngles = angles;
				}
			}
		
			// Force per step is forward × deltaTime × 150000; at a 0.02 s step that is 3000.
			var speed = accel;
			if(Input.GetAxis("Vertical") > 0){
					transform.parent.gameObject.rigidbody.AddForce(transform.forward * Time.deltaTime * speed);
			}else if(Input.GetAxis("Vertical") < 0){
				transform.parent.gameObject.rigidbody.AddForce(-transform.forward * Time.deltaTime * speed);
			}else{ //Friction
		        // With no throttle, force opposes the motion along the car's forward axis, and
		        // below speed 2 the velocity is zeroed so the car comes to rest.
		        var minVelocity = 2;   // set this based on your game's units
		        if(Vector3.Dot(transform.parent.gameObject.transform.forward, transform.parent.gameObject.rigidbody.velocity) > 0)
		             transform.parent.gameObject.rigidbody.AddForce(-transform.forward * Time.deltaTime * speed);
		        else if(Vector3.Dot(transform.parent.gameObject.transform.forward, transform.parent.gameObject.rigidbody.velocity) < 0)
		             transform.parent.gameObject.rigidbody.AddForce(transform.forward * Time.deltaTime * speed);
		
		        if(Mathf.Abs(transform.parent.gameObject.rigidbody.velocity.magnitude) < minVelocity && !transform.parent.gameObject.rigidbody.isKinematic)
					transform.parent.gameObject.rigidbody.velocity = Vector3.zero;
			}
			Vector3 velocity = transform.parent.gameObject.rigidbody.velocity;
			// truemaxspeed is compared with the squared speed, so 400 means speed 20. For example,
			// at speed 25 (625 ≥ 400) the velocity is cut back to maxspeed 20.
			if(velocity.sqrMagnitude >= truemaxspeed)
				transform.parent.gameObject.rigidbody.velocity = velocity.normalized * maxspeed;

		}
	}
	public virtual void killTruck(){
		if(!vanGO.rigidbody.isKinematic)
			vanGO.rigidbody.velocity = Vector3.zero;
	}
	public virtual void unlock(){

		Time.timeScale = 1f;

	}
	public virtual void @lock(){
		Time.timeScale = 1f;
	}
	/// <summary>
	/// spawnPoint is moved to the car by jagPoints at each checkpoint reached, so this returns the
	/// car there.
	/// </summary>
	public virtual void respawn(){
		GameObject.Find("jag").transform.position = GameObject.Find("spawnPoint").transform.position;
		GameObject.Find("jag").transform.rotation = GameObject.Find("spawnPoint").transform.rotation;
		GameObject.Find("jag").rigidbody.velocity = Vector3.zero;
		respawnMessage = true;
	}
	public virtual void OnGUI(){
		GUI.skin = mainSkin;
		Dialogue.OnGUI();
		GUIFunctions.drawHUD();
	}



	/// <summary>
	/// Hides the reached checkpoint and advances the list. The next checkpoint step then sets
	/// currentCheckPoint when the list runs.
	/// </summary>
	public virtual void nextStep(){
		if(GameObject.Find(currentCheckPoint))
			GameObject.Find(currentCheckPoint).renderer.enabled = false;
		ll.next();
	}
	/// <summary>
	/// Only sets nextStage; Update then shows the feedback and loads the next scene.
	/// </summary>
	public virtual void goLoad(){
		Dialogue.init();
		nextStage = true;
	}
}
