/*
 * Runs the open-world scene. On the first run, Start seeds PlayerPrefs with the default player and
 * car poses; on every run it restores them. Update toggles the menu on Escape and steps a two-page
 * tutorial through the Dialogue.okPressed handshake. swapCar and swapPlayer switch between walking
 * and driving and are called by pController and eCarController. inGame, outGame and loadGame serve
 * the minigames checkpoints: they store a spawn point, freeze controls, save poses and fade-load
 * the game scene.
 */
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;
[System.Serializable]
public class gController : MonoBehaviour {
	public eCarController Car;
	public Camera CarCam;
	public Transform spawn;
	public GameObject worldPlayer;
	public Transform inObj;
	public Texture2D crosshair;
	public Texture2D crosshair2;
	/// <summary>
	/// In OnGUI, 1 draws crosshair and 2 draws crosshair2; any other value draws neither.
	/// </summary>
	public int cross;
	public bool showTut;
	
	/// <summary>
	/// Set by inGame and read by spawnPlayer and loadGame, so those two need inGame to have run
	/// first.
	/// </summary>
	private Transform spawnGame;
	private bool showCross;
	
	private int tutStep;
	public Texture mouseLeft;
	private bool showM;
	/// <summary>
	/// Makes repeated inGame calls freeze controls only once, until outGame clears it.
	/// </summary>
	public bool lockPlayer;

	public void Start () {
		showM = false;
		lockPlayer = false;
		tutStep = 0;
		Time.timeScale = 1;
		GameObject tempPos = null;
		float[] values = new float[4];
		mouseLeft = Resources.Load("tut/Mouse_left") as Texture;
		Screen.lockCursor = true;		
		showCross = true;
		// The pose keys are written here only when they are missing, which means the first launch.
		if(!PlayerPrefs.HasKey("OpenWorldPlayerPos")) {
			tempPos = GameObject.Find ( "DefSpawn" );
			if(!PlayerPrefsX.SetVector3 ( "OpenWorldPlayerPos", tempPos.transform.position))
				print ( "error saving player position" );
			// A rotation is stored as its raw quaternion in a four-float array in x, y, z, w
			// order, and read back in that same order below.
			values[0] = tempPos.transform.rotation.x;
			values[1] = tempPos.transform.rotation.y;
			values[2] = tempPos.transform.rotation.z;
			values[3] = tempPos.transform.rotation.w;
			if(!PlayerPrefsX.SetFloatArray ( "OpenWorldPlayerRot", values))
				print ( "error saving Player Rotation" );
	
			tempPos = GameObject.Find ( "DefCar" );
			if(!PlayerPrefsX.SetVector3 ( "OpenWorldCarPos", tempPos.transform.position ))
				print ( "error saving Car position" );
			values[0] = tempPos.transform.rotation.x;
			values[1] = tempPos.transform.rotation.y;
			values[2] = tempPos.transform.rotation.z;
			values[3] = tempPos.transform.rotation.w;
			if(!PlayerPrefsX.SetFloatArray ( "OpenWorldCarRot", values ))
				print ( "error saving Car Rotation" );
			
			// Mouse look stays off until the tutorial's last page is confirmed.
			showTut = true;
			((Behaviour)GameObject.Find("worldPlayer").GetComponent("MouseLook")).enabled = false;
			((Behaviour)GameObject.Find("Main Camera").GetComponent("MouseLook")).enabled = false;
		}
		// Runs on every start and depends on the four pose keys already existing, written either
		// above or by loadGame.
		tempPos = GameObject.Find ( "worldPlayer" );
		tempPos.transform.position = PlayerPrefsX.GetVector3 ( "OpenWorldPlayerPos" );
		values = PlayerPrefsX.GetFloatArray ( "OpenWorldPlayerRot" );
		tempPos.transform.rotation = new Quaternion(values[0], values[1], values[2], values[3]);
		
		tempPos = GameObject.Find ( "eCar" );
		tempPos.transform.position = PlayerPrefsX.GetVector3 ( "OpenWorldCarPos" );
		values = PlayerPrefsX.GetFloatArray ( "OpenWorldCarRot" );
		tempPos.transform.rotation = new Quaternion(values[0], values[1], values[2], values[3]);
		
		
		Dialogue.init();
		Screen.lockCursor = true;
		utils.lastLoaded = "repower_openWorld";
	}
	
	public void Update () {
		if(Input.GetKeyUp(KeyCode.Escape)){
			popMenu(!showM);
		}
		// If the menu closed itself, this flips showM back and unlocks controls so the two stay in
		// step.
		if(showM && !menu.menuShowing){
			popMenu(!showM);
		}
		
		if(showTut){
			// The cursor is unlocked on every frame the tutorial shows, so the dialogue buttons
			// can be clicked.
			Screen.lockCursor = false;
			switch(tutStep){
				case 0:
					// Each page is shown every frame until Dialogue sets okPressed; the flag is
					// then cleared so the next page does not skip straight through.
					if(!Dialogue.okPressed)
						Dialogue.showMessage( new string[] {"Welcome to the open world!"
						,"Here you can feel free to drive around Hilo and play the various mini games"
						,"Walk - Don't Drive - into the yellow checkpoints to play the mini-games."
						,"There are 3 games available:\nPower Plant - Fuel Cell Construction ($$$)\nPelsaria Building - Trash Shooter (Community Points)\nHidden Warehouse - Recycle Game($$$)"},"tutorial");
					else{
						Dialogue.okPressed = false;
						tutStep++;
					}
					break;
				case 1:
					if(!Dialogue.okPressed)
						Dialogue.showMessage( new string[] {"Left Click to enter and exit your vehicle"},"tutorial",mouseLeft);
					else{
						Dialogue.okPressed = false;
						Screen.lockCursor = true;
						showTut = false;
						Time.timeScale = 1;
						((Behaviour)GameObject.Find("worldPlayer").GetComponent("MouseLook")).enabled = true;
						((Behaviour)GameObject.Find("Main Camera").GetComponent("MouseLook")).enabled = true;
					}
					break;
				default:
					break;
			}
		}
		
	}
	
	public void swapCar() {
		showCross = false;
		GameObject.Find("eCar").rigidbody.isKinematic = false;
		Car.enabled = true;
		CarCam.enabled = true;
		((Behaviour)GameObject.Find("minimapCam").GetComponent("miniFollow")).enabled = true;
		Screen.lockCursor = true;
	}
	
	public void swapPlayer() {
		Car.enabled = false;
		CarCam.enabled = false;
		GameObject.Find("eCar").rigidbody.isKinematic = true;
		Vector3 sp = spawn.position;
		// Only the car camera's yaw is kept, so the new walker stands upright facing the way the
		// camera looked.
		Quaternion sd = Quaternion.Euler(0,CarCam.transform.eulerAngles.y,0);
		
		Screen.lockCursor = true;
		showCross = true;
		// The new walker keeps the walker's name, by which the other scripts find it.
		Instantiate(worldPlayer, sp, sd).name = "worldPlayer";
	}
	
	public void inGame(Transform spawnPoint) {
		if(!lockPlayer){
			@lock();
			lockPlayer = true;
		}
		spawnGame = spawnPoint;
	}
	
	public void outGame() {
		unlock();
		lockPlayer = false;
	}
	
	public void spawnPlayer() {
		// This instance keeps the default "(Clone)" name, which is why lock, unlock and popMenu
		// also search for "worldPlayer(Clone)".
		Instantiate(worldPlayer,spawnGame.position,spawnGame.rotation);
	}
	
	public void loadGame(string game) {
		GameObject tempPos;
		float[] values = new float[4];
		// The checkpoint's spawn point is saved as the player's pose, so returning from a minigame
		// puts the walker there; the car keeps its current pose.
		if(!PlayerPrefsX.SetVector3 ( "OpenWorldPlayerPos", spawnGame.position))
				print ( "error saving player position" );
		values[0] = spawnGame.rotation.x;
		values[1] = spawnGame.rotation.y;
		values[2] = spawnGame.rotation.z;
		values[3] = spawnGame.rotation.w;
		if(!PlayerPrefsX.SetFloatArray ( "OpenWorldPlayerRot", values))
			print ( "error saving Player Rotation" );

		tempPos = GameObject.Find ( "eCar" );
		if(!PlayerPrefsX.SetVector3 ( "OpenWorldCarPos", tempPos.transform.position ))
			print ( "error saving Car position" );
		values[0] = tempPos.transform.rotation.x;
		values[1] = tempPos.transform.rotation.y;
		values[2] = tempPos.transform.rotation.z;
		values[3] = tempPos.transform.rotation.w;
		if(!PlayerPrefsX.SetFloatArray ( "OpenWorldCarRot", values ))
			print ( "error saving Car Rotation" );
		
		Screen.showCursor = true;
		utils.lastLoaded = "repower_openWorld";
		Screen.lockCursor = false;
		// Requires a CamFader on this same object; fadeLoad runs as a coroutine and loads the
		// named scene.
		StartCoroutine(GetComponent<CamFader>().fadeLoad(game));
	}

	public void OnGUI () {
		// While the menu is open it replaces the HUD and crosshair entirely.
		if(menu.menuShowing)
			menu.OnGUI();
		else{
			GUIFunctions.drawHUD();
			if(showCross){
				GUI.depth = 10;
				switch(cross){
					case 1:
						GUI.Label(new Rect(Screen.width/2-crosshair.width/2,Screen.height/2-crosshair.height/2,crosshair.width,crosshair.height),crosshair,GUIStyle.none);
						break;
					case 2:
						GUI.Label(new Rect(Screen.width/2-crosshair2.width/2,Screen.height/2-crosshair2.height/2,crosshair2.width,crosshair2.height),crosshair2,GUIStyle.none);
						break;
				}
			}
		}
	}
	
	/// <summary>
	/// Freezes whichever controller is active: the walker found by either name, otherwise the car,
	/// which is disabled and made kinematic.
	/// </summary>
	public void @lock() {
		Screen.lockCursor = false;
		if(GameObject.Find("worldPlayer")){
			((Behaviour)GameObject.Find("worldPlayer").GetComponent("MouseLook")).enabled = false;
			((Behaviour)GameObject.Find("Main Camera").GetComponent("MouseLook")).enabled = false;
		}else if(GameObject.Find("worldPlayer(Clone)")){
			((Behaviour)GameObject.Find("worldPlayer(Clone)").GetComponent("MouseLook")).enabled = false;
			((Behaviour)GameObject.Find("Main Camera").GetComponent("MouseLook")).enabled = false;
		}else{
			Car.enabled = false;
			GameObject.Find("eCar").rigidbody.isKinematic = true;
		}
	}
	
	/// <summary>
	/// The exact reverse of lock, using the same name checks.
	/// </summary>
	public void unlock() {
		Screen.lockCursor = true;
		if(GameObject.Find("worldPlayer")){
			((Behaviour)GameObject.Find("worldPlayer").GetComponent("MouseLook")).enabled = true;
			((Behaviour)GameObject.Find("Main Camera").GetComponent("MouseLook")).enabled = true;
		}else if(GameObject.Find("worldPlayer(Clone)")){
			((Behaviour)GameObject.Find("worldPlayer(Clone)").GetComponent("MouseLook")).enabled = true;
			((Behaviour)GameObject.Find("Main Camera").GetComponent("MouseLook")).enabled = true;
		}else{
			GameObject.Find("eCar").rigidbody.isKinematic = false;
			Car.enabled = true;
		}
	}
	
	/// <summary>
	/// Passes the menu whichever walker transform exists; when neither exists (driving), the spawn
	/// transform is passed.
	/// </summary>
	public void popMenu(bool showIt) {
		if(GameObject.Find("worldPlayer"))
			menu.showMenu(showIt,GameObject.Find("worldPlayer").transform,GameObject.Find("eCar").transform);
		else if(GameObject.Find("worldPlayer(Clone)"))
			menu.showMenu(showIt,GameObject.Find("worldPlayer(Clone)").transform,GameObject.Find("eCar").transform);
		else
			menu.showMenu(showIt,spawn,GameObject.Find("eCar").transform);
		showM = showIt;
		if(showM)
			@lock();
		else
			unlock();
	}
}
