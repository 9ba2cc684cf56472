/*
 * Runs a grid-placement scene where the player buys solar panels and wind turbines, sets each
 * one's angle or height, and earns hydrogen production from placements that are saved between
 * visits to the scene. Start builds a 20 by 10 grid of hidden cells named by coordinates and tags
 * a fixed set of cells as solar or wind hotspots, each with a best setting. It then reloads saved
 * devices through preload and scores them once in updateProduction, which also spends 25 oil and
 * may end the game. Update drives a small state machine held in currentAction: hovering highlights
 * cells, placing moves the bought model onto the hovered cell, and leaving saves every device, oil
 * and hydrogen through utils before loading another scene. OnGUI draws the HUD bars, the purchase
 * menu, the setting dialog whose OK button records the device in deviceList, and the hotspot maps
 * whose invisible buttons pick the info box text.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class HydrogenPlantManager : MonoBehaviour
{
	public	 GameObject sphereRadius;
	public	 GameObject LIDARmodel;
	public	 GameObject ANAmodel;
	public	 GameObject SOLARmodel;
	public	 GameObject WINDmodel;
	public	 GameObject gridObject;
	/// <summary>
	/// Indexed by menu slot (0 Solar Analyzer, 1 LIDAR, 2 Solar Panel, 3 Wind Turbine), the same
	/// numbers focusOn writes to hoveredButton. The placement dialogs charge price[selectedButton],
	/// so a panel costs price[2] and a turbine price[3].
	/// </summary>
	public	 int[] price = new int[]{ 20, 45, 20, 20 };
	public	 Material redMaterial;
	public	 Texture menuBox;
	public	 Texture rtSolar;
	public	 Texture rtWind;
	public	 Texture backButton;
	/// <summary>
	/// Set by gameOver or win; once either is set, Update sends the player to the main menu after
	/// the dialog's OK.
	/// </summary>
	private	 bool isGameOver;
	private	 bool isWinning;

	/*  start of main Menu Items */
	public	 int selectedButton = -1;
	/// <summary>
	/// Written only during Repaint by focusOn; a menu click copies it into selectedButton, which
	/// later indexes price when the device is confirmed.
	/// </summary>
	public	 int hoveredButton;
	/*  end of main Menu Items   */

	private	 GameObject selectedObject;
	public	 GameObject putObject;
	/// <summary>
	/// Starts at 0, which is ACTION_CHOOSE because that constant has no initializer. The menu moves
	/// it to ACTION_PLACE, a grid click to ACTION_SOLAR or ACTION_WIND, OK back to ACTION_CHOOSE,
	/// and the back button to ACTION_LEAVE, which ends in ACTION_INFO.
	/// </summary>
	public	 int currentAction;
	/// <summary>
	/// Left at the default 0, which matches the starting value of currentAction.
	/// </summary>
	private	 readonly int ACTION_CHOOSE;
	private	 readonly int ACTION_PLACE = 1;
	private	 readonly int ACTION_INFO = 2;
	private	 readonly int ACTION_LEAVE = 3;
	private	 readonly int ACTION_SOLAR = 4;
	private	 readonly int ACTION_WIND = 5;
	private	 readonly int ACTION_ASK = 6;
	private	 readonly int ACTION_CHOOSE_SOLAR = 7;
	private	 readonly int ACTION_CHOOSE_WIND = 8;

	private	 float radScale = 3f;
	/// <summary>
	/// Each element is itself an Array of three items: the placed model, the name of its grid cell
	/// and the slider setting. The dialogs and preload push them in that order, and the leave step
	/// reads them back by index 0, 1 and 2.
	/// </summary>
	private	 UnityScript.Lang.Array deviceList = new UnityScript.Lang.Array();
	private	 UnityScript.Lang.Array radiusList = new UnityScript.Lang.Array();
	private	 object deviceStruct;
	private	 int iteration;
	private	 RaycastHit hit;
	private	 bool collidingAnotherObject;
	private	 string dText;
	public	 Vector3[] prePos;
	public	 Vector3[] preRot;
	public	 Vector3[] preScale;

	public	 float countingTime;

	/// <summary>
	/// Maps each grid cell name, such as "0,0", to a three-item Array. Index 0 is 1 for a solar
	/// hotspot, index 1 is 1 for a wind hotspot, and index 2 is the best angle or height.
	/// setOptimal fills these values and preload compares saved settings against them.
	/// </summary>
	private	 Hashtable gridHash;
	private	 Ray ray;
	/// <summary>
	/// Value of the dialog slider, reset to 0 on each grid click and kept as a whole number from 0
	/// to 45.
	/// </summary>
	private	 int inputSlider;
	/// <summary>
	/// Name of the cell clicked in placement mode; it is stored with the device when the dialog is
	/// confirmed.
	/// </summary>
	private	 string parentGrid;
	private	 object mainSkin;
	private	 object[] buttons;
	private	 int guiX;
	private	 int guiY;
	private	 int guiWidth;
	private	 int guiHeight;
	private	 string[] buttonText = new string[]{ "Solar Analyzer", "LIDAR", "Solar Panel", "Wind Turbine" };
	private	 GUIContent[] selectedContent;
	public	 Texture oilBar;
	private	 int currentMoney;
	/// <summary>
	/// Set true on every frame in choose mode and on each menu click, and cleared only when the
	/// left button is released in placement mode, so the press that bought a device cannot also
	/// place it.
	/// </summary>
	private	 bool clicked;
	/// <summary>
	/// Indexed [i, j], with i running across the width and j down the height passed to initGrid.
	/// </summary>
	public	 GameObject[,] gridList;
	public	 UnityScript.Lang.Array gridInfo;
	public	 bool editMode;
	/// <summary>
	/// The cell whose renderer was last turned on by hovering; it keeps this reference even after
	/// the mouse leaves the grid and the cell is hidden.
	/// </summary>
	public	 GameObject renderingGrid;
	public	 int step;
	public	 bool menuOpened;

	private	 int gW;
	private	 int gH;

	/* gui text colors */
	private	 GUIStyle menuStyle; // style for the background

	// USEABLE BUTTONS DUMMIES GUI STYLE
	private	 GUIStyle menuButtonStyle;
	private	 GUIStyle menuButtonTextStyle;
	private	 GUIStyle coordinateStyle;
	private	 GUIStyle coordTextStyle;
	private	 GUIStyle productionStyle;
	private	 GUIStyle inputStyle;

	private	 Texture chart;
	private	 Texture solarMap;
	private	 Texture windMap;
	private	 Texture okButton;
	private	 Texture coord;
	private	 Texture camBorder;
	private	 Texture infoBox;

	// Buttons
	private	 Texture analyzerButton;
	private	 Texture lidarButton;
	private	 Texture solarButton;
	private	 Texture windButton;
	private	 Texture analyzerButtonU;
	private	 Texture lidarButtonU;
	private	 Texture solarButtonU;
	private	 Texture windButtonU;
	private	 Texture analyzerButtonS;
	private	 Texture lidarButtonS;
	private	 Texture solarButtonS;
	private	 Texture windButtonS;

	// Input window for sun panel
	private	 Texture inputBox;

	// bars
	private	 Texture productionGUI;
	private	 Texture oilGUI;
	private	 Texture productionAlpha;
	private	 Texture oilAlpha;

	// colors
	private	 Color textColorN;
	private	 Color textColorU;
	private	 Color textColorS;

	private	 int graphShowing = 0; // 0 = none shown, 1 = Solar, 2 = LIDAR

	private	 int optimalInfo; // index of the hotspot whose info box is shown, 0 for none

	private	 Texture productionBar;

	public	 float oilAmount;
	public	 float productionAmount;
	/// <summary>
	/// Number of loaded devices whose setting equals the best value of a hotspot cell; preload
	/// counts it and updateProduction reads it.
	/// </summary>
	public	 int goodAmount;
	private	 GameObject solarPanel;
	private	 GameObject windTurbine;
	/// <summary>
	/// Hydrogen target in kg; reaching it in Start triggers win, and it also scales the width of
	/// the production bar.
	/// </summary>
	private	 double maxProduction;

	/// <summary>
	/// Builds the menu descriptions from price once, when the component is created, so later
	/// changes to price are not reflected in these strings.
	/// </summary>
	public HydrogenPlantManager()
	{
		selectedContent = new GUIContent[]{
			new GUIContent("Description for Solar Analyzer - $" + price[0]),
			new GUIContent("Description for LIDAR- $" + price[1]),
			new GUIContent("Description for Solar Panel - $" + price[2]),
			new GUIContent("Description for Wind Turbine - $" + price[3])};
	}

	/// <summary>
	/// The steps run in a fixed order. initGrid must create gridList before gridHash is keyed by
	/// cell names, and setOptimal needs those keys. preload needs the hotspot flags, and
	/// updateProduction needs goodAmount, deviceList and oilAmount filled in before it scores
	/// devices and spends oil.
	/// </summary>
	public virtual void  Start (){
	maxProduction = 175000;
	backButton = (Texture)Resources.Load("buttons/Button_Back_off");
	solarPanel = GameObject.Find("Solar Unit");
	// Preview models that the angle and height sliders in OnGUI adjust live; they are found by
	// name, so the scene must contain objects with these exact names.
	windTurbine = GameObject.Find("windSetup");

	Dialogue.init();
	graphShowing = 0;
	step = 0;
	mainSkin = Resources.Load("realSkin");
	buttons = new object[4];
	buttons = new UnityEngine.Object[]{
		Resources.Load("analyzer_icon"),
		Resources.Load("lidar_icon"),
		Resources.Load("solar_icon"),
		Resources.Load("windmill_icon")};
	radiusList[1000] = 0;

	currentMoney = utils.getMoney();
	// The GUI area takes the right quarter of the screen; on a 1280-pixel-wide screen guiX is 960
	// and guiWidth is 310.
	guiX = Screen.width - (Screen.width / 4);
	guiY = 10;
	guiWidth = (Screen.width / 4) - 10;
	guiHeight = 640;
	editMode = false;

	// Creates 200 cells named from "-8,3" to "11,-6"; the loop below assumes the same 20 by 10
	// size.
	initGrid(20, 10);
	selectedButton = -1;

	productionAmount = utils.getHydrogen();

	gridHash = new Hashtable();

	for (int i = 0; (i < 20); i++)
	{
		for (int j = 0; (j < 10); j++)
		{
			// A new Array is made per cell, so each cell's flags and best value can be set
			// independently. Hashtable.Add would throw if two cells shared a name, and initGrid's
			// naming keeps every name distinct.
			gridInfo = new UnityScript.Lang.Array(new object[]{
				0,
				0,
				0});
			gridHash.Add(((GameObject)(gridList.GetValue(new int[]{
				i,
				j}))).name, gridInfo);
		}
	}

	setOptimal();
	preload();

	oilAmount = utils.getOil();
	// Runs once per scene load, so each entry into this scene scores the loaded devices and spends
	// 25 oil.
	updateProduction();
	// Win is checked first, so reaching the hydrogen target wins even when the same update empties
	// the oil. With 25 oil loaded and the target not reached, updateProduction leaves 0 and the
	// game ends.
	if ((productionAmount >= maxProduction))
	{
		win();
	}
	else
	{
		if ((oilAmount == 0))
		{
			gameOver();
		}
	}


	// Insets the menu content 52 pixels from the left and 42 pixels from the top of the menuBox
	// background.
	menuStyle = new GUIStyle();
	menuStyle.normal.background = (Texture2D)menuBox;
	menuStyle.padding = new RectOffset(52, 0, 42, 0);

	productionBar = (Texture)Resources.Load("ProductionRate");
	productionStyle = new GUIStyle();
	productionStyle.normal.background = (Texture2D)productionBar;
	
	Font myFont = (Font)Resources.Load("buttons/avgardm");
	chart = (Texture)Resources.Load("other/chart");
	coord = (Texture)Resources.Load("other/coord");
	camBorder = (Texture)Resources.Load("other/camera");

	okButton = (Texture)Resources.Load("buttons/Button_OK_off");

	solarMap = (Texture)Resources.Load("other/Coordinate_graph_SolarHotspots");
	windMap = (Texture)Resources.Load("other/Coordinate_graph_LIDARHotspots");
	// USUEABLE BUTTONS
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
	productionGUI = (Texture)Resources.Load("other/ProductionRate_HydrogenBar");
	oilGUI = (Texture)Resources.Load("other/ProductionRate_powerPlantBar");

	// colors for graph
	textColorU = new Color(0.79f, 1.0f, 0.972f, 1.0f);
	textColorS = new Color(0.921f, 0.478f, 0.2588f, 1.0f);
	
	textColorS = new Color(0.921f, 0.478f, 0.2588f, 1.0f);
	textColorN = textColorU; // set to "U for greeenBright
	
	analyzerButton = analyzerButtonU;
	lidarButton = lidarButtonU;
	solarButton = solarButtonU;
	windButton = windButtonU;
	// Set up buttons

	menuButtonStyle = new GUIStyle(GUIStyle.none);
	menuButtonStyle.normal.textColor = textColorN;


	// Copies menuButtonStyle and adds the loaded font at 12 points, aligned top-left and shifted 2
	// pixels up, for the label above each button.
	menuButtonTextStyle = new GUIStyle(menuButtonStyle);
	menuButtonTextStyle.normal.textColor = textColorN;
	menuButtonTextStyle.font = myFont;
	menuButtonTextStyle.alignment = TextAnchor.UpperLeft;
	menuButtonTextStyle.contentOffset = new Vector2(0f, -2.0f);
	menuButtonTextStyle.fontSize = 12;

	coordinateStyle = new GUIStyle();
	coordinateStyle.normal.background = (Texture2D)coord;
	coordinateStyle.padding = new RectOffset(12, 0, 18, 0);
	// Used by the angle and height dialogs; the 64-pixel inset and centred text place the slider
	// inside the inputBox image.
	inputStyle = new GUIStyle();
	inputStyle.normal.background = (Texture2D)inputBox;
	inputStyle.padding = new RectOffset(64, 0, 64, 0);
	inputStyle.alignment = TextAnchor.UpperCenter;
	
}

/// <summary>
/// Handles quitting, the exit after an end dialog and, while no menu is open, the scene interaction
/// for the current action. ACTION_SOLAR and ACTION_WIND do nothing here because their dialogs are
/// drawn in OnGUI.
/// </summary>
public virtual void  Update (){
	
	//Quit Game
	if (Input.GetKeyUp(KeyCode.Escape)) Application.Quit();
	if (((isGameOver && Dialogue.okPressed)))
	{
		// Resetting okPressed consumes the OK press, so the fade to the main menu starts only
		// once.
		Dialogue.okPressed = false;
		// Looks up a CamFader component on this same object; its fadeLoad coroutine performs the
		// scene change.
		StartCoroutine(((CamFader)GetComponent("CamFader")).fadeLoad("repower_MainMenu"));
	}


	if ((isWinning && Dialogue.okPressed))
	{
		Dialogue.okPressed = false;
		StartCoroutine(((CamFader)GetComponent("CamFader")).fadeLoad("repower_MainMenu"));
	}

	if (!menuOpened)
	{
		// Casts a ray from the camera named "mainCam" through the mouse position; choose mode and
		// placement mode both use the resulting hit.
		ray = (GameObject.Find("mainCam").camera.ScreenPointToRay(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0)));
		// Scene Selection(choosing or setting up)
		// Hovering over a grid cell shows only that cell. Moving off the grid hides the last
		// highlighted cell.
		if ((currentAction == ACTION_CHOOSE))
		{
			clicked = true;
			// Only the hovered cell is shown: the previous cell is hidden before the new one is
			// shown, and a hit on anything that is not a grid cell hides the last one. When
			// editMode is true, this highlighting is skipped.
			if ((Physics.Raycast(ray, out hit) && !editMode))
			{
				if (hit.transform.gameObject.tag == "gridObject")
				{
					if ((renderingGrid != hit.transform.gameObject))
					{
						if (renderingGrid)
						{
							renderingGrid.renderer.enabled = false;
							renderingGrid = hit.transform.gameObject;
							renderingGrid.renderer.enabled = true;
						}
						else
						{
							renderingGrid = hit.transform.gameObject;
							renderingGrid.renderer.enabled = true;
						}
					}

				}
				else
				{
					if (renderingGrid)
					{
						renderingGrid.renderer.enabled = false;
					}

				}

			}

		}
		else
		{
			if ((currentAction == ACTION_PLACE))
			{
				// Releasing the button clears clicked, so placing a model needs a fresh press
				// after the release that followed the menu click.
				if (Input.GetMouseButtonUp(0))
				{
					clicked = false;
				}
				if ((Physics.Raycast(ray, out hit) && !editMode))
				{
					if (hit.transform.gameObject.tag == "gridObject")
					{
						// The model jumps to a cell centre only when the hovered cell changes, so
						// it stays on the last grid cell while the mouse is over other objects.
						if ((renderingGrid != hit.transform.gameObject))
						{
							if (renderingGrid)
							{
								renderingGrid.renderer.enabled = false;
								renderingGrid = hit.transform.gameObject;
								renderingGrid.renderer.enabled = true;
								putObject.transform.position = renderingGrid.transform.position;
								print("placing object");
							}
							else
							{
								renderingGrid = hit.transform.gameObject;
								renderingGrid.renderer.enabled = true;
								putObject.transform.position = renderingGrid.transform.position;
								print("placing object 2");
							}

						}
						// GetMouseButtonDown is true only on the frame of the press. The tag set
						// by createSOLAR or createWIND decides which dialog opens; a model with
						// neither tag leaves the action unchanged.
						if (((Input.GetMouseButtonDown(0) && !clicked) && !collidingAnotherObject))
						{
							inputSlider = 0;
							parentGrid = renderingGrid.name;
							// add the yawing gui
							if (putObject.tag == "PANEL")
							{
								currentAction = ACTION_SOLAR;
							}
							else
							{
								if (putObject.tag == "WIND")
								{
									currentAction = ACTION_WIND;
								}

							}

						}


					}
					else
					{
						if (renderingGrid)
						{
							renderingGrid.renderer.enabled = false;
						}

					}

				}

			}
			else
			{
				//ACTION_INFO

				if ((currentAction == ACTION_INFO))
				{
					return;
				}
				//ACTION_LEAVE
				else
				{
					if ((currentAction == ACTION_LEAVE))
					{
						GameObject[] devices = null;
						int[] devLevels = null;
						string[] devGrids = null;
						// The three arrays are parallel: slot i of each holds the model, cell name
						// and setting of deviceList entry i.
						devices = new GameObject[deviceList.length];
						devLevels = new int[deviceList.length];
						devGrids = new string[deviceList.length];

						for (int i = 0; (i < deviceList.length); i++)
						{
							devices[i] = (GameObject)((UnityScript.Lang.Array)deviceList[i])[0];
							devGrids[i] = (string)((UnityScript.Lang.Array)deviceList[i])[1];
							// Convert.ToInt32 turns the boxed setting into an int, whatever
							// numeric type it was stored as.
							devLevels[i] = Convert.ToInt32(((UnityScript.Lang.Array)deviceList[i])[2]);
						}
						utils.saveDevices(devices, devGrids, devLevels);
						// Both casts drop any fraction, so 37.9 oil is saved as 37.
						utils.setOil((int)oilAmount);
						utils.setHydrogen((int)productionAmount);
						StartCoroutine(((CamFader)GetComponent("CamFader")).fadeLoad("repower_openWorld"));
						// Info mode ignores the scene, so the save and the fade run once.
						currentAction = ACTION_INFO;
					}
					
				}

			}

		}

	}

}

/// <summary>
/// Called once per GUI event, several times per frame. The hover tests below act only during
/// Repaint, while a button reports its click on a later event, so hoveredButton already names the
/// button under the mouse when the click copies it. While a dialog is showing, Dialogue.OnGUI
/// replaces all the other GUI.
/// </summary>
public virtual void  OnGUI (){
	GUI.skin = (GUISkin)mainSkin;
	GUIFunctions.drawHUD();
	if (Dialogue.isShowing)
	{
		Dialogue.OnGUI();
	}
	else
	{
		if ((step > -1))
		{
			//buttons
			//Rect(left, top, width, height)

			GUILayout.BeginArea(new Rect(Screen.width - backButton.width - 32, 256, 300, 60));
			// Only sets ACTION_LEAVE; Update does the saving and the scene change on its next
			// frame.
			if (GUILayout.Button(backButton, GUILayout.Width(backButton.width), GUILayout.Height(backButton.height)))
			{
				// enter somewhere into the main world
				currentAction = ACTION_LEAVE;
			}
			GUILayout.EndArea();

			
			GUILayout.BeginArea(new Rect(Screen.width - (productionBar.width + 10), 10, productionBar.width, productionBar.height));
			GUILayout.BeginVertical(productionStyle, GUILayout.Width(productionBar.width), GUILayout.Height(productionBar.height));
			{
				GUILayout.Label("", new GUILayoutOption[]{});
			}
			GUILayout.EndVertical();
			GUILayout.EndArea();
			
			// The area width clips the oil texture to the share of oil that remains. With
			// oilAmount at 50, the width is 50 / 99 of oilGUI.width, about 0.505 of it.
			GUILayout.BeginArea(new Rect(Screen.width - (productionBar.width + 10) + 190, 10, oilAmount / 99 * oilGUI.width, productionBar.height));
			
			GUILayout.BeginVertical(GUILayout.Width(productionBar.width), GUILayout.Height(productionBar.height));
			// Pushes the oil fill 79 pixels down from the top of its area, while the hydrogen fill
			// below is pushed 151 pixels down.
			GUILayout.Space(79);
			
			GUILayout.BeginHorizontal();
			GUILayout.Label(oilGUI);
			GUILayout.EndHorizontal();
			GUILayout.EndVertical();
			GUILayout.EndArea();
			
			
			// The hydrogen fill is clipped the same way, against maxProduction; 87500 kg shows
			// half of productionGUI.width.
			GUILayout.BeginArea(new Rect(Screen.width - (productionBar.width + 10) + 190, 10, (float)((productionAmount / maxProduction) * productionGUI.width), productionBar.height));
			
			GUILayout.BeginVertical(GUILayout.Width(productionBar.width), GUILayout.Height(productionBar.height));
			GUILayout.Space(151);
			
			GUILayout.BeginHorizontal();
			GUILayout.Label(productionGUI);
			GUILayout.EndHorizontal();
			GUILayout.EndVertical();
			GUILayout.EndArea();
			
			
			GUILayout.BeginArea(new Rect((Screen.width - (189)), (Screen.height - (461)), 189, 454));
			GUILayout.BeginVertical(menuStyle, GUILayout.Width(menuBox.width), GUILayout.Height(menuBox.height));
			GUILayout.Label("Solar Analyzer", menuButtonTextStyle);
			// The analyzer and LIDAR buttons only toggle which map is shown (1 or 2), and clicking
			// the same button again hides it; neither charges anything.
			if (GUILayout.Button(analyzerButton, menuButtonStyle, GUILayout.Width(64), GUILayout.Height(64)))
			{
				clicked = true;
				selectedButton = hoveredButton;
				if ((graphShowing == 1))
					graphShowing = 0;
				else
					graphShowing = 1;
			}

			// During Repaint, GetLastRect refers to the button just drawn. A hovered button
			// switches to its selected texture, and any other button resets to its unselected one.
			if (((Event.current.type == EventType.Repaint) && GUILayoutUtility.GetLastRect().Contains(Event.current.mousePosition)))
			{
				focusOn(1);
			}
			else if ((Event.current.type == EventType.Repaint))
				analyzerButton = analyzerButtonU;
			
			
			GUILayout.Space(8 * 2);
			GUILayout.Label("3D Wind LIDAR", menuButtonTextStyle);
			
			if (GUILayout.Button(lidarButton, menuButtonStyle, GUILayout.Width(64), GUILayout.Height(64)))
			{
				clicked = true;
				selectedButton = hoveredButton;
				if ((graphShowing == 2))
					graphShowing = 0;
				else
					graphShowing = 2;
			}

			if (((Event.current.type == EventType.Repaint) && GUILayoutUtility.GetLastRect().Contains(Event.current.mousePosition)))
			{
				focusOn(2);
			}
			else if ((Event.current.type == EventType.Repaint))
				lidarButton = lidarButtonU;
			
			GUILayout.Space(8 * 2);
			GUILayout.Label("Solar Panel", menuButtonTextStyle);
			
			// The money check runs after the button call, so the button is always drawn, but a
			// click with less than price[2] does nothing.
			if ((GUILayout.Button(solarButton, menuButtonStyle, GUILayout.Width(64), GUILayout.Height(64)) && currentMoney >= price[2]))
			{
				clicked = true;
				selectedButton = hoveredButton;
				// Destroying the previous unplaced model lets the player switch between panel and
				// turbine. Confirmed models are not destroyed here because OK sets putObject to
				// null.
				Destroy(putObject);
				putObject = (GameObject)createSOLAR();
				// The new model follows the hovered cell until it is clicked.
				currentAction = ACTION_PLACE;
			}
			
			
			if ((Event.current.type == EventType.Repaint && GUILayoutUtility.GetLastRect().Contains(Event.current.mousePosition)))
			{
				focusOn(3);
			}
			else if ((Event.current.type == EventType.Repaint))
				solarButton = solarButtonU;
			
			GUILayout.Space(8 * 2);
			GUILayout.Label("Wind Turbine", menuButtonTextStyle);
			
			if ((GUILayout.Button(windButton, menuButtonStyle, GUILayout.Width(64), GUILayout.Height(64)) && currentMoney >= price[3]))
			{
				clicked = true;
				selectedButton = hoveredButton;
				Destroy(putObject);
				putObject = (GameObject)createWIND();
				currentAction = ACTION_PLACE;
			}
			
			if (((Event.current.type == EventType.Repaint) && GUILayoutUtility.GetLastRect().Contains(Event.current.mousePosition)))
			{
				focusOn(4);
			}
			else if ((Event.current.type == EventType.Repaint))
				windButton = windButtonU;

			
			GUILayout.EndVertical();
			GUILayout.EndArea();


			GUIStyle outerInputStyle = new GUIStyle(GUIStyle.none);
			if ((currentAction == ACTION_SOLAR))
			{
				GUILayout.BeginArea(new Rect((Screen.width / 2) - (inputBox.width / 2), (Screen.height / 2) - inputBox.height, inputBox.width, inputBox.height));
				GUILayout.BeginVertical(inputStyle, GUILayout.Width(inputBox.width), GUILayout.Height(inputBox.height));
				GUILayout.Label(("Angle: " + inputSlider), new GUILayoutOption[]{});
				// The float slider value is truncated to an int, so the stored angle is a whole
				// number from 0 to 45; preload later compares this same value with a hotspot's
				// best value.
				inputSlider = (int)GUILayout.HorizontalSlider(inputSlider, 0, 45, new GUILayoutOption[]{GUILayout.Width(300)});
				GUILayout.Space(20);
				GUILayout.BeginHorizontal();
				GUILayout.Space(125);
				if (GUILayout.Button(okButton, outerInputStyle))
				{

					// Pushes the model, cell name and angle in the order in which the leave step
					// reads them by index.
					deviceStruct = new UnityScript.Lang.Array();
					UnityScript.Lang.UnityRuntimeServices.Invoke(deviceStruct, "push", new object[]{
						putObject}, typeof(MonoBehaviour));
					UnityScript.Lang.UnityRuntimeServices.Invoke(deviceStruct, "push", new object[]{
						parentGrid}, typeof(MonoBehaviour));
					UnityScript.Lang.UnityRuntimeServices.Invoke(deviceStruct, "push", new object[]{
						inputSlider}, typeof(MonoBehaviour));
					deviceList.push(deviceStruct);
					// selectedButton still holds the slot of the last menu click, 2 for a panel,
					// so price[2] is charged. Money was checked only when the model was bought.
					utils.addMoney(0 - price[selectedButton]);
					currentMoney = utils.getMoney();
					Dialogue.showMessage(new UnityScript.Lang.Array(new object[]{
						(("You have deployed a solar panel at the location: ( " + parentGrid) + " ), at " + inputSlider) + " degrees."}), "tutorial");
					currentAction = ACTION_CHOOSE;
					// Clearing putObject keeps the next purchase from destroying this deployed
					// model.
					putObject = null;
					
				}

				GUILayout.EndHorizontal();
				GUILayout.EndVertical();
				GUILayout.EndArea();
				// Tilts the preview panel with the slider on every GUI event in this mode; an
				// angle of 30 gives an X rotation of 60.
				solarPanel.transform.rotation = Quaternion.Euler(90 - inputSlider, -270, -90);
			}

			if ((currentAction == ACTION_WIND))
			{
				GUILayout.BeginArea(new Rect((Screen.width / 2) - (inputBox.width / 2), (Screen.height / 2) - inputBox.height, inputBox.width, inputBox.height));
				GUILayout.BeginVertical(inputStyle, GUILayout.Width(inputBox.width), GUILayout.Height(inputBox.height));
				// Same dialog as the angle one. The stored value is the raw slider step, while the
				// preview height below adds a tenth of a unit per step.
				GUILayout.Label(("Height: " + inputSlider), new GUILayoutOption[]{});
				inputSlider = (int)GUILayout.HorizontalSlider(inputSlider, 0, 45, new GUILayoutOption[]{GUILayout.Width(300)});
				GUILayout.Space(20);
				GUILayout.BeginHorizontal();
				GUILayout.Space(125);
				if (GUILayout.Button(okButton, outerInputStyle))
				{

					deviceStruct = new UnityScript.Lang.Array();
					UnityScript.Lang.UnityRuntimeServices.Invoke(deviceStruct, "push", new object[]{
						putObject}, typeof(MonoBehaviour));
					UnityScript.Lang.UnityRuntimeServices.Invoke(deviceStruct, "push", new object[]{
						parentGrid}, typeof(MonoBehaviour));
					UnityScript.Lang.UnityRuntimeServices.Invoke(deviceStruct, "push", new object[]{
						inputSlider}, typeof(MonoBehaviour));
					deviceList.push(deviceStruct);
					utils.addMoney(0 - price[selectedButton]);
					currentMoney = utils.getMoney();
					Dialogue.showMessage(new UnityScript.Lang.Array(new object[]{
						(("You have deployed a wind turbine at the location: ( " + parentGrid) + " ), at " + inputSlider) + " meters."}), "tutorial");
					currentAction = ACTION_CHOOSE;
					putObject = null;

				}

				GUILayout.EndHorizontal();
				GUILayout.EndVertical();
				GUILayout.EndArea();
				// The height rises a tenth of a unit per slider step: 0 gives 48.91726 and 45 gives
				// 53.41726.
				float winHeight = (48.91726f + (inputSlider / 10f));
				Vector3 tempPos = windTurbine.transform.position;
				tempPos.y = winHeight;
				windTurbine.transform.position = tempPos;
			}
			// info boxes for graph analyzers
			
			if ((optimalInfo != 0))
			{

				GUIStyle customMenuStyle = new GUIStyle(menuButtonStyle);
				customMenuStyle.normal.background = (Texture2D)infoBox;
				customMenuStyle.padding = new RectOffset(42, 0, 48, 0);
				
				
				// Places the info box to the left of the map, which itself sits to the left of the
				// menu box; the solar map width is used for both maps.
				GUILayout.BeginArea(new Rect((Screen.width - ((menuBox.width + solarMap.width) + (infoBox.width))), ((Screen.height - 256) + 67), infoBox.width, infoBox.height));
				GUILayout.BeginVertical(customMenuStyle, GUILayout.Width(infoBox.width), GUILayout.Height(infoBox.height));
				GUILayout.BeginVertical();

				// Hotspots 1 to 6 are on the solar map and 7 to 12 on the LIDAR map. Each text
				// repeats the coordinates and best value that setOptimal gives that cell, so the
				// two must be changed together. Any other number shows two blank lines.
				if ((optimalInfo == 1))
				{
					GUILayout.Label("coordinates: (2, 2)", new GUILayoutOption[]{});
					GUILayout.Label("best angle: 15", new GUILayoutOption[]{});
				}
				else
				{
					if ((optimalInfo == 2))
					{
						GUILayout.Label("coordinates: (0, 0)", new GUILayoutOption[]{});
						GUILayout.Label("best angle: 20", new GUILayoutOption[]{});
					}
					else
					{
						if ((optimalInfo == 3))
						{
							GUILayout.Label("coordinates: (3, 0)", new GUILayoutOption[]{});
							GUILayout.Label("best angle: 25", new GUILayoutOption[]{});
						}
						else
						{
							if ((optimalInfo == 4))
							{
								GUILayout.Label("coordinates: (-2, -1)", new GUILayoutOption[]{});
								GUILayout.Label("best angle: 20", new GUILayoutOption[]{});
							}
							else
							{
								if ((optimalInfo == 5))
								{
									GUILayout.Label("coordinates: (-1, -1)", new GUILayoutOption[]{});
									GUILayout.Label("best angle: 20", new GUILayoutOption[]{});
								}
								else
								{
									if ((optimalInfo == 6))
									{
										GUILayout.Label("coordinates: (2, -1)", new GUILayoutOption[]{});
										GUILayout.Label("best angle: 25", new GUILayoutOption[]{});
									}
									else
									{
										if ((optimalInfo == 7))
										{
											GUILayout.Label("coordinates: (8, 1)", new GUILayoutOption[]{});
											GUILayout.Label("best height: 15", new GUILayoutOption[]{});
										}
										else
										{
											if ((optimalInfo == 8))
											{
												GUILayout.Label("coordinates: (4, 0)", new GUILayoutOption[]{});
												GUILayout.Label("best height: 20", new GUILayoutOption[]{});
												
											}
											else
											{
												if ((optimalInfo == 9))
												{
													GUILayout.Label("coordinates: (4,-1)", new GUILayoutOption[]{});
													GUILayout.Label("best height: 20", new GUILayoutOption[]{});
												}
												else
												{
													if ((optimalInfo == 10))
													{
														GUILayout.Label("coordinates: (-1, -3)", new GUILayoutOption[]{});
														GUILayout.Label("best height: 25", new GUILayoutOption[]{});
														
													}
													else
													{
														if ((optimalInfo == 11))
														{
															GUILayout.Label("coordinates: (-2, -4)", new GUILayoutOption[]{});
															GUILayout.Label("best height: 25", new GUILayoutOption[]{});
														}
														else
														{
															if ((optimalInfo == 12))
															{
																GUILayout.Label("coordinates: (2, -4)", new GUILayoutOption[]{});
																GUILayout.Label("best height: 30", new GUILayoutOption[]{});
																
															}
															else
															{
																GUILayout.Label("  ", new GUILayoutOption[]{});
																GUILayout.Label("  ", new GUILayoutOption[]{});
															}

														}

													}

												}

											}

										}

									}

								}

							}

						}

					}

				}

				GUILayout.EndVertical();
				GUILayout.EndVertical();
				GUILayout.EndArea();
			}

			
			GUIStyle invisButtonStyle;
			invisButtonStyle = new GUIStyle(GUIStyle.none);

			// The maps and their hotspot buttons are hidden while a setting dialog is open; the
			// preview camera frame takes their place.
			if (((graphShowing != 0 && currentAction != ACTION_WIND) && currentAction != ACTION_SOLAR))
			{
				if ((graphShowing == 1))
				{
					GUILayout.BeginArea(new Rect(Screen.width - (menuBox.width + (solarMap.width)), Screen.height - ((solarMap.height) + 10), solarMap.width, solarMap.height));
					GUILayout.Label(solarMap, GUILayout.Width(solarMap.width), GUILayout.Height(solarMap.height));
					GUILayout.EndArea();
					//invisible buttons start point
					GUILayout.BeginArea(new Rect(Screen.width - 688, Screen.height - 320, Screen.width, Screen.height));
					GUILayout.BeginVertical();
					
					GUILayout.Space(90);
					GUILayout.BeginHorizontal();
					// Hotspot 1 sits 90 pixels down and 356 across. Each later row starts below
					// the previous row's 16-pixel height plus the space given before it.
					GUILayout.Space(356);
					if (GUILayout.Button(" ", invisButtonStyle, GUILayout.Width(16), GUILayout.Height(16)))
						optimalInfo = 1;	// shows the info box of hotspot 1
					GUILayout.EndHorizontal();
					GUILayout.Space(21);
					GUILayout.BeginHorizontal();
					GUILayout.Space(316);
					if (GUILayout.Button(" ", invisButtonStyle, GUILayout.Width(16), GUILayout.Height(16)))
						optimalInfo = 2;
					GUILayout.Space(42);
					if (GUILayout.Button(" ", invisButtonStyle, GUILayout.Width(16), GUILayout.Height(16)))
						optimalInfo = 3;
					GUILayout.EndHorizontal();
					GUILayout.Space(6);
					GUILayout.BeginHorizontal();
					GUILayout.Space(276);
					if (GUILayout.Button(" ", invisButtonStyle, GUILayout.Width(16), GUILayout.Height(16)))
						optimalInfo = 4;
					GUILayout.Space(2);
					if (GUILayout.Button(" ", invisButtonStyle, GUILayout.Width(16), GUILayout.Height(16)))
						optimalInfo = 5;
					GUILayout.Space(42);
					if (GUILayout.Button(" ", invisButtonStyle, GUILayout.Width(16), GUILayout.Height(16)))
						optimalInfo = 6;
					GUILayout.EndHorizontal();
					GUILayout.EndVertical();
					GUILayout.EndArea();
				}
				else
				{
					if ((graphShowing == 2))
					{
						GUILayout.BeginArea(new Rect(Screen.width - (menuBox.width + (windMap.width)), Screen.height - ((windMap.height) + 10), windMap.width, windMap.height));
						GUILayout.Label(windMap, GUILayout.Width(windMap.width), GUILayout.Height(windMap.height));
						GUILayout.EndArea();
						//invisible buttons start point
						GUILayout.BeginArea(new Rect(Screen.width - 688, Screen.height - 320, Screen.width, Screen.height));
						GUILayout.BeginVertical();
						GUILayout.Space(110);
						GUILayout.BeginHorizontal();
						GUILayout.Space(460);
						if (GUILayout.Button(" ", invisButtonStyle, GUILayout.Width(16), GUILayout.Height(16)))
							optimalInfo = 7;
						GUILayout.EndHorizontal();
						GUILayout.Space(2);
						GUILayout.BeginHorizontal();
						GUILayout.Space(398);
						if (GUILayout.Button(" ", invisButtonStyle, GUILayout.Width(16), GUILayout.Height(16)))
							optimalInfo = 8;
						GUILayout.EndHorizontal();
						GUILayout.BeginHorizontal();
						GUILayout.Space(398);
						if (GUILayout.Button(" ", invisButtonStyle, GUILayout.Width(16), GUILayout.Height(16)))
							optimalInfo = 9;
						GUILayout.EndHorizontal();
						GUILayout.Space(36);
						GUILayout.BeginHorizontal();
						GUILayout.Space(296);
						if (GUILayout.Button(" ", invisButtonStyle, GUILayout.Width(16), GUILayout.Height(16)))
							optimalInfo = 10;
						GUILayout.EndHorizontal();
						GUILayout.Space(2);
						GUILayout.BeginHorizontal();
						GUILayout.Space(276);
						if (GUILayout.Button(" ", invisButtonStyle, GUILayout.Width(16), GUILayout.Height(16)))
							optimalInfo = 11;
						GUILayout.Space(62);
						if (GUILayout.Button(" ", invisButtonStyle, GUILayout.Width(16), GUILayout.Height(16)))
							optimalInfo = 12;
						GUILayout.EndHorizontal();
						GUILayout.EndVertical();
						GUILayout.EndArea();
					}

				}

			}
			else
			{
				if ((currentAction == ACTION_SOLAR))
				{
					GUILayout.BeginArea(new Rect(Screen.width - (menuBox.width + (camBorder.width)), Screen.height - ((camBorder.height) + 10), camBorder.width, camBorder.height));
					GUILayout.Label(camBorder, GUILayout.Width(camBorder.width), GUILayout.Height(camBorder.height));
					GUILayout.EndArea();
					// Draws the preview image 32 pixels right of and 32 pixels below the frame's
					// corner.
					GUILayout.BeginArea(new Rect(Screen.width - (menuBox.width + (camBorder.width - 32)), Screen.height - ((camBorder.height) + 10 - 32), camBorder.width, camBorder.height));
					GUILayout.Label(rtSolar, GUILayout.Width(rtSolar.width), GUILayout.Height(rtSolar.height));
					GUILayout.EndArea();
				}
				else
				{
					if ((currentAction == ACTION_WIND))
					{
						GUILayout.BeginArea(new Rect(Screen.width - (menuBox.width + (camBorder.width)), Screen.height - ((camBorder.height) + 10), camBorder.width, camBorder.height));
						GUILayout.Label(camBorder, GUILayout.Width(camBorder.width), GUILayout.Height(camBorder.height));
						GUILayout.EndArea();
						GUILayout.BeginArea(new Rect(Screen.width - (menuBox.width + (camBorder.width - 32)), Screen.height - ((camBorder.height) + 10 - 32), camBorder.width, camBorder.height));
						GUILayout.Label(rtWind, GUILayout.Width(rtWind.width), GUILayout.Height(rtWind.height));
						GUILayout.EndArea();
					}

				}

			}

			
			
			// The coordinate label follows the mouse only while a cell is lit and its texture is
			// not named "Default-Particle".
			if (((renderingGrid && renderingGrid.renderer.enabled) && (renderingGrid.renderer.material.mainTexture.name != "Default-Particle")))
			{
				if ((currentAction == ACTION_CHOOSE || currentAction == ACTION_PLACE))
				{
					
					// Input.mousePosition counts y from the bottom of the screen and GUI counts
					// from the top, hence Screen.height minus y.
					GUILayout.BeginArea(new Rect((Input.mousePosition.x), (Screen.height - Input.mousePosition.y), 320, 240));
					GUILayout.BeginVertical(coordinateStyle, GUILayout.Width(128), GUILayout.Height(49));
					GUILayout.Label(renderingGrid.name, menuButtonStyle);
					GUILayout.EndVertical();
					GUILayout.EndArea();
					
				}

			}

		}
	}
}

// focusOn : Change the button current hovered and change the button image accordingly
private	 void  focusOn ( object button  ){
	// Compares the boxed argument with 1 to 4 through object.Equals, so only an int argument with
	// one of those values matches. Each case shows one selected texture, resets the other three
	// and sets hoveredButton to one less than the argument; any other value changes nothing.
	if (object.Equals(button, 1))
	{
		analyzerButton = analyzerButtonS;
		lidarButton = lidarButtonU;
		solarButton = solarButtonU;
		windButton = windButtonU;

		//Analysis Of Surroundings
		hoveredButton = 0;
	}
	else
	{
		if (object.Equals(button, 2))
		{
			analyzerButton = analyzerButtonU;
			lidarButton = lidarButtonS;
			solarButton = solarButtonU;
			windButton = windButtonU;

			// Wind LIDAR
			hoveredButton = 1;
			
		}
		else
		{
			if (object.Equals(button, 3))
			{
				// Solar Panel
				hoveredButton = 2;

				analyzerButton = analyzerButtonU;
				lidarButton = lidarButtonU;
				solarButton = solarButtonS;
				windButton = windButtonU;
				
			}
			else
			{
				if (object.Equals(button, 4))
				{
					// wind turbine
					hoveredButton = 3;
					analyzerButton = analyzerButtonU;
					lidarButton = lidarButtonU;
					solarButton = solarButtonU;
					windButton = windButtonS;
				}

			}

		}

	}

}

/// <summary>
/// Clones gridObject into a gridWidth by gridHeight block under a new parent named "gridObject".
/// Each clone is hidden and tagged "gridObject" so that the raycasts in Update recognise it.
/// </summary>
public virtual void  initGrid ( int gridWidth , int gridHeight  ){
	GameObject gridParents = new GameObject();
	gridParents.name = "gridObject";
	gW = gridWidth;
	gH = gridHeight;
	// Cell [i, j] is named "(i - 8),(3 - j)", so [8, 3] is "0,0" and [0, 0] is "-8,3"; setOptimal
	// and the info box texts use these names.
	int xDiv = 8;
	int yDiv = 3;
	float tempX = gridObject.transform.position.x;
	float tempY = gridObject.transform.position.y;
	float tempZ = gridObject.transform.position.z;
	float tempSize = 0f;
	gridList = (GameObject[, ])System.Array.CreateInstance(typeof(GameObject), new int[]{
		gridWidth,
		gridHeight});

	for (int i = 0; (i < gridWidth); i++)
	{
		for (int j = 0; (j < gridHeight); j++)
		{
			gridList.SetValue(Instantiate(gridObject), new int[]{
				i,
				j});
			((GameObject)(gridList.GetValue(new int[]{
				i,
				j}))).transform.parent = gridParents.transform;
			((GameObject)(gridList.GetValue(new int[]{
				i,
				j}))).name = ((i - xDiv) + "," + (yDiv - j));

			// The step is the clone's collider width: a cell sits i steps along x and j steps back
			// along z from the template's position.
			tempSize = ((GameObject)(gridList.GetValue(new int[]{
				i,
				j}))).collider.bounds.size.x;
			((GameObject)(gridList.GetValue(new int[]{
				i,
				j}))).transform.position = new Vector3((tempX + (i * tempSize)), tempY, (tempZ - (j * tempSize)));
			((GameObject)(gridList.GetValue(new int[]{
				i,
				j}))).tag = "gridObject";
			((GameObject)(gridList.GetValue(new int[]{
				i,
				j}))).renderer.enabled = false;
		}

	}

}

/// <summary>
/// Makes a panel at the origin at quarter scale for placement. Tagging both the root and the first
/// renderer's object "PANEL" lets Update choose the angle dialog, and the added BoxCollider gives
/// that child something for raycasts to hit.
/// </summary>
public virtual object createSOLAR (  ){
	GameObject modelObject = (GameObject)Instantiate(SOLARmodel);
	modelObject.tag = "PANEL";
	modelObject.GetComponentsInChildren(typeof(Renderer))[0].gameObject.AddComponent(typeof(BoxCollider));
	
	modelObject.GetComponentsInChildren(typeof(Renderer))[0].gameObject.tag = "PANEL";
	modelObject.transform.position = new Vector3(0, 0, 0);
	modelObject.transform.localScale = new Vector3(0.25f, 0.25f, 0.25f);

	return modelObject;


}

/// <summary>
/// Same setup with a given transform; preload calls it with the saved cell position, zero rotation
/// and the same 0.25 scale.
/// </summary>
public virtual object createSOLAR ( Vector3 pos , Vector3 rot , Vector3 scale  ){
	GameObject modelObject = (GameObject)Instantiate(SOLARmodel);
	modelObject.tag = "PANEL";
	modelObject.GetComponentsInChildren(typeof(Renderer))[0].gameObject.AddComponent(typeof(BoxCollider));
	
	modelObject.GetComponentsInChildren(typeof(Renderer))[0].gameObject.tag = "PANEL";
	modelObject.transform.position = pos;
	modelObject.transform.eulerAngles = rot;
	modelObject.transform.localScale = scale;

	return modelObject;


}

/// <summary>
/// Turbine counterpart of createSOLAR at half scale, tagged "WIND" so a grid click opens the height
/// dialog.
/// </summary>
public virtual object createWIND (  ){
	GameObject modelObject = (GameObject)Instantiate(WINDmodel);
	modelObject.tag = "WIND";
	modelObject.GetComponentsInChildren(typeof(Renderer))[0].gameObject.AddComponent(typeof(BoxCollider));
	
	modelObject.GetComponentsInChildren(typeof(Renderer))[0].gameObject.tag = "WIND";
	modelObject.transform.position = new Vector3(0, 0, 0);
	modelObject.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);

	return modelObject;


}

/// <summary>
/// Turbine with a given transform, used by preload with a 0.5 scale to match the placed size.
/// </summary>
public virtual object createWIND ( Vector3 pos , Vector3 rot , Vector3 scale  ){
	GameObject modelObject = (GameObject)Instantiate(WINDmodel);
	modelObject.tag = "WIND";
	modelObject.GetComponentsInChildren(typeof(Renderer))[0].gameObject.AddComponent(typeof(BoxCollider));
	
	modelObject.GetComponentsInChildren(typeof(Renderer))[0].gameObject.tag = "WIND";
	modelObject.transform.position = pos;
	modelObject.transform.eulerAngles = rot;
	modelObject.transform.localScale = scale;

	return modelObject;


}

/// <summary>
/// Marks six solar hotspots (index 0 set to 1) and six wind hotspots (index 1 set to 1), each with
/// its best angle or height in index 2. Every key must be a name that initGrid created, because a
/// missing key returns null and indexing the cast Array then throws.
/// </summary>
public virtual void  setOptimal (){
	((UnityScript.Lang.Array)gridHash["0,0"])[0] = 1;
	((UnityScript.Lang.Array)gridHash["0,0"])[2] = 20;

	((UnityScript.Lang.Array)gridHash["2,2"])[0] = 1;
	((UnityScript.Lang.Array)gridHash["2,2"])[2] = 15;

	((UnityScript.Lang.Array)gridHash["3,0"])[0] = 1;
	((UnityScript.Lang.Array)gridHash["3,0"])[2] = 25;

	((UnityScript.Lang.Array)gridHash["-2,-1"])[0] = 1;
	((UnityScript.Lang.Array)gridHash["-2,-1"])[2] = 20;

	((UnityScript.Lang.Array)gridHash["-1,-1"])[0] = 1;
	((UnityScript.Lang.Array)gridHash["-1,-1"])[2] = 20;

	((UnityScript.Lang.Array)gridHash["2,-1"])[0] = 1;
	((UnityScript.Lang.Array)gridHash["2,-1"])[2] = 25;

	((UnityScript.Lang.Array)gridHash["-2,-4"])[1] = 1;
	((UnityScript.Lang.Array)gridHash["-2,-4"])[2] = 25;

	((UnityScript.Lang.Array)gridHash["2,-4"])[1] = 1;
	((UnityScript.Lang.Array)gridHash["2,-4"])[2] = 30;

	((UnityScript.Lang.Array)gridHash["-1,-3"])[1] = 1;
	((UnityScript.Lang.Array)gridHash["-1,-3"])[2] = 25;

	((UnityScript.Lang.Array)gridHash["8,1"])[1] = 1;
	((UnityScript.Lang.Array)gridHash["8,1"])[2] = 15;

	((UnityScript.Lang.Array)gridHash["4,-1"])[1] = 1;
	((UnityScript.Lang.Array)gridHash["4,-1"])[2] = 20;

	((UnityScript.Lang.Array)gridHash["4,0"])[1] = 1;
	((UnityScript.Lang.Array)gridHash["4,0"])[2] = 20;

}

/// <summary>
/// Reads the saved devices as three parallel lists from utils.getDevices: index 0 the type, index 1
/// the cell name, index 2 the setting. The first pass scores each device whose cell exists in the
/// scene and records that cell's position. The second pass recreates one model per entry and
/// appends the same three-item entries that placement adds to deviceList.
/// </summary>
public virtual void  preload (){
	UnityScript.Lang.Array loadedDevices = utils.getDevices();
	// The count of the type list sets how many devices load; the name and setting lists are read
	// with the same index.
	int loadLength = ((IList)loadedDevices[0]).Count;
	Vector3[] devicePosArray = new Vector3[loadLength];
	
	print("devices.length: " + loadedDevices.length);
	for (int i = 0; (i < loadLength); i++)
	{
		print(("loading: " + ((IList)loadedDevices[1])[i]));
		if (GameObject.Find((string)((IList)loadedDevices[1])[i]) != null)
		{
			// A device counts as good when its cell is a hotspot and its setting equals that
			// cell's best value: for cell "3,0" with best 25, a saved 25 adds one and a saved 20
			// adds nothing. object.Equals on boxed values also requires both values to be the same
			// numeric type.
			if (object.Equals(((IList)gridHash[((IList)loadedDevices[1])[i]])[0], 1))
			{
				if (object.Equals(((IList)loadedDevices[2])[i], ((IList)gridHash[((IList)loadedDevices[1])[i]])[2]))
				{
					goodAmount += 1;
				}
				else
				{
					print((((IList)loadedDevices[2])[i] + " != " + ((IList)gridHash[((IList)loadedDevices[1])[i]])[2]));
				}

			}
			else
			{
				print(("gridHash is: " + ((IList)gridHash[((IList)loadedDevices[1])[i]])[0]));
			}
			// The wind flag is tested the same way; setOptimal never flags a cell for both kinds,
			// so each device adds at most one.
			if (object.Equals(((IList)gridHash[((IList)loadedDevices[1])[i]])[1], 1))
			{
				if (object.Equals(((IList)loadedDevices[2])[i], ((IList)gridHash[((IList)loadedDevices[1])[i]])[2]))
				{
					goodAmount += 1;
				}
				else
				{
					print((((IList)loadedDevices[2])[i] + " != " + ((IList)gridHash[((IList)loadedDevices[1])[i]])[2]));
				}

			}
			else
			{
				print(("gridHash is: " + ((IList)gridHash[((IList)loadedDevices[1])[i]])[0]));
			}

			// Positions stay as zero vectors for entries whose cell was not found, so their models
			// are recreated at the world origin.
			devicePosArray[i] = GameObject.Find((string)((IList)loadedDevices[1])[i]).transform.position;
		}
		else
		{
			print(("the gameobject with name: " + ((IList)loadedDevices[1])[i] + " could not be found."));
		}

	}

	for (int loop = 0; (loop < loadLength); loop++)
	{
		deviceStruct = new UnityScript.Lang.Array();
		object deviceType = ((IList)loadedDevices[0])[loop];
		// Type 3 makes a panel and type 4 a turbine, the same numbers focusOn uses for those two
		// buttons.
		if (object.Equals(deviceType, 3))
		{
			UnityScript.Lang.UnityRuntimeServices.Invoke(deviceStruct, "push", new object[]{
				createSOLAR(devicePosArray[loop], new Vector3(0, 0, 0), new Vector3(0.25f, 0.25f, 0.25f))}, typeof(MonoBehaviour));
		}
		else
		{
			if (object.Equals(deviceType, 4))
			{
				UnityScript.Lang.UnityRuntimeServices.Invoke(deviceStruct, "push", new object[]{
					createWIND(devicePosArray[loop], new Vector3(0, 0, 0), new Vector3(0.5f, 0.5f, 0.5f))}, typeof(MonoBehaviour));
			}

		}

		UnityScript.Lang.UnityRuntimeServices.Invoke(deviceStruct, "push", new object[]{
			((IList)loadedDevices[1])[loop]}, typeof(MonoBehaviour));
		UnityScript.Lang.UnityRuntimeServices.Invoke(deviceStruct, "push", new object[]{
			((IList)loadedDevices[2])[loop]}, typeof(MonoBehaviour));
		deviceList.push(deviceStruct);
	}

}

/// <summary>
/// Shows the end message and sets isGameOver, after which Update waits for the dialog's OK and
/// loads the main menu; timeScale is back at 1 when this returns.
/// </summary>
public virtual void  gameOver (){
	Time.timeScale = 0.0f;

	Dialogue.showMessage(new UnityScript.Lang.Array(new object[]{
		"It looks like the Oil ran out.",
		"Thats it, game over now."}), "drV");
	Time.timeScale = 1.0f;
	isGameOver = true;

}

/// <summary>
/// Same flow as gameOver, with the success text, and it sets isWinning instead.
/// </summary>
public virtual void  win (){
	Time.timeScale = 0.0f;

	Dialogue.showMessage(new UnityScript.Lang.Array(new object[]{
		"Good job!",
		"We are producing enough hydrogen to replace the power plant!!"}), "drV");
	Time.timeScale = 1.0f;
	isWinning = true;

}

/// <summary>
/// Spends 25 oil and adds 12500 kg per good device and 6250 kg per other device; with 3 devices, 2
/// of them good, production rises by 2 * 12500 + 1 * 6250 = 31250 kg. The message reports the gain
/// as the difference from the starting value, and the remaining gap to maxProduction.
/// </summary>
public virtual void  updateProduction (){
	float tempHyd = productionAmount;
	oilAmount -= 25;

	// At this point goodAmount and deviceList both come from preload alone, so every loaded device
	// is counted once; fourteen good devices starting from zero reach the 175000 kg target in a
	// single update.
	int badAmount = deviceList.length - goodAmount;
	productionAmount += (goodAmount * 12500);
	productionAmount += (badAmount * 6250);

	Dialogue.showMessage(new UnityScript.Lang.Array(new object[]{
		(("The amount of oil reservoir went down by 25%.\nThere is " + oilAmount) + "% of oil left at the power plant."),
		((("We have produced " + (productionAmount - tempHyd)) + " kg of Hydrogen. \nWe have ") + (maxProduction - productionAmount)) + " kg to go until Hilo is sustainable (We no longer need fossil fuel to run Hilo)."}), "tutorial");


}
}
