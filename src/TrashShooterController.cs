/*
 * Runs one timed round. It loads the sounds and HUD textures, then walks the player through a
 * two-step tutorial unless utils.lastLoaded names the open world. Next it counts down to
 * startupTime and starts a missionTime timer that ends in gameOver. @lock and unlock turn the
 * player's look, walk and raycast components and the cursor lock off or on, and playSound lets
 * other scripts trigger the explosion or suck clips.
 */
using UnityEngine;

[System.Serializable]
public class TrashShooterController : MonoBehaviour {
	public float missionTime = 5.0f;
	public bool gameOver;
	public bool pauseGame;
	public int levelIndex;
	
	public float startupTime = 3;
	public GUIStyle startupStyle;
	
	private AudioSource exSource;
	private AudioSource suSource;
	public AudioClip bgMusic;
	public AudioClip explodeSound;
	public AudioClip suckedSound;
	
	private float gameTimer;
	private int endScore;
	public bool gameStart = false;
	
	private Rect windowRect = new Rect (100, 100, 640, 480);
	
	public void Start () {
		Screen.lockCursor = true;
		canPlay = false;
		initSounds();
		Dialogue.init();
		gameStart = false;
		// gameTimer is set again when the countdown ends, so the mission is timed from that
		// moment.
		gameTimer = Time.time + missionTime;
		startupTime = 3 + Time.time;
		@lock();
		timeLeft = 0;
		tut = 0;
		gInterface = (Texture)Resources.Load("Gun_Interface_shooter");
		gAmmo = (Texture)Resources.Load("other/Gun_Interface_shootPower");
		gMask = (Texture)Resources.Load("other/Gun_Interface_shootPower_alpha");
		
		mouseLeft = (Texture)Resources.Load("tut/Mouse_left");
		mouseRight = (Texture)Resources.Load("tut/Mouse_right");
		
		if (utils.lastLoaded!="repower_openWorld"){
			@lock();
			showTut = true;
		}else{
			showTut=false;
		}
	}
	private AudioSource bgSource;
	
	private float timeLeft=0;
	
	private DialogueBox dB;
	
	private Texture gInterface;
	private Texture gAmmo;
	private Texture gMask;
	
	private bool showTut = false;
	
	private int tut;
	
	private Texture mouseLeft;
	private bool canPlay;
	private Texture mouseRight;
	
	public GUISkin mainSkin;
	
	
	public void Update () {
		
		// Releasing Escape quits outside the round; during it, pressing Escape toggles pause below.
		if(Input.GetKeyUp(KeyCode.Escape) && (gameStart == false || gameOver)) {
			Application.Quit();
		}
		
		if (canPlay){
			if (gameOver == false){
				if (gameStart == false){
					// Checking timeScale keeps the round from starting while time is stopped.
					if (Time.time > startupTime&&Time.timeScale > 0){
						gameStart = true;
						
						gameTimer = Time.time + missionTime;
					}
				}else {
						
						if (pauseGame){
							@lock();
							// timeLeft is captured only on the first paused frame, and gameTimer
							// is then pushed forward each frame so the remaining time stays
							// frozen; for example, 40 seconds left stays 40 seconds however long
							// the pause lasts.
							if (timeLeft==0){
								timeLeft = gameTimer - Time.time;
							}
							gameTimer = Time.time + timeLeft;
							
							
						}else {
							// Clearing timeLeft lets the next pause capture a fresh remaining
							// time.
							timeLeft = 0;
							unlock();
							if (Time.time > gameTimer){
								gameOver = true;
							}
						}
						
						// The toggle comes after the timer logic, so a pause takes effect on the
						// following frame.
						if (Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.P)){
							pauseGame = !pauseGame;
						}
				
					}
			}else {	
			
				@lock();
			}
		}else {
			// Until play is allowed, the countdown keeps sliding to four seconds ahead, so it
			// begins only after the tutorial closes.
			startupTime = 4+Time.time;
			if (showTut==true){
			
				Screen.lockCursor = false;
				switch (tut){
					case 0: 
						// Each step shows its message again until Dialogue.okPressed goes true,
						// then clears that flag so the next step waits for its own press.
						if (Dialogue.okPressed==false){
							Dialogue.showMessage(new string[] {"Left Click to zap trash."}, "tutorial", mouseLeft);
						}else {
							tut +=1;
							Dialogue.okPressed=false;
						}
						break;
					case 1:
						if (Dialogue.okPressed==false){
							Dialogue.showMessage(new string[] {"Right click to salvage recyclable materials."}, "tutorial", mouseRight);
						}else {
							Dialogue.okPressed=false;
							showTut=false;
							Screen.lockCursor = true;
						}
						break;
				}
			}else {
				canPlay = true;
			}
		}
	}
	public void OnGUI() {
		GUI.skin = mainSkin;
		if (Dialogue.isShowing){
			Dialogue.OnGUI();
		}else {
		
		
			if(showTut == false) {			
				if (Time.time<startupTime){
					// Truncation gives whole seconds, so 2.7 seconds left shows as 2.
					int t = (int)(startupTime- Time.time);
					
					
				 	GUI.Label(new Rect(Screen.width/2, Screen.height/2, 100, 100), t.ToString(), startupStyle);
				 }else {
				 	GUIFunctions.drawHUD();
				 	
				 	
				 	
				 	// The gun overlay sits 25 pixels in from the left, flush with the bottom edge,
				 	// at the texture's own size.
				 	GUILayout.BeginArea(new Rect(25,Screen.height-gInterface.height, gInterface.width, gInterface.height));
					
					GUILayout.Label(gInterface, GUILayout.Width(gInterface.width), GUILayout.Height(gInterface.height));
					
					GUILayout.EndArea ();
				 	
				 }
			}
		}
	}
	 
	/// <summary>
	/// Frees the cursor and stops the input-driven scripts; it is called on every paused or
	/// game-over frame.
	/// </summary>
	public void @lock(){
		Screen.lockCursor = false;
		((Behaviour)GameObject.Find("First Person Controller").GetComponent("MouseLook")).enabled=false;
		((Behaviour)GameObject.Find("First Person Controller").GetComponent("FPSWalker")).enabled=false;
		
		((Behaviour)GameObject.Find("Main Camera").GetComponent("MouseLook")).enabled=false;
		((Behaviour)GameObject.Find("Main Camera").GetComponent("Raycasting")).enabled=false;
		
	}
	
	public void unlock(){
		Screen.lockCursor = true;
		((Behaviour)GameObject.Find("First Person Controller").GetComponent("MouseLook")).enabled=true;
		((Behaviour)GameObject.Find("First Person Controller").GetComponent("FPSWalker")).enabled=true;
		
		((Behaviour)GameObject.Find("Main Camera").GetComponent("MouseLook")).enabled=true;
		((Behaviour)GameObject.Find("Main Camera").GetComponent("Raycasting")).enabled=true;
	}
	public void initSounds(){
		bgSource = gameObject.AddComponent<AudioSource>();
		bgSource.playOnAwake = true;
		bgSource.loop = true;
		bgSource.volume = .25f;
		bgSource.priority = 0;
		bgSource.clip = bgMusic;
		bgSource.Play();
		
		
		exSource = gameObject.AddComponent<AudioSource>();
		exSource.clip = explodeSound;
		exSource.playOnAwake = false;
		exSource.loop = false;
		exSource.volume = 1;
		
		suSource = gameObject.AddComponent<AudioSource>();
		suSource.clip = suckedSound;
		suSource.playOnAwake = false;
		suSource.loop = false;
		suSource.volume = 1;
	}
	
	/// <summary>
	/// 1 plays the explosion, 2 plays the suck sound, and any other value does nothing.
	/// </summary>
	public void playSound(int snd){
		switch (snd){
			case 1: exSource.Play();
				break;
			case 2: suSource.Play();
				break;
		}
	}
}
