/*
 * Runs the recycling mini game, where each shot spends one recycle and launches a random item
 * prefab from firePoint toward bins whose target components sort it. Start loads textures, the
 * 24-entry power table and the recycle count from utils, then picks the first tutorial step.
 * Update either walks the tutorial dialogs or drives the shot cycle held in step: aim, lock and
 * run the meter, fire and wait, then a Level Complete screen that loads the open world scene.
 * OnGUI draws the dialog, or the bin labels and gun panel, from the currentTick, currentBullet and
 * fireForce values that Update sets.
 */
using UnityEngine;

[System.Serializable]
public class recycleController : UnityEngine.MonoBehaviour {
	public GameObject firePoint;
	public GameObject[] bullet;
	private GameObject currentBullet;
	public GameObject recycleBin;
	public GameObject recycleBin2;
	public GameObject recycleBin3;
	/// <summary>
	/// Items left to shoot; Start loads the count from utils, and each shot decrements it and saves
	/// it back.
	/// </summary>
	public  int recycles = 100;
	public float missionTime = 5;
	public bool gameOver;
	public bool pauseGame;
	public Texture texBg;
	public Texture texMeter;
	public Texture arrowRight;
	public Texture arrowLeft;
	private GUIStyle gunStyle;
	private Texture gunBG;
	private Texture canBG;
	private Texture spamBG;
	private Texture beerBG;
	private Texture[] tickTex;
	private Texture currentTick;
	public GameObject flag;
	private float interval = 100;
	private float maxForce = 50;
	private float minForce;
	/// <summary>
	/// Set from forces when the meter stops, multiplied by 10 at launch, then reset to 20; OnGUI
	/// prints it at steps 0 and 2.
	/// </summary>
	private float fireForce = 10;
	private bool startMeter;
	private bool meterDirection = true;
	private float[] forces;
	/// <summary>
	/// Index into forces and tickTex; the meter bounce keeps it within 0 to 23.
	/// </summary>
	public  int currentForce;
	private float meterInterval = 0.05f;
	/// <summary>
	/// Shot state read by Update and OnGUI: 0 aim, 1 lock the angle and run the meter, 2 bullet in
	/// flight, 3 next level, 4 Level Complete dialog. Step 5 has no branch, so Update idles after
	/// the scene load is invoked.
	/// </summary>
	public int step;
	private float timer;
	private bool fired;
	private float waitTime = 1;
	public bool gotHit;
	public float meterTimer;
	public int level;
	/// <summary>
	/// While this is set, Update re-finds the bins every frame and renames them from their binType.
	/// </summary>
	private bool changeLevel = true;
	private bool applyWind;
	public  bool gameStart;
	private Vector3 windDirection;
	private float windPower;
	private object t;
	private DialogueBox dB;
	private object tempWind;
	public bool selectedLevel;
	private bool showedD;
	private int minWind;
	private int maxWind = 10;
	private GameObject v;
	private Vector3 vScale;
	private bool canPlay;
	public bool menuOpened;
	private object levelScript;
	/// <summary>
	/// Steps 0 to 5 walk the tutorial in order; 10 is the no-items message, which moves to 11 as it
	/// leaves the scene.
	/// </summary>
	private int tutStep;
	private bool showTut;
	private GameObject[] bins;
	private Texture mouseLook;
	private Texture leftMouse;
	private Texture rightMouse;
	public GUISkin mainSkin;
	public virtual void Start () {
		mouseLook = ((Texture)(Resources.Load("tut/Mouse2")));
		leftMouse = ((Texture)(Resources.Load("tut/Mouse_left")));
		rightMouse = ((Texture)(Resources.Load("tut/Mouse_right")));
		mainSkin = ((GUISkin)(Resources.Load("realSkin")));
		pauseGame = false;
		bins = GameObject.FindGameObjectsWithTag("bin");
		// Random.Range with ints excludes the upper bound, so any prefab index can come up; bullet
		// needs at least one entry.
		currentBullet = bullet[(Random.Range(0, UnityScript.Lang.Extensions.get_length(bullet)))];
		applyWind = false;
		selectedLevel = true;
		canPlay = true;
		gameStart = true;
		recycles = utils.getRecycles();
		gunBG = ((Texture)(Resources.Load("other/Gun_Interface_Recycle")));
		canBG = ((Texture)(Resources.Load("other/Gun_Interface_recycle_can")));
		spamBG = ((Texture)(Resources.Load("other/Gun_Interface_recycle_spam")));
		beerBG = ((Texture)(Resources.Load("other/Gun_Interface_recycle_bott")));
		tickTex = new Texture [24];
		int i = 0;
		// Pads the index to three digits: i = 7 gives GunPower/Gun_Interface_power_007, and i = 12
		// gives GunPower/Gun_Interface_power_012.
		for (; i < 24; i++) {
			string file = null;
			if ((i / 10) < 1) {
				file = Boo.Lang.Runtime.RuntimeServices.op_Addition("GunPower/Gun_Interface_power_00", i);
			} else {
				file = Boo.Lang.Runtime.RuntimeServices.op_Addition("GunPower/Gun_Interface_power_0", i);
			}
			tickTex[i] = ((Texture)(Resources.Load(file)));
		}
		forces = new float [24];
		i = 0;
		for (; i < 24; i++) {
			// Force per meter tick grows by 3: tick 0 gives 0 and tick 23 gives 69, which becomes
			// 690 after the launch multiplies it by 10.
			forces[i] = i * 3;
		}
		currentTick = tickTex[0];
		// With nothing to recycle, the no-items message wins even for returning players. Otherwise
		// the full tutorial shows only once, since the playedRecycle key is set at once.
		if (recycles == 0) {
			tutStep = 10;
			showTut = true;
		} else if (!(PlayerPrefs.HasKey("playedRecycle"))) {
			tutStep = 0;
			showTut = true;
			PlayerPrefs.SetInt("playedRecycle", 1);
		} else {
			showTut = false;
		}
		Dialogue.init();
		levelScript = gameObject.GetComponent("levels");
	}

	public virtual void LateUpdate () {
		// Q jumps to step 4, ending the round through the Level Complete dialog on the next
		// Update.
		if (Input.GetKeyUp(KeyCode.Q)) {
			step = 4;
		}
	}
	public virtual void Update () {
		if(Input.GetKeyUp(KeyCode.Escape)){
			Application.Quit();
		}
		// Each tutorial step re-sends its message every frame until okPressed is set, then clears
		// the flag so the next message waits for its own OK.
		if (showTut) {
			MonoBehaviour.print(tutStep);
			if (tutStep == 0) {
				if (!Dialogue.okPressed) {
					Screen.lockCursor = false;
					Dialogue.showMessage(new string[] {
							"Welcome to the Hidden warehouse!",
							"Here we have a recycling facility for you to recycle your cans and bottles from the Trash Shooter mini game.",
							"This tutorial will provide you with some instructions on playing the recycle game.",
							"You can exit the game by pressing the letter Q"
						}, "tutorial");
				} else {
					Dialogue.okPressed = false;
					tutStep = tutStep + 1;
				}
			} else if (tutStep == 1) {
				if (!Dialogue.okPressed) {
					Screen.lockCursor = false;
					Dialogue.showMessage(new string[] {"Use the mouse to aim and adjust your shot angle"}, "tutorial", mouseLook);
				} else {
					Dialogue.okPressed = false;
					tutStep = tutStep + 1;
				}
			} else if (tutStep == 2) {
				if (!Dialogue.okPressed) {
					Screen.lockCursor = false;
					Dialogue.showMessage(new string[] {"After you have your shot angle, left click once to lock the angle. "}, "tutorial", leftMouse);
				} else {
					Dialogue.okPressed = false;
					tutStep = tutStep + 1;
				}
			} else if (tutStep == 3) {
					if (!Dialogue.okPressed) {
						Screen.lockCursor = false;
						Dialogue.showMessage(new string[] {"Left click again to start the power meter. The power meter will determine how strong your shot is."}, "tutorial", leftMouse);
					} else {
						Dialogue.okPressed = false;
						tutStep = tutStep + 1;
					}
			} else if (tutStep == 4) {
				if (!Dialogue.okPressed) {
					Screen.lockCursor = false;
					Dialogue.showMessage(new string[] {"While the power meter is running, time your left click to fire the shot at the strength you are looking for. This will shoot the trash forward towards the bins."}, "tutorial", leftMouse);
				} else {
					Dialogue.okPressed = false;
					tutStep = tutStep + 1;
				}
			} else if (tutStep == 5) {
				if (!Dialogue.okPressed) {
					Screen.lockCursor = false;
					Dialogue.showMessage(new string[] {
							"There are two different bins infront of you.",
							"The blue bin on the left is for aluminum cans.\nThe green bin on the right are for glass bottles",
							"Please sort your recycleables responsibly!"
						}, "tutorial");
				} else {
					// The last tutorial step relocks the cursor and hands control to the shot
					// cycle.
					Dialogue.okPressed = false;
					Screen.lockCursor = true;
					showTut = false;
				}
			} else if (tutStep == 10) {
				if (!Dialogue.okPressed) {
					Screen.lockCursor = false;
					Dialogue.showMessage(new string[] {"I'm sorry, you do not have any items to recycle. Please play the trash shooter and pick up some cans and bottles!"}, "tutorial");
				} else {
					Dialogue.okPressed = false;
					tutStep = tutStep + 1;
					UnityScript.Lang.UnityRuntimeServices.Invoke(GetComponent("CamFader"), "fadeLoad", new object[] {"repower_openWorld"}, typeof(MonoBehaviour));
				}
			}
		} else if (canPlay) {
			if (!(menuOpened)) {
				int tempRecycles = utils.getRecycles();
				tempRecycles = recycles;
				// Names come from binType 0 to 3 on each bin's first target; OnGUI draws them
				// above the bins.
				if (changeLevel) {
					bins = GameObject.FindGameObjectsWithTag("bin");
					foreach (GameObject g in bins) {
						if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(UnityScript.Lang.UnityRuntimeServices.GetProperty(g.GetComponentInChildren(typeof(target)), "binType"), 0)) {
							g.name = "Any Recycles";
						} else if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(UnityScript.Lang.UnityRuntimeServices.GetProperty(g.GetComponentInChildren(typeof(target)), "binType"), 1)) {
							g.name = "Plastic Bin";
						} else if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(UnityScript.Lang.UnityRuntimeServices.GetProperty(g.GetComponentInChildren(typeof(target)), "binType"), 2)) {
							g.name = "Aluminum Bin";
						} else if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(UnityScript.Lang.UnityRuntimeServices.GetProperty(g.GetComponentInChildren(typeof(target)), "binType"), 3)) {
							g.name = "Glass Bin";
						}
					}
				}
				if (step == 0) {
					currentForce = 0;
					meterTimer = 0;
					meterDirection = true;
					// With nothing left to fire this goes to step 4, and the click check below then
					// leaves it there.
					if (recycles <= 0) {
						step = 4;
					}
					// Mouse look is enabled only in step 0, so the angle can change only while
					// aiming.
					unlock();
					// Step 1 does not see the click that moved it there this frame, because the
					// step branches are exclusive and a button release is reported only in the
					// frame it happens.
					if (step == 0 && Input.GetMouseButtonUp(0)) {
						step = step + 1;
					} else if (step == 0 && Input.GetKeyUp(KeyCode.Space)) {
						step = step + 1;
					}
				} else if (step == 1) {
					@lock();
					// A click while the meter runs stops it and takes the force at the current
					// tick. A click while it is stopped starts it, so one click never does both.
					if (startMeter) {
						if (Input.GetKeyUp(KeyCode.Space) || Input.GetMouseButtonUp(0)) {
							startMeter = false;
							step = step + 1;
							fireForce = forces[currentForce];
						}
					} else {
						if (Input.GetKeyUp(KeyCode.Space) || Input.GetMouseButtonUp(0)) {
							startMeter = true;
						}
					}
					if (startMeter) {
						// The meter moves one tick once more than meterInterval seconds have built
						// up, so it never passes about 20 ticks a second, whatever the frame rate.
						if (!(meterTimer <= meterInterval)) {
							meterTimer = 0;
							if (meterDirection) {
								currentForce = currentForce + 1;
							}
							if (!(meterDirection)) {
								currentForce = currentForce - 1;
							}
							// Direction flips on reaching 23 or 0, so the index runs 0, 1 … 23, 22
							// … 0, 1 and stays inside both 24-entry arrays.
							if (currentForce >= 23) {
								meterDirection = !meterDirection;
							} else if (currentForce <= 0) {
								meterDirection = !meterDirection;
							}
						}
						currentTick = tickTex[currentForce];
						meterTimer += Time.deltaTime;
					}
				} else if (step == 2) {
					// Fires once Time.time has reached timer and no shot is out; fired then keeps
					// this block from firing again until the shot ends.
					if (!(timer > Time.time) && !(fired)) {
						fireForce *= 10;
						fired = true;
						Ray ray = new Ray(firePoint.transform.position,firePoint.transform.forward);
						v = ((GameObject)(Instantiate(currentBullet, firePoint.transform.position, firePoint.transform.rotation)));
						// The bullet spawns at a tenth of its prefab scale, and the fired branch
						// grows it toward three times that prefab scale, closing about 8 percent
						// of the gap per frame at 60 frames a second.
						vScale = v.transform.localScale * 3;
						v.transform.localScale = v.transform.localScale * 0.1f;
						// Launch uses the meter force times 10: tick 12 gives forces 36, so a push
						// of 360 along firePoint's forward, and a spin about z of 540.
						v.rigidbody.AddForce(firePoint.transform.forward * fireForce);
						if (applyWind) {
							windDirection.z = windDirection.z * windPower;
							tempWind = windDirection;
						}
						v.rigidbody.angularVelocity = new Vector3(0, 0, fireForce * 1.5f);
						fireForce = 20;
						meterDirection = true;
						timer = Time.time + waitTime;
						// The count is saved through utils on every shot, so the stored value
						// follows each shot.
						recycles = recycles - 1;
						utils.setRecycles(recycles);
						currentBullet = bullet[(Random.Range(0, UnityScript.Lang.Extensions.get_length(bullet)))];
						// The timer is started by name with 5 and false. Its isFinished, or the
						// bullet's ObjectController reporting collided, ends the shot and returns
						// to step 0.
						UnityScript.Lang.UnityRuntimeServices.Invoke(GetComponent("easyTimer"), "startTimer", new object[] {5, false}, typeof(MonoBehaviour));
					} else if (fired) {
						v.transform.localScale = Vector3.Lerp(v.transform.localScale, vScale, Time.deltaTime * 5);
						if (Boo.Lang.Runtime.RuntimeServices.ToBool(Boo.Lang.Runtime.RuntimeServices.Invoke(GetComponent("easyTimer"), "isFinished", new object[0])) || Boo.Lang.Runtime.RuntimeServices.EqualityOperator(UnityScript.Lang.UnityRuntimeServices.GetProperty(v.GetComponent("ObjectController"), "collided"), true)) {
							fired = false;
							timer = 0;
							step = 0;
						}
					}
				} else if (step == 3) {
					// Step 3 advances level and asks for the bins to be renamed, then returns to
					// aiming.
					level = level + 1;
					changeLevel = true;
					step = 0;
				} else if (step == 4) {
					if (!(Dialogue.okPressed)) {
						Screen.lockCursor = false;
						Dialogue.showFeedback("Level Complete", 10, 0);
					} else {
						utils.addComPoints(10);
						utils.addMoney(0);
						Dialogue.okPressed = false;
						// Moving to step 5 at once makes the 10-point award happen only once
						// before the scene fade.
						step = step + 1;
						UnityScript.Lang.UnityRuntimeServices.Invoke(GetComponent(typeof(CamFader)), "fadeLoad", new object[] {"repower_openWorld"}, typeof(MonoBehaviour));
					}
				}
			} else {
				@lock();
			}
		} else {
			// Without canPlay, the view stays locked, and a nonzero Dialogue.choice becomes the
			// level and starts play.
			@lock();
			level = Dialogue.choice;
			if (level != 0) {
				canPlay = true;
			}
		}
	}

	public virtual void OnGUI () {
		GUI.skin = mainSkin;
		GUIFunctions.drawHUD();
		if (Dialogue.isShowing) {
			Dialogue.OnGUI();
			// Both MouseLook components stay off while any dialog shows, so the view cannot drift
			// behind it.
			Boo.Lang.Runtime.RuntimeServices.SetProperty(GameObject.Find("First Person Controller").GetComponent("MouseLook"), "enabled", false);
			Boo.Lang.Runtime.RuntimeServices.SetProperty(GameObject.Find("Main Camera").GetComponent("MouseLook"), "enabled", false);
		} else {
			if (UnityScript.Lang.Extensions.get_length(bins) != 0) {
				foreach (GameObject bin in bins) {
					Vector3 position = Camera.main.WorldToViewportPoint(bin.transform.position);
					// Label x shifts left 3 pixels per name character as rough centring. The y
					// value flips viewport y, which grows upward, into GUI y, then lifts the label
					// 175 pixels. For example, viewport y 0.5 on a 600-pixel screen gives 600 -
					// 300 - 175 = 125.
					GUI.Label(new Rect(((Screen.width * position.x - (UnityScript.Lang.Extensions.get_length(bin.name) * 3))), Screen.height - Screen.height * position.y - 175, 200, 30), bin.name);
				}
			}
			string bulletText = string.Empty;
			if (canPlay) {
				// Background, power tick and the bullet's mainImage each get their own area at the
				// same rect, so they draw on top of each other instead of stacking down.
				GUILayout.BeginArea(new Rect(20, Screen.height - (gunBG.height + 20), gunBG.width, gunBG.height));
				GUILayout.Label(gunBG, GUILayout.Width(gunBG.width), GUILayout.Height(gunBG.height));
				GUILayout.EndArea();
				GUILayout.BeginArea(new Rect(20, Screen.height - (gunBG.height + 20), gunBG.width, gunBG.height));
				GUILayout.Label(currentTick, GUILayout.Width(currentTick.width), GUILayout.Height(currentTick.height));
				GUILayout.EndArea();
				Texture mainTex = ((Texture)(Boo.Lang.Runtime.RuntimeServices.Coerce(UnityScript.Lang.UnityRuntimeServices.GetProperty(currentBullet.GetComponent("ObjectController"), "mainImage"), typeof(Texture))));
				GUILayout.BeginArea(new Rect(20, Screen.height - (gunBG.height + 20), gunBG.width, gunBG.height));
				GUILayout.Label(mainTex, GUILayout.Width(mainTex.width), GUILayout.Height(mainTex.height));
				GUILayout.EndArea();
				if (step == 0) {
					bulletText = Boo.Lang.Runtime.RuntimeServices.op_Addition(string.Empty, fireForce);
				} else if (step == 2) {
					bulletText = Boo.Lang.Runtime.RuntimeServices.op_Addition(string.Empty, fireForce);
				} else if (step == 3) {
					bulletText = "you've hit the target!! ";
				}
				GUI.Label(new Rect(0, 0, 600, 30), bulletText);
			}
		}
	}

	/// <summary>
	/// Both lock and unlock keep the cursor locked; they differ only in whether the player's and
	/// camera's MouseLook are on.
	/// </summary>
	public virtual void @lock () {
		Screen.lockCursor = true;
		Boo.Lang.Runtime.RuntimeServices.SetProperty(GameObject.Find("First Person Controller").GetComponent("MouseLook"), "enabled", false);
		Boo.Lang.Runtime.RuntimeServices.SetProperty(GameObject.Find("Main Camera").GetComponent("MouseLook"), "enabled", false);
	}

	public virtual void unlock () {
		Screen.lockCursor = true;
		Boo.Lang.Runtime.RuntimeServices.SetProperty(GameObject.Find("First Person Controller").GetComponent("MouseLook"), "enabled", true);
		Boo.Lang.Runtime.RuntimeServices.SetProperty(GameObject.Find("Main Camera").GetComponent("MouseLook"), "enabled", true);
	}

	public virtual void Main () {
	}
}
