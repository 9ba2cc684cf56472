/*
 * Runs a scripted tutorial scene in which the player reads two hotspot maps and then places one
 * solar panel and one wind turbine on a grid of clickable cells. Start builds the cell grid, a
 * name-keyed rating table and the GUI assets, and Update advances the integer `step` through
 * dialogue stages, each waiting on an OK press, a timer or a player choice. Update also casts a
 * mouse ray for cell hovering and placement, driven by `currentAction`. OnGUI draws the menu, maps
 * and adjustment dialogs, and its clicks feed `selectedButton`, `optimalInfo` and `currentAction`
 * back to Update. At the last step the placed devices are handed to `utils.saveDevices` and the
 * open-world scene is loaded.
 */
using System;
using UnityEngine;
using System.Collections;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class gC_tut : MonoBehaviour
{
	public GameObject sphereRadius;
	public GameObject LIDARmodel;
	public GameObject ANAmodel;
	public GameObject SOLARmodel;
	public GameObject WINDmodel;
	public GameObject gridObject;
	/// <summary>
	/// Indexed in menu order: 0 analyzer, 1 LIDAR, 2 solar panel, 3 wind turbine. OnGUI checks only
	/// entries 2 and 3 against `currentMoney` before a device can be created.
	/// </summary>
	public int[] price = new int[4];
	public Material redMaterial;
	public Texture menuBox;
	public Texture rtSolar;
	public Texture rtWind;
	/// <summary>
	/// Index of the menu button last clicked (0–3), or -1 for none; the tutorial steps that wait
	/// for a particular button put it back to -1 when any other value is seen.
	/// </summary>
	public int selectedButton = -1;
	/// <summary>
	/// Set by focusOn during repaint to the index of the button under the mouse; a button click
	/// copies it into `selectedButton`, so the click relies on an earlier hover repaint.
	/// </summary>
	public int hoveredButton;
	private GameObject selectedObject;
	/// <summary>
	/// Device being carried before placement; set to null once its OK button is pressed, so the
	/// next Destroy in OnGUI only removes a device that was never confirmed.
	/// </summary>
	public GameObject putObject;
	/// <summary>
	/// Holds one of the ACTION_ values below; Update switches on its raw numbers 0 (choose), 1
	/// (place) and 2, while OnGUI checks 4 and 5 (solar and wind adjustment).
	/// </summary>
	public int currentAction;
	private readonly int ACTION_CHOOSE = 0;
	private readonly int ACTION_PLACE = 1;
	private readonly int ACTION_INFO = 2;
	private readonly int ACTION_LEAVE = 3;
	private readonly int ACTION_SOLAR = 4;
	private readonly int ACTION_WIND = 5;
	private readonly int ACTION_ASK = 6;
	private readonly int ACTION_CHOOSE_SOLAR = 7;
	private readonly int ACTION_CHOOSE_WIND = 8;
	private float radScale = 3.0f;
	/// <summary>
	/// Each entry is a three-element array [device GameObject, grid cell name, slider value],
	/// pushed when an adjustment dialog's OK is pressed.
	/// </summary>
	private UnityScript.Lang.Array deviceList = new UnityScript.Lang.Array();
	private UnityScript.Lang.Array radiusList = new UnityScript.Lang.Array();
	private object deviceStruct;
	private int iteration = 0;
	private RaycastHit hit;
	private bool collidingAnotherObject;
	private string dText;
	public Vector3[] prePos;
	public Vector3[] preRot;
	public Vector3[] preScale;
	public float countingTime;
	/// <summary>
	/// Maps a cell name such as "2,-1" to a two-element array: index 0 is the solar rating, index 1
	/// the wind rating; every cell starts at 1 and setOptimal raises chosen cells to 10.
	/// </summary>
	private Hashtable gridHash;
	private Ray ray;
	/// <summary>
	/// Slider value shared by both adjustment dialogs, range 0–45; reset to 0 whenever a placement
	/// click starts a new adjustment.
	/// </summary>
	private int inputSlider = 0;
	/// <summary>
	/// Name of the cell where the current device was dropped, stored into its deviceList entry.
	/// </summary>
	private string parentGrid;
	private object mainSkin;
	private object[] buttons;
	private int guiX;
	private int guiY;
	private int guiWidth;
	private int guiHeight;
	private string[] buttonText = new string[] {"Solar Analyzer","LIDAR","Solar Panel","Wind Turbine"};
	private GUIContent[] selectedContent;
	public Texture oilBar;
	private int currentMoney;
	/// <summary>
	/// Placement guard: set on a menu click and in choose mode, cleared only on mouse-up in place
	/// mode, so the press that picked a device cannot also drop it.
	/// </summary>
	private bool clicked;
	/// <summary>
	/// Cells indexed [w, h], filled by initGrid; Start reads it back by the same 20 × 10 bounds.
	/// </summary>
	public GameObject[,] gridList;
	public UnityScript.Lang.Array gridInfo;
	public bool editMode = false;
	/// <summary>
	/// The single grid cell whose renderer is currently shown; switching cells hides the old one
	/// first, so at most one cell tracked here is visible.
	/// </summary>
	public GameObject renderingGrid;
	/// <summary>
	/// Tutorial stage, 0 through 15, advanced only inside Update's step switch; OnGUI draws the
	/// menu only once it is above 1.
	/// </summary>
	public int step = 0;
	public bool menuOpened = false;
	private int gW;
	private int gH;
	private GUIStyle menuStyle;
	private GUIStyle menuButtonStyle;
	private GUIStyle menuButtonTextStyle;
	private GUIStyle coordinateStyle;
	private GUIStyle coordTextStyle;
	private GUIStyle productionStyle;
	private GUIStyle inputStyle;
	private Texture chart;
	private Texture solarMap;
	private Texture windMap;
	private Texture okButton;
	private Texture coord;
	private Texture camBorder;
	private Texture infoBox;
	private Texture analyzerButton;
	private Texture lidarButton;
	private Texture solarButton;
	private Texture windButton;
	private Texture analyzerButtonU;
	private Texture lidarButtonU;
	private Texture solarButtonU;
	private Texture windButtonU;
	private Texture analyzerButtonS;
	private Texture lidarButtonS;
	private Texture solarButtonS;
	private Texture windButtonS;
	private Texture inputBox;
	private Color textColorN;
	private Color textColorU = new Color(0.79f, 1.00f, 0.972f, 1.0f);
	private Color textColorS = new Color(0.921f, 0.478f, 0.2588f, 1.0f);
	/// <summary>
	/// 0 shows no map, 1 the solar hotspot map, 2 the wind hotspot map.
	/// </summary>
	private int graphShowing;
	/// <summary>
	/// 0 hides the info box; 1–6 pick a solar hotspot and 7–12 a wind hotspot, set by the invisible
	/// buttons over the maps.
	/// </summary>
	private int optimalInfo = 0;
	private Texture productionBar;
	private float oilAmount;
	private float productionAmount;
	/// <summary>
	/// Scene objects found by name in Start; the adjustment dialogs rotate or raise these rather
	/// than `putObject`.
	/// </summary>
	private GameObject solarPanel;
	private GameObject windTurbine;
	/// <summary>
	/// Per-button gates: a disabled button is still drawn, but its click is ignored because the
	/// flag is tested after GUILayout.Button.
	/// </summary>
	private bool enableSA = false;
	private bool enableLI = false;
	private bool enableSP = false;
	private bool enableWT = false;
	
	/// <summary>
	/// Builds one description label per menu entry, appending the matching `price` element as it
	/// stands when the constructor runs.
	/// </summary>
	public gC_tut()
	{
		selectedContent = new GUIContent[] {new GUIContent("Description for Solar Analyzer - $" + price[0]),new GUIContent("Description for LIDAR- $" + price[1]),new GUIContent("Description for Solar Panel - $" + price[2]),new GUIContent("Description for Wind Turbine - $" + price[3])};
	}
	
	/// <summary>
	/// Order matters here: initGrid must fill `gridList` before the loop below reads it, and
	/// setOptimal must run last because it indexes `gridHash` entries that the loop creates.
	/// </summary>
	public virtual void  Start ()
	{
		enableSA = false;
		enableLI = false;
		enableSP = false;
		enableWT = false;
		solarPanel = GameObject.Find("Solar Unit");
		windTurbine = GameObject.Find("windSetup");
		// Oil starts at 100 and hydrogen at 0; step 15 sets the same values again before leaving
		// the scene.
		utils.setOil(100);
		utils.setHydrogen(0);
		graphShowing = 0;
		step = 0;
		mainSkin = Resources.Load("realSkin");
		buttons = new object[4];
		buttons = new UnityEngine.Object[] {Resources.Load("analyzer_icon"),Resources.Load("lidar_icon"),Resources.Load("solar_icon"),Resources.Load("windmill_icon")};
		radiusList[1000] = 0;
		currentMoney = utils.getMoney();
		// Right-hand quarter of the screen; e.g. at 1280 wide, guiX = 1280 - 320 = 960 and
		// guiWidth = 320 - 10 = 310.
		guiX = Screen.width - (Screen.width/4);
		guiY = 10;
		guiWidth = (Screen.width/4) - 10;
		guiHeight = 640;
		editMode = false;
		// 20 × 10 cells, matching the bounds of the loop below.
		initGrid(20,10);
		selectedButton = -1;
		menuStyle = new GUIStyle();
		menuStyle.normal.background = (Texture2D)menuBox;
		menuStyle.padding = new RectOffset(52,0,42,0);
		productionBar = (Texture)Resources.Load("ProductionRate");
		productionStyle = new GUIStyle();
		productionStyle.normal.background = (Texture2D)productionBar;
		Font menuButtonFont = (Font)Resources.Load("buttons/avgardm");
		chart = (Texture)Resources.Load("other/chart");
		coord = (Texture)Resources.Load("other/coord");
		camBorder = (Texture)Resources.Load("other/camera");
		okButton = (Texture)Resources.Load("buttons/Button_OK_off");
		solarMap = (Texture)Resources.Load("other/Coordinate_graph_SolarHotspots");
		windMap = (Texture)Resources.Load("other/Coordinate_graph_LIDARHotspots");
		analyzerButtonU = (Texture)Resources.Load("buttons/analyzer_unselected");
		lidarButtonU = (Texture)Resources.Load("buttons/lidar_unselected");
		solarButtonU = (Texture)Resources.Load("buttons/solarpanel_unselected");
		windButtonU = (Texture)Resources.Load("buttons/windmill_unselected");
		analyzerButtonS = (Texture)Resources.Load("buttons/analyzer_selected");
		lidarButtonS = (Texture)Resources.Load("buttons/lidar_selected");
		solarButtonS = (Texture)Resources.Load("buttons/solarpanel_selected");
		windButtonS = (Texture)Resources.Load("buttons/windmill_selected");
		infoBox = (Texture)Resources.Load("PopUp_256x169_left");
		inputBox = (Texture)Resources.Load("other/PopUp_500x256");
		textColorN = textColorU;
		analyzerButton = analyzerButtonU;
		lidarButton = lidarButtonU;
		solarButton = solarButtonU;
		windButton = windButtonU;
		menuButtonStyle = new GUIStyle(GUIStyle.none);
		menuButtonStyle.normal.textColor = textColorN;
		menuButtonTextStyle = new GUIStyle(menuButtonStyle);
		menuButtonTextStyle.normal.textColor = textColorN;
		menuButtonTextStyle.font = menuButtonFont;
		menuButtonTextStyle.alignment = TextAnchor.UpperLeft;
		menuButtonTextStyle.contentOffset = new Vector2(0,-2);
		menuButtonTextStyle.fontSize = 12;
		coordinateStyle = new GUIStyle();
		coordinateStyle.normal.background = (Texture2D)coord;
		coordinateStyle.padding = new RectOffset(12,0,18,0);
		inputStyle = new GUIStyle();
		inputStyle.normal.background = (Texture2D)inputBox;
		inputStyle.padding = new RectOffset(64,0,64,0);
		inputStyle.alignment = TextAnchor.UpperCenter;
		gridHash = new Hashtable();
		// Keys the rating table by each cell's name, which initGrid set to "x,y".
		for (int i = 0; i < 20; i++) {
			for (int j = 0; j < 10; j++) {
				// A fresh array per cell, so raising one cell's rating in setOptimal leaves the
				// others at 1.
				gridInfo = new UnityScript.Lang.Array(new object[] {1,1});
				gridHash.Add(((GameObject) gridList.GetValue(i,j)).name,gridInfo);
			}
		}
		// Marks six solar and six wind hotspots; their names match the coordinates printed in
		// OnGUI's info box.
		setOptimal();
}
	
	public virtual void  Update ()
	{
		// Escape and F5 are checked every frame before the tutorial logic; F5 unlocks the cursor
		// and starts the fade that loads the open-world scene.
		if (Input.GetKeyUp(KeyCode.Escape)) {
			Application.Quit();
		}
		
		if (Input.GetKeyUp(KeyCode.F5)) {
			Screen.lockCursor = false;
			StartCoroutine(((CamFader) GetComponent("CamFader")).fadeLoad("repower_openWorld"));
		}
		
		// Tutorial state machine. A dialogue stage calls showMessage every frame until
		// Dialogue.okPressed turns true, then bumps `step` and clears the flag so the next stage
		// starts unanswered.
		switch (step) {
			case 0:
				if (!Dialogue.okPressed) {
					Dialogue.showMessage(new UnityScript.Lang.Array(new String[] {"We've already received data from the analyzers. I am needed back at the lab, but since you're here you can analyze the data.",
					            "In order to produce hydrogen, we will use the powers of the wind and sun.",
					            "By placing solar panels and setting up wind turbines, we can convert water into Hydrogen through a process known as Electrolysis.",
					            "Use the data to assist you in finding ideal locations to place both Solar panels and Wind Turbines.",
					            "After they are placed, We will soon be producing wondrous amounts of Hydrogen, it has indeed been a great day for science!"}),"drV");
				} else {
					step++;
					Dialogue.okPressed = false;
				}
				break;
				
			case 1:
				// Runs for a single frame: it sets the objective, enables the analyzer button and
				// moves straight to step 2.
				Dialogue.setObjective("Click the Solar Analyzer ");
				enableSA = true;
				step++;
				Dialogue.okPressed = false;
				break;
				
			case 2:
				// Waits for the analyzer (button 0); any other selection is reset to -1 so only
				// that button counts.
				if (selectedButton == 0) {
					step++;
					((easyTimer) GetComponent("easyTimer")).startTimer(2,false);
					Dialogue.showObjective = false;
				} else {
					selectedButton = -1;
				}
				break;
				
			case 3:
				// Shows the solar map at once, while the explanation waits until the 2-second
				// timer started at step 2 finishes.
				graphShowing = 1;
				if (((easyTimer) GetComponent("easyTimer")).isFinished()) {
					if (!Dialogue.okPressed) {
						Dialogue.showMessage(new UnityScript.Lang.Array(new String[] {"The graph shows spots on the map that would be good to put down a solar panel.",
						            "If you click on the red spots, you can see more information on that spot."}),"tutorial");
					} else {
						step++;
						Dialogue.okPressed = false;
						Dialogue.setObjective("Click on a Red Spot");
					}
				}
				break;
				
			case 4:
				// Advances as soon as any hotspot button in OnGUI sets `optimalInfo`.
				if (optimalInfo != 0) {
					Dialogue.showObjective = false;
					((easyTimer) GetComponent("easyTimer")).startTimer(2,false);
					step++;
				}
				break;
				
			case 5:
				if (((easyTimer) GetComponent("easyTimer")).isFinished()) {
					if (!Dialogue.okPressed) {
						Dialogue.showMessage(new UnityScript.Lang.Array(new String[] {"Now click on the Solar Panel button, and place it at the coordinates shown in the information box."}),"tutorial");
					} else {
						step++;
						enableSP = true;
						Dialogue.setObjective("Click on Solar Panel");
						Dialogue.okPressed = false;
					}
				}
				break;
				
			case 6:
				// Once the panel is chosen, clicking a cell moves to ACTION_SOLAR and the angle
				// explanation shows; pressing OK in the dialog returns to ACTION_CHOOSE, which
				// completes this step.
				if (selectedButton == 2) {
					Dialogue.setObjective("Place the Solar Panel");
					if (currentAction == ACTION_CHOOSE) {
						((easyTimer) GetComponent("easyTimer")).startTimer(2,false);
						step++;
						Dialogue.okPressed = false;
					} else if (currentAction == ACTION_SOLAR) {
						if(!Dialogue.okPressed) {
							Dialogue.showMessage(new UnityScript.Lang.Array(new String[] {"Solar panels need to be faced at a certain angle to absorb the most amount of sunlight",
							            "Without the best angle, the solar panel will only produce half as much hydrogen.",
							            "Use the slider to rotate the panel to its best angle"}),"tutorial");
						}
					}
				} else {
					selectedButton = -1;
				}
				break;
				
			case 7:
				if (((easyTimer) GetComponent("easyTimer")).isFinished()) {
					// Clearing `optimalInfo` hides the solar info box before the LIDAR part
					// begins.
					optimalInfo = 0;
					if (!Dialogue.okPressed) {
						Dialogue.showMessage(new UnityScript.Lang.Array(new String[] {"Now click on the 3D Wind LIDAR form the menu to look at the data for the wind."}),"tutorial");
					} else {
						step++;
						Dialogue.okPressed = false;
						// Swaps the enabled buttons so that only LIDAR can be clicked next.
						enableSA = false;
						enableSP = false;
						enableLI = true;
						Dialogue.setObjective("Click the 3D Wind LIDAR");
					}
				}
				break;
				
			case 8:
				// Same gate as step 2, but for the LIDAR button (index 1).
				if (selectedButton == 1) {
					step++;
					((easyTimer) GetComponent("easyTimer")).startTimer(2,false);
					Dialogue.showObjective = false;
				} else {
					selectedButton = -1;
				}
				break;
				
			case 9:
				// Switches to the wind map; clicks on it set `optimalInfo` to 7–12.
				graphShowing = 2;
				if (((easyTimer) GetComponent("easyTimer")).isFinished()) {
					if (!Dialogue.okPressed) {
						Dialogue.showMessage(new UnityScript.Lang.Array(new String[] {"This graph shows spots on the map that would be good to put down a wind turbine.",
						            "If you click on the green spots, you can see more information on that spot."}),"tutorial");
					} else {
						step++;
						Dialogue.okPressed = false;
						Dialogue.setObjective("Click on a Green Spot");
					}
				}
				break;
				
			case 10:
				if (optimalInfo != 0) {
					Dialogue.showObjective = false;
					((easyTimer) GetComponent("easyTimer")).startTimer(2,false);
					step++;
				}
				break;
				
			case 11:
				if (((easyTimer) GetComponent("easyTimer")).isFinished()) {
					if (!Dialogue.okPressed) {
						Dialogue.showMessage(new UnityScript.Lang.Array(new String[] {"Now click on the wind turbine button, and place it at the coordinates and height shown in the information box."}),"tutorial");
					} else {
						step++;
						enableWT = true;
						Dialogue.setObjective("Click on Wind Turbine");
						Dialogue.okPressed = false;
					}
				}
				break;
				
			case 12:
				// Mirrors step 6 for the turbine: ACTION_WIND shows the height explanation and a
				// return to ACTION_CHOOSE completes the step.
				if (selectedButton == 3) {
					Dialogue.setObjective("Place the Wind Turbine");
					if (currentAction == ACTION_CHOOSE) {
						step++;
						((easyTimer) GetComponent("easyTimer")).startTimer(2,false);
						Dialogue.okPressed = false;
					} else if (currentAction == ACTION_WIND) {
						if(!Dialogue.okPressed) {
							Dialogue.showMessage(new UnityScript.Lang.Array(new String[] {"Wind turbines rely on wind to power them. Higher wind speeds and higher wind density create more force to spin the wind turbines. This creates more energy from the wind turbine.",
							            "The 3D Wind LIDAR gives us information on which height has the most wind density, and is the best height for a wind turbine.",
							            "At other heights there will still be wind, but the wind turbine will only produce half as much hydrogen",
							            "Use the slider bar to adjust the height of the wind turbine to the best height"}),"tutorial");
						}
					}
				} else {
					selectedButton = -1;
				}
				break;
				
			case 13:
				// After the 2-second timer, clears the info box and disables the analyzer, LIDAR
				// and panel buttons before the closing message.
				if (((easyTimer) GetComponent("easyTimer")).isFinished()) {
					optimalInfo = 0;
					Dialogue.okPressed = false;
					enableSA = false;
					enableSP = false;
					enableLI = false;
					step++;
				}
				break;
				
			case 14:
				if (!Dialogue.okPressed) {
					Dialogue.showMessage(new UnityScript.Lang.Array(new String[] {"Good job.",
					        "It takes a while for the hydrogen to produce.",
					        "These solar panels and wind turbines are not free. You will need more money to build up your facility",
					        "Play games in the open world to raise money"}),"tutorial");
				} else {
					step++;
					Dialogue.okPressed = false;
				}
				break;
				
			// Final step, with no further increment. It copies every deviceList entry into three
			// parallel arrays and hands them to utils.saveDevices before loading the open world.
			case 15:
				GameObject[] saveList = null;
				int[] priceList = null;
				string[] typeList = null;
				saveList = new GameObject[deviceList.length];
				priceList = new int[deviceList.length];
				typeList = new String[deviceList.length];
				for (int i = 0; i < deviceList.length; i++) {
					// Element 0 is the device, element 1 the cell name (stored into typeList) and
					// element 2 the slider value (stored into priceList).
					saveList[i] = (GameObject)((UnityScript.Lang.Array)deviceList[i])[0];
					typeList[i] = (String)((UnityScript.Lang.Array)deviceList[i])[1];
					priceList[i] = (int)((UnityScript.Lang.Array)deviceList[i])[2];
				}
				utils.saveDevices(saveList,typeList,priceList);
				utils.setOil(100);
				utils.setHydrogen(0);
				StartCoroutine(((CamFader) GetComponent("CamFader")).fadeLoad("repower_openWorld"));
				break;

		}
		
		// Cell picking runs only while no menu is open; the ray comes from the camera named
		// "mainCam" through the current mouse position.
		if (!menuOpened) {
			ray = GameObject.Find("mainCam").camera.ScreenPointToRay(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
			
			// The M key adds 100 money and refreshes the cached `currentMoney` used by the buy
			// checks in OnGUI.
			if (Input.GetKeyDown(KeyCode.M)) {
				utils.addMoney(100);
				currentMoney = utils.getMoney();
			}
			
			// 0 is ACTION_CHOOSE, 1 is ACTION_PLACE and 2 is ACTION_INFO; the adjustment actions 4
			// and 5 match no case here, so picking pauses while a dialog is open.
			switch (currentAction) {
				case 0:
					// Keeps `clicked` set while browsing, so entering place mode always needs a
					// fresh mouse-up first.
					clicked = true;
					if (Physics.Raycast(ray, out hit) && !editMode) {
						if (hit.transform.gameObject.tag == "gridObject") {
							// Only a change of hovered cell does work: the old cell's renderer is
							// hidden and the new one shown, and a hit on a non-grid object hides
							// the current one.
							if (renderingGrid != hit.transform.gameObject) {
								if (renderingGrid != null) {
									renderingGrid.renderer.enabled = false;
									renderingGrid = hit.transform.gameObject;
									renderingGrid.renderer.enabled = true;
								} else { // first time
									renderingGrid = hit.transform.gameObject;
									renderingGrid.renderer.enabled = true;
								}
							}
						} else if (renderingGrid) {
							renderingGrid.renderer.enabled = false;
						}
					}
					break;
					
				case 1:
					// Releasing the mouse re-arms placement; see `clicked`.
					if (Input.GetMouseButtonUp(0)) {
						clicked = false;
					}
					if (Physics.Raycast(ray, out hit) && !editMode) {
						if (hit.transform.gameObject.tag == "gridObject") {
							if (renderingGrid != hit.transform.gameObject) {
								if (renderingGrid != null) {
									renderingGrid.renderer.enabled = false;
									renderingGrid = hit.transform.gameObject;
									renderingGrid.renderer.enabled = true;
									// The carried device snaps to the centre of the hovered cell
									// each time the hover moves to a new cell.
									putObject.transform.position = renderingGrid.transform.position;
									print("placing object");
								} else { // first time
									renderingGrid = hit.transform.gameObject;
									renderingGrid.renderer.enabled = true;
									putObject.transform.position = renderingGrid.transform.position;
									print("placing object 2");
								}
							}
							// Fires on a mouse press after a release in place mode, only over a
							// grid cell and when `collidingAnotherObject` is false.
							if (Input.GetMouseButtonDown(0) && !clicked && !collidingAnotherObject) {
								inputSlider = 0;
								parentGrid = renderingGrid.name;
								// The tag set by createSOLAR or createWIND decides which
								// adjustment dialog opens.
								if (putObject.tag == "PANEL") {
									currentAction = ACTION_SOLAR;
								} else if (putObject.tag == "WIND") {
									currentAction = ACTION_WIND;
								}
							}
						} else if (renderingGrid) {
							renderingGrid.renderer.enabled = false;
						}
					}
					break;
					
				// Info mode returns from Update before any later per-frame work.
				case 2:
					return;
			}
		}
	}
	
	public virtual void  OnGUI ()
	{
		// Dialogue draws first; while it shows a message, the menu, maps and dialogs are skipped
		// for that frame.
		GUI.skin = (GUISkin)mainSkin;
		GUIFunctions.drawHUD();
			
		if (Dialogue.isShowing) {
			Dialogue.OnGUI();
		} else {
			if (Dialogue.showObjective) {
				Dialogue.OnGUI();
			}
			
			// The menu first appears at step 2, after the step-1 frame has enabled the analyzer.
			if (step > 1) {
				GUI.depth = 0;
				// Production Bar
				GUILayout.BeginArea(new Rect(Screen.width - (productionBar.width + 10),10,productionBar.width, productionBar.height));
				GUILayout.BeginVertical(productionStyle, GUILayout.Width(productionBar.width), GUILayout.Height(productionBar.height));
				GUILayout.Label("",new GUILayoutOption[] {});
				GUILayout.EndVertical();
				GUILayout.EndArea();
				
				// Menu Box
				GUILayout.BeginArea(new Rect(Screen.width - 189, Screen.height - 461, 189, 454));
				GUILayout.BeginVertical(menuStyle, GUILayout.Width(menuBox.width), GUILayout.Height(menuBox.height));	
				GUILayout.Label ("Solar Analyzer", menuButtonTextStyle);
				// The button is drawn and tested before the enable flag, so it still renders while
				// disabled but its click does nothing.
				if (GUILayout.Button(analyzerButton, menuButtonStyle , GUILayout.Width(64), GUILayout.Height(64))&& enableSA)
				{
					clicked = true;
					// Takes the index set by focusOn on an earlier repaint, not an index tied to
					// this button.
					selectedButton = hoveredButton;
				}
				// The hover test runs on Repaint because GUILayoutUtility.GetLastRect holds the
				// laid-out rect only during that event.
				if (Event.current.type == EventType.Repaint) {
					// this is the code that highlights the button when the mouse hovers over the widget, without delaying
					if (GUILayoutUtility.GetLastRect().Contains(Event.current.mousePosition ))
					{
						focusOn(1);
					}
					else {
						// set default texture to analyzerButtonU;
						analyzerButton = analyzerButtonU;
					}
				}
				GUILayout.Space(16);
				GUILayout.Label("3D Wind LIDAR", menuButtonTextStyle);
				if (GUILayout.Button(lidarButton , menuButtonStyle , GUILayout.Width(64), GUILayout.Height(64))&& enableLI)
				{
					clicked = true;
					selectedButton = hoveredButton;
				}
				if (Event.current.type == EventType.Repaint) {
					// this is the code that highlights the button when the mouse hovers over the widget, without delaying
					if (GUILayoutUtility.GetLastRect().Contains(Event.current.mousePosition ))
					{
						focusOn(2);
					}
					else {
						// set default texture to lidarButtonU;
						lidarButton = lidarButtonU;
					}
				}
				GUILayout.Space(16);
				GUILayout.Label("Solar Panel", menuButtonTextStyle);
				// Creates a new panel on each accepted click, in place of any device held and not
				// yet placed, and switches to place mode (1, ACTION_PLACE).
				if (GUILayout.Button(solarButton , menuButtonStyle, GUILayout.Width(64), GUILayout.Height(64))&& (currentMoney >= price[2]) && enableSP)
				{
					clicked = true;
					selectedButton = hoveredButton;
					// Destroying first discards any device that was picked but not yet confirmed,
					// so only one unconfirmed device exists.
					Destroy(putObject);
					putObject = (GameObject)createSOLAR();
					currentAction = ACTION_PLACE;
				}
				if (Event.current.type == EventType.Repaint) {
					// this is the code that highlights the button when the mouse hovers over the widget, without delaying
					if (GUILayoutUtility.GetLastRect().Contains(Event.current.mousePosition ))
					{
						focusOn(3);
					}
					else {
						// set default texture to solarButtonU;
						solarButton = solarButtonU;
					}
				}
				GUILayout.Space(16);
				GUILayout.Label("Wind Turbine", menuButtonTextStyle);
				if (GUILayout.Button(windButton, menuButtonStyle, GUILayout.Width(64), GUILayout.Height(64))&& (currentMoney >= price[3]) && enableWT)
				{
					clicked = true;
					selectedButton = hoveredButton;
					Destroy(putObject);
					putObject = (GameObject)createWIND();
					currentAction = ACTION_PLACE;
				}
				if (Event.current.type == EventType.Repaint) {
					// this is the code that highlights the button when the mouse hovers over the widget, without delaying
					if (GUILayoutUtility.GetLastRect().Contains(Event.current.mousePosition ))
					{
						focusOn(4);
					}
					else {
						// set default texture to windButtonU;
						windButton = windButtonU;
					}
				}
				GUILayout.EndVertical();
				GUILayout.EndArea();
				
				GUIStyle invisButtonStyle = new GUIStyle(GUIStyle.none);
				// Angle dialog for a dropped panel: its OK records the device and returns to
				// choose mode.
				if (currentAction == ACTION_SOLAR) {
					GUILayout.BeginArea(new Rect((Screen.width/2)-(inputBox.width/2),(Screen.height/2)-inputBox.height,inputBox.width,inputBox.height));
					GUILayout.BeginVertical(inputStyle, GUILayout.Width(inputBox.width), GUILayout.Height(inputBox.height));
					Dialogue.setObjective("Adjust panel angle");
					GUILayout.Label("Angle: " + inputSlider);
					// Whole degrees 0–45; the scene panel below is set to an X rotation of 90
					// minus this, e.g. a slider of 15 gives 75 degrees.
					inputSlider = (int)GUILayout.HorizontalSlider(inputSlider, 0, 45,GUILayout.Width(300));
					GUILayout.Space(20);
					GUILayout.BeginHorizontal();
					GUILayout.Space(125);
					if (GUILayout.Button(okButton, invisButtonStyle))
					{
						// Entry order [device, cell name, angle] is the layout that step 15 reads
						// back by index.
						deviceStruct = new UnityScript.Lang.Array();
						((UnityScript.Lang.Array)deviceStruct).push(putObject);
						((UnityScript.Lang.Array)deviceStruct).push(parentGrid);
						((UnityScript.Lang.Array)deviceStruct).push(inputSlider);
						deviceList.push(deviceStruct);
						currentMoney = utils.getMoney();
						currentAction = ACTION_CHOOSE;
						// Clearing the reference keeps the next buy from destroying the panel just
						// confirmed.
						putObject = null;
					}
					GUILayout.EndHorizontal();
					GUILayout.EndVertical();
					GUILayout.EndArea();
					
					// rotate the mesh based on inputSlider
					solarPanel.transform.rotation = Quaternion.Euler(90 - inputSlider,-270,-90);
				}
				
				// Height dialog for a dropped turbine, built like the angle dialog and storing the
				// slider value in the same slot.
				if (currentAction == ACTION_WIND) {
					GUILayout.BeginArea(new Rect((Screen.width/2)-(inputBox.width/2),(Screen.height/2)-inputBox.height,inputBox.width,inputBox.height));
					GUILayout.BeginVertical(inputStyle, GUILayout.Width(inputBox.width), GUILayout.Height(inputBox.height));
					Dialogue.setObjective("Adjust turbine height");
					GUILayout.Label("Height: " + inputSlider);
					inputSlider = (int)GUILayout.HorizontalSlider(inputSlider, 0, 45, GUILayout.Width(300));
					GUILayout.Space(20);
					GUILayout.BeginHorizontal();
					GUILayout.Space(125);
					if (GUILayout.Button(okButton, invisButtonStyle))
					{
						deviceStruct = new UnityScript.Lang.Array();
						((UnityScript.Lang.Array)deviceStruct).push(putObject);
						((UnityScript.Lang.Array)deviceStruct).push(parentGrid);
						((UnityScript.Lang.Array)deviceStruct).push(inputSlider);
						deviceList.push(deviceStruct);
						currentMoney = utils.getMoney();
						currentAction = ACTION_CHOOSE;
						putObject = null;
					}
					GUILayout.EndHorizontal();
					GUILayout.EndVertical();
					GUILayout.EndArea();
					
					// raise the turbine based on inputSlider
					float height = 48.91726f + inputSlider/10f;
					Vector3 position = windTurbine.transform.position;
					position.y = height;
					windTurbine.transform.position = position;
				}
				
				GUIStyle barHolder = new GUIStyle(GUIStyle.none);
				// Info box placed to the left of the map; its label pair depends on which hotspot
				// set `optimalInfo`.
				if (optimalInfo != 0) {
					//Info
					GUIStyle barStyle = new GUIStyle(menuButtonStyle);
					barStyle.normal.background = (Texture2D)infoBox;
					barStyle.padding = new RectOffset(42,0,48,0);
					GUILayout.BeginArea(new Rect(Screen.width - (menuBox.width + solarMap.width + infoBox.width), Screen.height - 189, infoBox.width,infoBox.height));
					GUILayout.BeginVertical(barStyle, GUILayout.Width(infoBox.width), GUILayout.Height(infoBox.height));
					GUILayout.BeginVertical();
					// Cases 1–6 list the solar hotspots with angles and 7–12 the wind hotspots
					// with heights, matching the cells raised in setOptimal.
					switch (optimalInfo) {
						case 1:
							GUILayout.Label("coordinates: (2, 2)");
							GUILayout.Label("best angle: 15");
							break;
						case 2:
							GUILayout.Label("coordinates: (0, 0)");
							GUILayout.Label("best angle: 20");
							break;
						case 3:
							GUILayout.Label("coordinates: (3, 0)");
							GUILayout.Label("best angle: 25");
							break;
						case 4:
							GUILayout.Label("coordinates: (-2, -1)");
							GUILayout.Label("best angle: 20");
							break;
						case 5:
							GUILayout.Label("coordinates: (-1, -1)");
							GUILayout.Label("best angle: 20");
							break;
						case 6:
							GUILayout.Label("coordinates: (2, -1)");
							GUILayout.Label("best angle: 25");
							break;
						case 7:
							GUILayout.Label("coordinates: (8, 1)");
							GUILayout.Label("best height: 15");
							break;
						case 8:
							GUILayout.Label("coordinates: (4, 0)");
							GUILayout.Label("best height: 20");
							break;
						case 9:
							GUILayout.Label("coordinates: (4,-1)");
							GUILayout.Label("best height: 20");
							break;
						case 10:
							GUILayout.Label("coordinates: (-1, -3)");
							GUILayout.Label("best height: 25");
							break;
						case 11:
							GUILayout.Label("coordinates: (-2, -4)");
							GUILayout.Label("best height: 25");
							break;
						case 12:
							GUILayout.Label("coordinates: (2, -4)");
							GUILayout.Label("best height: 30");
							break;
						default:
							GUILayout.Label("  ");
							GUILayout.Label("  ");
							break;
					}
					GUILayout.EndVertical();
					GUILayout.EndVertical();
					GUILayout.EndArea();
				}
				
				// Maps are hidden while an adjustment dialog is open, and the camera view below
				// takes their place.
				if ((graphShowing != 0) && (currentAction != ACTION_WIND) && (currentAction != ACTION_SOLAR)){
					//Info
					switch (graphShowing) {
						case 1:
							GUILayout.BeginArea(new Rect(Screen.width - (menuBox.width + solarMap.width),Screen.height - (solarMap.height + 10),solarMap.width,solarMap.height));
							GUILayout.Label(solarMap, GUILayout.Width(solarMap.width), GUILayout.Height(solarMap.height));
							GUILayout.EndArea();
							
							GUILayout.BeginArea(new Rect(Screen.width - 688, Screen.height - 320, Screen.width, Screen.height));
							GUILayout.BeginVertical();
							GUILayout.Space(90);
							GUILayout.BeginHorizontal();
							GUILayout.Space(356);
							// Invisible 16 × 16 buttons placed with fixed spacings over the map
							// image; each marks one hotspot and only sets `optimalInfo`.
							if (GUILayout.Button(" ", barHolder, GUILayout.Width(16), GUILayout.Height(16))) {
								optimalInfo = 1;
							}
							GUILayout.EndHorizontal();
							GUILayout.Space(21);
							GUILayout.BeginHorizontal();
							GUILayout.Space(316);
							if (GUILayout.Button(" ", barHolder, GUILayout.Width(16), GUILayout.Height(16))) {
								optimalInfo = 2;
							}
							GUILayout.Space(42);
							if (GUILayout.Button(" ", barHolder, GUILayout.Width(16), GUILayout.Height(16))) {
								optimalInfo = 3;
							}
							GUILayout.EndHorizontal();
							GUILayout.Space(6);
							GUILayout.BeginHorizontal();
							GUILayout.Space(276);
							if (GUILayout.Button(" ", barHolder, GUILayout.Width(16), GUILayout.Height(16))) {
								optimalInfo = 4;
							}
							GUILayout.Space(2);
							if (GUILayout.Button(" ", barHolder, GUILayout.Width(16), GUILayout.Height(16))) {
								optimalInfo = 5;
							}
							GUILayout.Space(42);
							if (GUILayout.Button(" ", barHolder, GUILayout.Width(16), GUILayout.Height(16))) {
								optimalInfo = 6;
							}
							GUILayout.EndHorizontal();
							GUILayout.EndVertical();
							GUILayout.EndArea();
							break;
						
						case 2:
							GUILayout.BeginArea(new Rect(Screen.width - (menuBox.width + windMap.width),Screen.height - (windMap.height + 10),windMap.width,windMap.height));
							GUILayout.Label(windMap, GUILayout.Width(windMap.width), GUILayout.Height(windMap.height));
							GUILayout.EndArea();
							
							GUILayout.BeginArea(new Rect(Screen.width - 688, Screen.height - 320, Screen.width, Screen.height));
							GUILayout.BeginVertical();
							GUILayout.Space(110);
							GUILayout.BeginHorizontal();
							GUILayout.Space(460);
							if (GUILayout.Button(" ", barHolder, GUILayout.Width(16), GUILayout.Height(16))) {
								optimalInfo = 7;
							}
							GUILayout.EndHorizontal();
							GUILayout.Space(2);
							GUILayout.BeginHorizontal();
							GUILayout.Space(398);
							if (GUILayout.Button(" ", barHolder, GUILayout.Width(16), GUILayout.Height(16))) {
								optimalInfo = 8;
							}
							GUILayout.EndHorizontal();
							GUILayout.BeginHorizontal();
							GUILayout.Space(398);
							if (GUILayout.Button(" ", barHolder, GUILayout.Width(16), GUILayout.Height(16))) {
								optimalInfo = 9;
							}
							GUILayout.EndHorizontal();
							GUILayout.Space(36);
							GUILayout.BeginHorizontal();
							GUILayout.Space(296);
							if (GUILayout.Button(" ", barHolder, GUILayout.Width(16), GUILayout.Height(16))) {
								optimalInfo = 10;
							}
							GUILayout.EndHorizontal();
							GUILayout.Space(2);
							GUILayout.BeginHorizontal();
							GUILayout.Space(276);
							if (GUILayout.Button(" ", barHolder, GUILayout.Width(16), GUILayout.Height(16))) {
								optimalInfo = 11;
							}
							GUILayout.Space(62);
							if (GUILayout.Button(" ", barHolder, GUILayout.Width(16), GUILayout.Height(16))) {
								optimalInfo = 12;
							}
							GUILayout.EndHorizontal();
							GUILayout.EndVertical();
							GUILayout.EndArea();
							break;
						}
				} else if (currentAction == ACTION_SOLAR) {
					// Draws the camera frame, then the solar render texture inset 32 pixels right
					// and down inside it.
					GUILayout.BeginArea(new Rect(Screen.width - (menuBox.width + camBorder.width),Screen.height - (camBorder.height + 10),camBorder.width,camBorder.height));
					GUILayout.Label(camBorder, GUILayout.Width(camBorder.width), GUILayout.Height(camBorder.height));
					GUILayout.EndArea();
					GUILayout.BeginArea(new Rect(Screen.width - (menuBox.width + camBorder.width - 32),Screen.height - (camBorder.height + 10 - 32),camBorder.width,camBorder.height));
					GUILayout.Label(rtSolar, GUILayout.Width(rtSolar.width), GUILayout.Height(rtSolar.height));
					GUILayout.EndArea();
				} else if (currentAction == ACTION_WIND) {
					GUILayout.BeginArea(new Rect(Screen.width - (menuBox.width + camBorder.width),Screen.height - (camBorder.height + 10),camBorder.width,camBorder.height));
					GUILayout.Label(camBorder, GUILayout.Width(camBorder.width), GUILayout.Height(camBorder.height));
					GUILayout.EndArea();
					GUILayout.BeginArea(new Rect(Screen.width - (menuBox.width + camBorder.width - 32),Screen.height - (camBorder.height + 10 - 32),camBorder.width,camBorder.height));
					GUILayout.Label(rtWind, GUILayout.Width(rtWind.width), GUILayout.Height(rtWind.height));
					GUILayout.EndArea();
				}
				
				// Coordinate tag for the visible hovered cell, skipped when the cell's texture is
				// named "Default-Particle".
				if (renderingGrid && renderingGrid.renderer.enabled && !(renderingGrid.renderer.material.mainTexture.name == "Default-Particle")) {
					if (currentAction == ACTION_CHOOSE || currentAction == ACTION_PLACE) {
						// The Y is flipped because Input.mousePosition counts from the bottom of
						// the screen and GUI rects from the top.
						GUILayout.BeginArea(new Rect(Input.mousePosition.x,Screen.height-Input.mousePosition.y,320,240));
						GUILayout.BeginVertical(coordinateStyle, GUILayout.Width(128), GUILayout.Height(49));
						GUILayout.Label(renderingGrid.name, menuButtonStyle);
						GUILayout.EndVertical();
						GUILayout.EndArea();
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Takes a 1-based button number and maps 1–4 to `hoveredButton` 0–3, showing the selected
	/// texture on that button and the unselected one on the other three; other values change
	/// nothing.
	/// </summary>
	private void  focusOn (object v)
	{
		if (object.Equals(v, 1)) {
			analyzerButton = analyzerButtonS;
			lidarButton = lidarButtonU;
			solarButton = solarButtonU;
			windButton = windButtonU;
			hoveredButton = 0;
		} else if (object.Equals(v, 2)) {
			analyzerButton = analyzerButtonU;
			lidarButton = lidarButtonS;
			solarButton = solarButtonU;
			windButton = windButtonU;
			hoveredButton = 1;
		} else if (object.Equals(v, 3)) {
			hoveredButton = 2;
			analyzerButton = analyzerButtonU;
			lidarButton = lidarButtonU;
			solarButton = solarButtonS;
			windButton = windButtonU;
		} else if (object.Equals(v, 4)) {
			hoveredButton = 3;
			analyzerButton = analyzerButtonU;
			lidarButton = lidarButtonU;
			solarButton = solarButtonU;
			windButton = windButtonS;
		}
	}
	
	/// <summary>
	/// Clones `gridObject` into a gridWidth × gridHeight sheet under a new parent, naming each cell
	/// "x,y" with x = w - 8 and y = 3 - h. For instance w = 8, h = 3 gives "0,0", and w = 10, h = 1
	/// gives "2,2". Cells step along +X per column and -Z per row, spaced by the collider width of
	/// each clone, and start hidden until hovered.
	/// </summary>
	public virtual void  initGrid (int gridWidth, int gridHeight)
	{
		GameObject gridParent = new GameObject();
		gridParent.name = "gridObject";
		gW = gridWidth;
		gH = gridHeight;
		int xOffset = 8;
		int yOffset = 3;
		float X = gridObject.transform.position.x;
		float Y = gridObject.transform.position.y;
		float Z = gridObject.transform.position.z;
		float gridScale;
		gridScale = 0;
		gridList = new GameObject[gridWidth,gridHeight];
		for (int w = 0;w < gridWidth;++w) {
			for (int h = 0;h < gridHeight;++h) {
				// Each clone is stored at [w, h] so that Start can look it up by the same indices.
				gridList.SetValue(Instantiate(gridObject),w,h);
				((GameObject)gridList.GetValue(w,h)).transform.parent = gridParent.transform;
				((GameObject)gridList.GetValue(w,h)).name = (w - xOffset) + "," + (yOffset - h);
				// Spacing comes from the clone's collider width, so cells sit edge to edge; e.g. a
				// width of 2 puts column 3 at X + 6.
				gridScale = ((GameObject)gridList.GetValue(w,h)).collider.bounds.size.x;
				((GameObject)gridList.GetValue(w,h)).transform.position = new Vector3(X + (w * gridScale),Y,Z - (h * gridScale));
				((GameObject)gridList.GetValue(w,h)).tag = "gridObject";
				((GameObject)gridList.GetValue(w,h)).renderer.enabled = false;
			}
		}
	}

	/// <summary>
	/// Clones the solar model at the origin at quarter scale and tags the root and its first
	/// renderer's object "PANEL". It also adds a BoxCollider to that object. Update reads the tag
	/// to open the angle dialog.
	/// </summary>
	public virtual object createSOLAR()
	{
		GameObject SOLAR;
		SOLAR = (GameObject)Instantiate(SOLARmodel);
		SOLAR.tag = "PANEL";
		// Only the first renderer found among the children receives the collider and the tag.
		SOLAR.GetComponentsInChildren(typeof(Renderer))[0].gameObject.AddComponent(typeof(BoxCollider));
		SOLAR.GetComponentsInChildren(typeof(Renderer))[0].gameObject.tag = "PANEL";
		SOLAR.transform.position = new Vector3(0,0,0);
		SOLAR.transform.localScale = new Vector3(0.25f,0.25f,0.25f);
		return SOLAR;
	}

	/// <summary>
	/// Same setup as the parameterless overload, but with the given position, Euler rotation and
	/// scale.
	/// </summary>
	public virtual object createSOLAR(Vector3 pos, Vector3 rot, Vector3 scale)
	{
		GameObject SOLAR;
		SOLAR = (GameObject)Instantiate(SOLARmodel);
		SOLAR.tag = "PANEL";
		SOLAR.GetComponentsInChildren(typeof(Renderer))[0].gameObject.AddComponent(typeof(BoxCollider));
		SOLAR.GetComponentsInChildren(typeof(Renderer))[0].gameObject.tag = "PANEL";
		SOLAR.transform.position = pos;
		SOLAR.transform.eulerAngles = rot;
		SOLAR.transform.localScale = scale;
		return SOLAR;
	}
	
	/// <summary>
	/// Clones the wind model at the origin at half scale and tags the root and its first renderer's
	/// object "WIND", which Update uses to open the height dialog.
	/// </summary>
	public virtual object createWIND()
	{
		GameObject WIND;
		WIND = (GameObject)Instantiate(WINDmodel);
		WIND.tag = "WIND";
		WIND.GetComponentsInChildren(typeof(Renderer))[0].gameObject.AddComponent(typeof(BoxCollider));
		WIND.GetComponentsInChildren(typeof(Renderer))[0].gameObject.tag = "WIND";
		WIND.transform.position = new Vector3(0,0,0);
		WIND.transform.localScale = new Vector3(0.5f,0.5f,0.5f);
		return WIND;
	}
	
	public virtual object createWIND(Vector3 pos, Vector3 rot, Vector3 scale)
	{
		GameObject WIND;
		WIND = (GameObject)Instantiate(WINDmodel);
		WIND.tag = "WIND";
		WIND.GetComponentsInChildren(typeof(Renderer))[0].gameObject.AddComponent(typeof(BoxCollider));
		WIND.GetComponentsInChildren(typeof(Renderer))[0].gameObject.tag = "WIND";
		WIND.transform.position = pos;
		WIND.transform.eulerAngles = rot;
		WIND.transform.localScale = scale;
		return WIND;
	}
	
	/// <summary>
	/// Raises index 0 (solar) to 10 for six cells and index 1 (wind) to 10 for six other cells.
	/// Every key must exist, which holds because initGrid(20,10) names cells from x = -8…11 and y =
	/// 3…-6; e.g. "8,1" is w = 16, h = 2.
	/// </summary>
	public virtual void setOptimal()
	{
		((UnityScript.Lang.Array)gridHash["0,0"])[0] = 10;
		((UnityScript.Lang.Array)gridHash["2,2"])[0] = 10;
		((UnityScript.Lang.Array)gridHash["3,0"])[0] = 10;
		((UnityScript.Lang.Array)gridHash["-2,-1"])[0] = 10;
		((UnityScript.Lang.Array)gridHash["-1,-1"])[0] = 10;
		((UnityScript.Lang.Array)gridHash["2,-1"])[0] = 10;
		((UnityScript.Lang.Array)gridHash["-2,-4"])[1] = 10;
		((UnityScript.Lang.Array)gridHash["2,-4"])[1] = 10;
		((UnityScript.Lang.Array)gridHash["-1,-3"])[1] = 10;
		((UnityScript.Lang.Array)gridHash["8,1"])[1] = 10;
		((UnityScript.Lang.Array)gridHash["4,-1"])[1] = 10;
		((UnityScript.Lang.Array)gridHash["4,0"])[1] = 10;
	}
}
