/*
 * Runs a timed delivery race: an intro dialogue, then a six-second countdown with the truck
 * locked, then a running clock whose elapsed seconds also drain the gas gauge. Update drives the
 * dialogue, countdown and clock. LateUpdate turns an empty tank or more than three crashes into a
 * loss, and OnGUI draws the countdown, clock and needle from the values Update leaves behind. A
 * loss plays a wreck sequence and, once the crash message is confirmed, reloads the race scene.
 * Winner freezes the clock and ranks the time against a ten-entry table kept in PlayerPrefs, where
 * lower times rank higher.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class RaceController : MonoBehaviour {
	
	public Texture2D missionClock;
	public Vector2 missionPos;
	public float startTime;
	public float displayMinutes;
	public float displaySeconds;
	public float guiTime;
	public Camera truckCam;
	public string ClockTime;
	public GUIStyle ClockFont;
	public Texture2D gasDial;
	public float gas;
	/// <summary>
	/// Gas equals gasMax minus elapsed race seconds, so with the default 300 the tank runs dry
	/// about 300 seconds after the truck is released.
	/// </summary>
	public float gasMax = 300;
	public Texture2D needleTex;
	/// <summary>
	/// Needle angles in degrees for an empty tank and a full one; OnGUI interpolates the needle
	/// between them by the fraction of gas left.
	/// </summary>
	public float stopAngle = -169;
	public float maxAngle = -9;
    public Texture2D winPic;
    public Texture2D losPic;
    private GUISkin mainSkin;
    private bool win = false;
    private bool lose = false;
	/// <summary>
	/// True while the clock is frozen, which is before the countdown ends and after a win or loss.
	/// </summary>
	private bool stopTime;
	/// <summary>
	/// Cleared on the first pass through Loser, so the wreck sequence plays once even though
	/// LateUpdate keeps starting that coroutine after a loss.
	/// </summary>
	public bool lossAnimation = true;
	public ExplodeWipe lossWipe;
	public GameObject clone;
	public SmoothFollow truckTracker;
	public Rect HighScoreRect;
	public string NameString = "Name Here";
	public bool HaveHighScore = false;
	public float winTime;
	public int winRank;
	public string winTimeString;
	public string scoreString;
	public ZenrodorTruck vehicle;
	public GameObject vehicleObject;
    private bool countDown;
	public GameObject lossTruck;
    public Transform spawnPoint;
	/// <summary>
	/// Set by Loser after its five-second wait; Update then shows the crash dialogue and reloads
	/// the scene once it is confirmed.
	/// </summary>
	private bool reSpawn = false;
	public VehicleGUI vGUI;
	/// <summary>
	/// Whole seconds left in the countdown, which OnGUI shows in large yellow digits.
	/// </summary>
	public float countDownTime;
	public bool startText;
	public Waypoints WP;
	public Object explode;
	
	// Use this for initialization
	public void Start () {
        Dialogue.init();
        mainSkin = Resources.Load("realSkin") as GUISkin;
		explode = Resources.Load("Explosion_Debris");
		startText = true;
        win=false;
        lose=false;
        startTime=0;
		stopTime=true;
		gas=gasMax;
		HaveHighScore = false;
        countDown=false;
        // The truck stays locked until the countdown reaches zero.
        vehicle.lockControl(true);
    }
	
	// Update is called once per frame
	public void Update () {
		if(Input.GetKeyUp(KeyCode.Escape))
			Application.Quit();
		if(Input.GetKeyUp(KeyCode.F5)){
			Screen.lockCursor=false;
			StartCoroutine(GameObject.Find("TruckCam").GetComponent<CamFader>().fadeLoad("repower_driving3"));
		}
		// startText gates the rest of the race logic: neither the countdown nor the clock advances
		// until the intro dialogue has been confirmed.
		if(startText){
            if(!Dialogue.okPressed)
                Dialogue.showMessage(new UnityScript.Lang.Array(new string[] {"This truck only has enough gas to get back to the Power Plant, so watch your meter.", "When the meter hits E, you're out of gas.", "Try to be quick, but be careful not to hit anything."}),"dock");
            else{
                startText = false;
                countDown = true;
                // The countdown starts at six seconds, and taking the floor of what remains shows
                // 5, 4 and so on down to 0 before the truck is released.
                startTime = 6;
                countDownTime = startTime;
                // okPressed is shared Dialogue state, so it is cleared here or the next dialogue
                // would count as already confirmed.
                Dialogue.okPressed=false;
            }
        }else{
		if(countDown)
			startTime-=Time.deltaTime;
		if(!stopTime){
			// During the race startTime holds the Time.time of release, so this is elapsed race
			// time. Example: 75.2 s leaves 224.8 gas with the default gasMax, is rounded up to 76,
			// and displays as 01:16.
			guiTime = Time.time-startTime;
			gas = gasMax - guiTime;
			guiTime=Mathf.CeilToInt(guiTime);
			displaySeconds=guiTime%60;
			displayMinutes=guiTime/60;
			displayMinutes=Mathf.Floor(displayMinutes);
			} else {
                if(startTime>0){
                    vehicle.lockControl(true);
                    countDownTime = Mathf.Floor(startTime);
                } else {
				// Countdown over: the truck is unlocked and startTime becomes the clock's origin,
				// so the countdown itself is not timed.
				vehicle.lockControl(false);
				startTime=Time.time;
				stopTime=false;
                countDown=false;
				startTime=Time.time;
			}
		}
        }
		// This sits outside the race branch above, so the crash dialogue still runs after the
		// clock has stopped.
		if(reSpawn){
			if(!Dialogue.okPressed)
				Dialogue.showMessage(new UnityScript.Lang.Array(new string[] {"Oh no!  You've crashed!", "Don't worry, all is not lost", "We can still save Hilo"}),"tutorial");
			else{
				reSpawn = false;
				Dialogue.okPressed=false;
				reLoad();
			}
		}
    }

    public void LateUpdate() {
        if (lose==false) {
            if (gas < 0)
                lose=true;
			// A crash count above three, so four crashes or more, also counts as a loss.
			if(vehicle.crashCount()>3)
				lose=true;
        } else {
			// Once lost, this branch runs every frame, and the lossAnimation flag inside Loser
			// limits the wreck sequence to one pass.
			StartCoroutine(Loser());
			stopTimer();
		}     
	}
    public void OnGUI() {
		GUIFunctions.drawHUD();
        GUI.skin=mainSkin;
		print(GUI.skin);
		// While a dialogue is up, the vehicle HUD is switched off and none of the race widgets are
		// drawn.
		if(Dialogue.isShowing) {
			Dialogue.OnGUI();
			if(GameObject.Find("TruckGUI"))
				GameObject.Find("TruckGUI").GetComponent<VehicleGUI>().enabled = false;
		} else {
		print(GUI.skin);
		if(countDown){
			ClockFont.fontSize=120;
			ClockFont.normal.textColor = Color.yellow;
			GUI.Label(new Rect(Screen.width/2-100, Screen.height/2-100, 200, 200), countDownTime.ToString(),ClockFont);
		} else ClockFont.normal.textColor = Color.white;
		// The clock sits in the top-right corner with a 20-pixel margin.
		missionPos.x = Screen.width-missionClock.width-20;
		missionPos.y = 20;
		if(!win && !lose){
			// Turns back on the vehicle HUD that the dialogue branch switched off.
			GameObject.Find("TruckGUI").GetComponent<VehicleGUI>().enabled = true;
            GUI.BeginGroup(new Rect(missionPos.x, missionPos.y,missionClock.width,missionClock.height));
            GUI.DrawTexture(new Rect(0,0,missionClock.width,missionClock.height),missionClock);
            ClockFont.fontSize=30;
            ClockFont.fontStyle = FontStyle.Bold;
            ClockFont.alignment = TextAnchor.MiddleCenter;
			ClockTime = System.String.Format("{0:00}:{1:00}",displayMinutes,displaySeconds);
			GUI.Label(new Rect(0,5,missionClock.width,missionClock.height),ClockTime, ClockFont);
            GUI.EndGroup();
			// The dial is drawn at half its texture size, so its centre, used as the needle pivot,
			// lies a quarter of the texture's width and height in.
			GUI.BeginGroup(new Rect(Screen.width/2+150, Screen.height-gasDial.height/2+35,gasDial.width/2,gasDial.height/2));
            GUI.DrawTexture(new Rect(0,0,gasDial.width/2,gasDial.height/2),gasDial);
			Vector2 pivotPoint = new Vector2(gasDial.width/4, gasDial.height/4);
			Matrix4x4 matrixBackup = GUI.matrix;
			float desiredGasLevel = gas/gasMax;
			float gasRotate;
			// Mathf.Lerp clamps its factor to 0..1, so a tank below empty holds the needle at
			// stopAngle. With the defaults, half a tank gives -169 + 0.5 * 160 = -89 degrees.
			gasRotate = Mathf.Lerp(stopAngle,maxAngle,desiredGasLevel);
			GUIUtility.RotateAroundPivot(gasRotate, pivotPoint);	
			GUI.DrawTexture(new Rect(pivotPoint.x, pivotPoint.y-needleTex.height/4,needleTex.width/2,needleTex.height/2), needleTex, ScaleMode.ScaleToFit, true);
			// Restoring the matrix keeps the rotation to the needle alone, so later GUI calls are
			// not rotated.
			GUI.matrix = matrixBackup;
			GUI.EndGroup();
		} }
		
	}
	
	public void Winner ()
	{
		float seconds;
		float minutes;
		stopTimer();
		// guiTime has already been rounded up to whole seconds, so the recorded time is a whole
		// number.
		winTime=guiTime;
		seconds = winTime%60;
		minutes = winTime/60;
		minutes=Mathf.Floor(minutes);
		winTimeString = System.String.Format("{0:00}:{1:00}",minutes,seconds);
		vGUI.enabled = false ;
		lose=false;
		// isHighScore returns a 0-based rank or 100, so winRank is 1 to 10 for a place in the
		// table and 101 otherwise.
		winRank = isHighScore(winTime)+1;
		// With a place in the table, win stays false until the name is submitted in HighScoreInfo.
		if(winRank<11)
			HaveHighScore = true;
		else{
			print("Not high score");
			HaveHighScore=false;
			win=true;
		}
		vehicle.endGame();
	}

	public void stopTimer()
	{
		stopTime = true;
	}

	public IEnumerator Loser () {
        win = false;
		if(lossAnimation==true){
			lossAnimation = false;
			truckCam.audio.PlayOneShot(explode as AudioClip);
			lossWipe.StartCoroutine(lossWipe.Fire());
			Transform gameOverTruck = truckTracker.target;
			// Swaps in a wreck model at the truck's pose with its roll zeroed, then points the
			// follow camera at the wreck.
			clone = (GameObject)Instantiate(lossTruck, gameOverTruck.position, gameOverTruck.rotation);
			Vector3 rotStore = clone.transform.eulerAngles;
			rotStore.z=0;
			clone.transform.eulerAngles = rotStore;
			truckTracker.target = clone.transform;
			MouseOrbitCam orbiter = truckCam.GetComponent<MouseOrbitCam>();
			// Leaves five seconds for the explosion and wipe before the crash dialogue is armed.
			yield return new WaitForSeconds(5);
		    Dialogue.init();
			reSpawn = true;
		}
		Destroy(vehicleObject);		
	}
	
	/// <summary>
	/// GUI window callback for entering a name after a qualifying time; windowID is not read.
	/// </summary>
	public void HighScoreInfo (int windowID) {
		ClockFont.alignment = TextAnchor.UpperCenter;
		ClockFont.fontSize=30;
		GUI.Label(new Rect(75,10,250,50),"HIGH SCORE",ClockFont);
		ClockFont.fontSize=25;
		GUI.Label(new Rect(0,50,400,30),"RANK #"+(winRank)+"     TIME: "+winTimeString,ClockFont);
		ClockFont.fontSize=20;
		GUI.Box(new Rect(3,90,394,30),"");
		// The text field caps the name at ten characters.
		NameString=GUI.TextField(new Rect(3,90,394,30),NameString,10,ClockFont);
		if (GUI.Button(new Rect(100,130,200,50),"Submit High Score")) {
			// Newlines are turned into spaces before the name is stored.
			NameString = NameString.Replace ("\n", " ");
			NameString = NameString.Replace ("\r", " ");
			HaveHighScore=false;
			win=true;
			// Setting win also stops OnGUI from drawing the clock and the gauge.
			highScore(winTime,NameString);
		}
		GUI.DragWindow();
	}
	
/*******************************************************/
//	+++ HIGH SCORE PROGRAMMING +++
//	Checks to see if the score is high enough to make the top ten
//	and returns a rank
//	isHighScore(float inTime) 	: inTime = Score to check against hight scores
//								: return rank 0-9 out of the 10 scores or 100 if not a high score
/*******************************************************/
	public int isHighScore(float inTime)
	{
		// The first stored time strictly greater than inTime gives the rank, so a tie places below
		// the existing entry. Example: stored 40, 50, 60 with inTime 55 returns 2. With no table
		// saved yet, any time ranks 0.
		float[] highTime = new float[10];
		int rank;
		if(PlayerPrefs.HasKey("RaceTimes"))
		{
			highTime = PlayerPrefsX.GetFloatArray("RaceTimes");
			for(int i=0;i<10;i++){
				if(highTime[i]>inTime){
					rank = i;
					return rank;
				}
			}
			rank=100;
		}else {
			rank = 0;
		}
		return rank;
}

/*******************************************************/
//	+++ HIGH SCORE PROGRAMMING +++
// 	Saves a high score into the PlayerPrefs system
//	highScore(float inTime, string inString)	: inTime = score to save, inString = name associated with score
//	returns nothing
/*******************************************************/
	public void highScore(float inTime, string inString)
	{
		float[] highTime = new float[10];
		string[] highName = new string[10];
		float tempTime = inTime;
		string tempName = inString;
		string tempN;
		int i;
		float j;
		if(!PlayerPrefs.HasKey("RaceTimes")){
			initHighScores();
		}
		highTime = PlayerPrefsX.GetFloatArray("RaceTimes");
		highName = PlayerPrefsX.GetStringArray("RaceNames");
		// Once tempTime beats an entry it takes that slot, and the displaced time and name carry
		// on down the list to the slots after it. Example: 10, 20, 30 with 15 becomes 10, 15, 20,
		// 30, and whatever is carried past the tenth slot is dropped.
		for(i=0;i<10;i++){
			if(highTime[i]>tempTime){
				j = highTime[i];
				highTime[i] = tempTime;
				tempTime = j;
				tempN = highName[i];
				highName[i] = tempName;
				tempName =tempN;
			}
		}

		if (!PlayerPrefsX.SetFloatArray("RaceTimes", highTime))
   			print("Error saving times");
		if (!PlayerPrefsX.SetStringArray("RaceNames", highName))
   			print("Error saving names");
	}

/*******************************************************/
//	+++ HIGH SCORE PROGRAMMING +++
//	Initializes the PlayerPrefs System
/*******************************************************/
public void initHighScores()
{
	// Seeds all ten slots with the same time and name, so the table is always full and sorted
	// before any race is saved.
	float[] highTime = new float[10];
	string[] highName = new string[10];
	int t;
	for(t=0;t<10;t++){
		highTime[t]=5939;
		highName[t]="Hyper";
	}

	if (!PlayerPrefsX.SetFloatArray("RaceTimes", highTime))
   			print("Error saving times");
		if (!PlayerPrefsX.SetStringArray("RaceNames", highName))
   			print("Error saving names");
}

/*******************************************************/
//	+++ HIGH SCORE PROGRAMMING +++
//	Displays time and name for one rank
//	displayHighScores(int rank)	: rank --- 0-9
/*******************************************************/
public string displayHighScores(int rank)
{
	float[] highTime = new float[10];
	string[] highName = new string[10];
	string tempString = "";
	string timeString = "";
	float min;
	float sec;

	if(!PlayerPrefs.HasKey("RaceTimes")){
		initHighScores();
	}
	highTime = PlayerPrefsX.GetFloatArray("RaceTimes");
	highName = PlayerPrefsX.GetStringArray("RaceNames");
	// rank is 0-based and must be 0 to 9; it is shown as rank + 1 and the time as two-digit
	// minutes and seconds.
	sec = highTime[rank] % 60;
	min = Mathf.Floor(highTime[rank] / 60);
	timeString = System.String.Format("{0:00}:{1:00}",min,sec);
	tempString += "Rank: "+(rank+1)+"  Name: "+highName[rank]+" Time: "+timeString+"\n";
	return tempString;
}

public string disHSName(int rank)
{
	string[] highName = new string[10];
	string tempString="";

	if(!PlayerPrefs.HasKey("RaceTimes")){
		initHighScores();
	}
	highName = PlayerPrefsX.GetStringArray("RaceNames");
	// Like displayHighScores, this creates the table first if it is missing, so it works before
	// any race has been saved.
	tempString = highName[rank];
	return tempString;
}

public string disHSTime(int rank)
{
	float[] highTime = new float[10];
	string timeString="";
	float min;
	float sec;
	
	if(!PlayerPrefs.HasKey("RaceTimes")){
		initHighScores();
	}
	highTime = PlayerPrefsX.GetFloatArray("RaceTimes");
	sec = highTime[rank] % 60;
	min = Mathf.Floor(highTime[rank] / 60);
	timeString = System.String.Format("{0:00}:{1:00}",min,sec);
	return timeString;
}

public void reLoad()
{
	// Reloads the race scene through the camera's fade.
	StartCoroutine(GameObject.Find("TruckCam").GetComponent<CamFader>().fadeLoad("repower_OilTruckRace"));
}
}
