/*
 * Runs a tutorial level that walks the player through placing a Solar Analyzer and then a 3D Wind
 * LIDAR on marked cells of a hidden placement grid. Update first moves a numbered tutorial step
 * forward through dialogue prompts and selection checks. It then handles the cursor ray by
 * currentAction: in place mode the held device snaps to the hovered grid cell, and a click on the
 * cell the step expects records it in deviceList and takes its price from the money. OnGUI draws
 * the HUD and dialogue and, from step 2 on, a two-button device menu; a click sets selectedButton
 * from the hover index and spawns the device that follows the cursor. The two switches share
 * selectedButton, currentAction and putObject, and the step switch runs first in every frame.
 * Start loads skins and textures, sets money and builds the 20 by 10 grid of cells that the ray is
 * tested against.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class gC_intro : MonoBehaviour
{
    /// <summary>
    /// Prefab that createRadius copies to draw a sphere around a placed device.
    /// </summary>
    public GameObject sphereRadius;
    /// <summary>
    /// Prefabs copied by the create methods, one per device type: LIDAR, analyzer, solar panel and
    /// wind turbine.
    /// </summary>
    public GameObject LIDARmodel;
    public GameObject ANAmodel;
    public GameObject SOLARmodel;
    public GameObject WINDmodel;
    /// <summary>
    /// Template cell that initGrid copies 200 times to build the placement grid; its position is
    /// the corner of the grid and its collider width sets the cell spacing.
    /// </summary>
    public GameObject gridObject;

    /// <summary>
    /// Cost of each device, indexed like selectedButton (0 analyzer, 1 LIDAR, 2 solar, 3 wind); a
    /// placement subtracts price[selectedButton] from the money.
    /// </summary>
    public int[] price;
    public Material redMaterial;

    /// <summary>
    /// Background art for the device menu; Start casts it to Texture2D for menuStyle, so it must be
    /// a Texture2D.
    /// </summary>
    public Texture menuBox;
    /// <summary>
    /// Index of the device chosen from the menu, or -1 when none is chosen; the tutorial steps
    /// reset it to -1 whenever it doesn't match the device they expect.
    /// </summary>
    public int selectedButton;
    /// <summary>
    /// Index of the menu button under the mouse at the last repaint, set by focusOn; a button click
    /// copies it into selectedButton.
    /// </summary>
    public int hoveredButton;

    private GameObject selectedObject;
    /// <summary>
    /// Device instance that follows the cursor until it is placed. It is set to null on placement
    /// or when the step discards a wrong choice, and every placement check requires it.
    /// </summary>
    private GameObject putObject;

    /// <summary>
    /// Current input mode, compared with the case labels 0 to 3 in Update's second switch.
    /// </summary>
    public int currentAction;

    /// <summary>
    /// ACTION_CHOOSE is never assigned, so it keeps the int default 0; the constructor sets PLACE,
    /// INFO and LEAVE to 1, 2 and 3, matching the cases of the action switch.
    /// </summary>
    private readonly int ACTION_CHOOSE;
    private readonly int ACTION_PLACE;
    private readonly int ACTION_INFO;
    private readonly int ACTION_LEAVE;

    /// <summary>
    /// Set to 3 in the constructor.
    /// </summary>
    private float radScale;

    /// <summary>
    /// Each entry is a two-item Array: the placed device GameObject at index 0 and the menu index
    /// it was bought with at index 1.
    /// </summary>
    private global::UnityScript.Lang.Array deviceList;
    /// <summary>
    /// Radius spheres, at the same indexes as the devices in deviceList; a filled entry stops
    /// createRadius from making a second sphere for that device.
    /// </summary>
    private global::UnityScript.Lang.Array radiusList;
    /// <summary>
    /// Scratch holder for the entry being built before it is pushed onto deviceList.
    /// </summary>
    private object deviceStruct;
    /// <summary>
    /// Loop index of createRadius, kept as a field.
    /// </summary>
    private int iteration;
    /// <summary>
    /// Result of the latest cursor raycast in Update.
    /// </summary>
    private RaycastHit hit;
    /// <summary>
    /// Must be false for a click to place the held device.
    /// </summary>
    private bool collidingAnotherObject;

    private string dText;

    /// <summary>
    /// Public arrays of positions, rotations and scales, the same three values the create overloads
    /// take.
    /// </summary>
    public Vector3[] prePos;
    public Vector3[] preRot;
    public Vector3[] preScale;
    /// <summary>
    /// Saved play time read in Start; the leave action adds this level's time to it before saving.
    /// </summary>
    public float countingTime;

    /// <summary>
    /// Loaded by name in Start and cast to GUISkin at the start of every OnGUI.
    /// </summary>
    private object mainSkin;

    /// <summary>
    /// Assigned in Start from four loaded icon resources.
    /// </summary>
    private object[] buttons;

    /// <summary>
    /// Layout numbers for a panel in the right quarter of the screen, worked out in Start.
    /// </summary>
    private int guiX;
    private int guiY;
    private int guiWidth;
    private int guiHeight;
    /// <summary>
    /// Names of the four devices, in the same order as price and selectedButton.
    /// </summary>
    private string[] buttonText;
    /// <summary>
    /// Per-device descriptions that add the price to a fixed text.
    /// </summary>
    private GUIContent[] selectedContent;

    public Texture oilBar;
    public Texture productionBar;

    /// <summary>
    /// Cached copy of utils money, refreshed after every change made here.
    /// </summary>
    private int currentMoney;

    /// <summary>
    /// Guards against the click that chose a menu button also placing the device. A button click
    /// sets it, choose mode keeps it set, and only a mouse-up in place mode clears it.
    /// </summary>
    private bool clicked;

    /// <summary>
    /// Grid cell objects indexed [x, z], 20 by 10, filled by initGrid.
    /// </summary>
    public GameObject[,] gridList;
    /// <summary>
    /// Text per grid cell at the same indexes as gridList; updateGrid writes it, checkGrid and the
    /// save step read it.
    /// </summary>
    public string[,] gridInfo;

    /// <summary>
    /// When true, hovering a cell only records it in renderingGrid and nothing is placed; Start
    /// sets it false.
    /// </summary>
    public bool editMode;
    /// <summary>
    /// Grid cell most recently hit by the cursor ray; the held device is moved to its position.
    /// </summary>
    public GameObject renderingGrid;

    /// <summary>
    /// Tutorial progress index used by Update's first switch; OnGUI only shows the device menu once
    /// it is above 1.
    /// </summary>
    public int step;
    /// <summary>
    /// When true, Update skips all cursor and mouse handling after the tutorial switch.
    /// </summary>
    public bool menuOpened;

    /// <summary>
    /// Grid size stored by initGrid and used as the loop bounds in checkGrid.
    /// </summary>
    private int gW;
    private int gH;
    /// <summary>
    /// Styles built in Start: menuStyle for the menu frame, menuButtonStyle for the icons and
    /// labels, and coordinateStyle drawn with the coord texture.
    /// </summary>
    private GUIStyle menuStyle;
    private GUIStyle menuButtonStyle;
    private GUIStyle coordinateStyle;
    private GUIStyle coordTextStyle;
    /// <summary>
    /// Extra textures loaded in Start from the other folder.
    /// </summary>
    private Texture chart;
    private Texture coord;
    private Texture camBorder;

    /// <summary>
    /// Textures the menu currently draws for each button; focusOn and OnGUI swap them between the U
    /// (unselected) and S (selected) sets below.
    /// </summary>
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

    /// <summary>
    /// Text colours; N is the colour menuButtonStyle uses and is set equal to U in Start.
    /// </summary>
    private Color textColorN;
    private Color textColorU;
    private Color textColorS;

    /// <summary>
    /// Sets up fixed values when the component is created: four prices, no selected button, the
    /// action codes, the empty device lists, the device names and the price descriptions.
    /// </summary>
    public gC_intro()
    {
        // Four slots, one per menu device, all 0 until set elsewhere.
        price = new int[4];
        // -1 means no device is chosen.
        selectedButton = -1;
        // ACTION_CHOOSE is not set here, so it stays 0.
        ACTION_PLACE = 1;
        ACTION_INFO = 2;
        ACTION_LEAVE = 3;
        radScale = 3f;
        // Dynamic UnityScript arrays, so entries can be added by push or by index.
        deviceList = new global::UnityScript.Lang.Array();
        radiusList = new global::UnityScript.Lang.Array();
        buttonText = new string[]
                         {
                             "Solar Analyzer",
                             "3D Wind LIDAR",
                             "Solar Panel",
                             "Wind Turbine"
                         };
        // The text is joined with the values price holds at this moment.
        selectedContent = new GUIContent[]
                              {
                                  new GUIContent(RuntimeServices.op_Addition("Description for Solar Analyzer - $", price[0])),
                                  new GUIContent(RuntimeServices.op_Addition("Description for LIDAR- $", price[1])),
                                  new GUIContent(RuntimeServices.op_Addition("Description for Solar Panel - $", price[2])),
                                  new GUIContent(RuntimeServices.op_Addition("Description for Wind Turbine - $", price[3]))
                              };
    }

    /// <summary>
    /// Prepares the level before the first frame: it loads the skin and textures, sets money to
    /// 100, builds the menu and coordinate styles with the buttons in their unselected look, and
    /// builds the grid.
    /// </summary>
    public virtual void Start()
    {
        // The tutorial always starts from its first dialogue.
        step = 0;

        // Kept as an object; OnGUI casts it to GUISkin.
        mainSkin = Resources.Load("realSkin");

        buttons = new object[4];

        // Replaces the four-slot array made just above with the loaded icons.
        buttons = new UnityEngine.Object[]
                      {
                          Resources.Load("analyzer_icon"),
                          Resources.Load("lidar_icon"),
                          Resources.Load("solar_icon"),
                          Resources.Load("windmill_icon")
                      };

        radiusList[1000] = 0;

        // Money is set to 100 each time this level starts, and the cache is read back from utils.
        utils.setMoney(100);
        currentMoney = utils.getMoney();

        // For a 1280-pixel-wide screen: guiX = 1280 - 320 = 960 and guiWidth = 320 - 10 = 310.
        guiX = Screen.width - Screen.width/4;
        guiY = 10;
        guiWidth = Screen.width/4 - 10;
        guiHeight = 640;

        editMode = false;

        // Play time saved so far, so the leave action can add this level's time to it.
        countingTime = utils.getCurrentTime();


        //menu display and menu button dispaly initialized
        selectedButton = -1;
        // The menu frame uses menuBox as its background; the left padding of 64 + 260 = 324 px and
        // the top padding of 60 px push the buttons into place on that art.
        menuStyle = new GUIStyle();
        menuStyle.normal.background = (Texture2D) menuBox;
        menuStyle.padding = new RectOffset(64 + 260, 0, 60, 0);

        // Font for the menu labels.
        Font menuFont = (Font) Resources.Load("buttons/avgardm");

        chart = (Texture) Resources.Load("other/chart");
        coord = (Texture) Resources.Load("other/coord");
        camBorder = (Texture) Resources.Load("other/camera");

        // Unselected button art; focusOn switches to these when another button gains focus.
        analyzerButtonU = (Texture) Resources.Load("buttons/analyzer_unselected");
        lidarButtonU = (Texture) Resources.Load("buttons/lidar_unselected");
        solarButtonU = (Texture) Resources.Load("buttons/solarpanel_unselected");
        windButtonU = (Texture) Resources.Load("buttons/windmill_unselected");

        // Selected art, used for the button under the mouse.
        analyzerButtonS = (Texture) Resources.Load("buttons/analyzer_selected");
        lidarButtonS = (Texture) Resources.Load("buttons/lidar_selected");
        solarButtonS = (Texture) Resources.Load("buttons/solarpanel_selected");
        windButtonS = (Texture) Resources.Load("buttons/windmill_selected");

        // U is a light cyan and S an orange; N, the colour actually applied to menuButtonStyle,
        // copies U.
        textColorU = new Color(0.79f, 1f, 0.972f, 1f);
        textColorS = new Color(0.921f, 0.478f, 0.2588f, 1f);
        textColorS = new Color(0.921f, 0.478f, 0.2588f, 1f);
        textColorN = textColorU;

        // Every button starts in its unselected look until the mouse first hovers one.
        analyzerButton = analyzerButtonU;
        lidarButton = lidarButtonU;
        solarButton = solarButtonU;
        windButton = windButtonU;

        // Built from GUIStyle.none so the buttons draw only their textures, with no default box
        // behind them.
        menuButtonStyle = new GUIStyle(GUIStyle.none);
        menuButtonStyle.normal.textColor = textColorN;
        menuButtonStyle.font = menuFont;

        // Draws the coord texture with 32 px left and 18 px top padding.
        coordinateStyle = new GUIStyle();
        coordinateStyle.normal.background = (Texture2D) coord;
        coordinateStyle.padding = new RectOffset(32, 0, 18, 0);

        // Builds 20 columns by 10 rows of hidden cells named from "-8,3" at [0, 0] to "11,-6" at
        // [19, 9].
        initGrid(20, 10);
    }

    /// <summary>
    /// Runs once per frame. Escape quits; the tutorial switch then moves step forward; unless the
    /// menu is open, the action switch handles the cursor. Because the tutorial switch runs first,
    /// a placement made late in one frame is only seen by the tutorial in the next frame.
    /// </summary>
    public virtual void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            Application.Quit();
        }

        // Each case either shows a dialogue until OK is pressed or waits for a condition, then
        // adds one to step; a step above 9 matches no case and does nothing.
        switch (step)
        {
            // Dialogue steps call showMessage every frame until Dialogue.okPressed turns true.
            case 0:
                if (!Dialogue.okPressed)
                {
                    Dialogue.showMessage(
                                         new[]
                                             {
                                                 "Welcome to the Hydrogen Production Facility. In this game, you will place technology in order to produce Hydrogen, and ultimately reduce Hilo's usage of scarce oil."
                                             }, "tutorial");
                }
                else
                {
                    // okPressed is cleared as soon as it is used; otherwise the next dialogue step
                    // would see it still true and skip its own message.
                    step += 1;
                    Dialogue.okPressed = false;
                }
                break;

            case 1:
                if (!Dialogue.okPressed)
                {
                    Dialogue.showMessage(
                                         new[]
                                             {
                                                 "Click on the Solar Analyzer from the menu on the right, and place it on the shining panel on the map."
                                             }, "tutorial");
                }
                else
                {
                    step += 1;
                    Dialogue.okPressed = false;
                }
                break;

            case 2:
                // Waits for the analyzer button. A click on any other button is undone here by
                // resetting selectedButton, so only index 0 moves the tutorial on and switches to
                // place mode.
                Dialogue.setObjective("Click on the Solar Analyzer. \nPlace on shiny panel in the map.");
                if (selectedButton == 0)
                {
                    step += 1;
                    currentAction = ACTION_PLACE;
                }
                else
                {
                    selectedButton = -1;
                }
                break;

            // Placement step for the analyzer; it ends when the action switch sets currentAction
            // back to choose (0) after a valid drop on gO1.
            case 3:
                // If the selection changes away from the analyzer, the follower object is destroyed
                // and dropped so no other device can be placed.
                if (selectedButton != 0)
                {
                    selectedButton = -1;
                    Destroy(putObject);
                    putObject = null;
                }
                // The object named gO1 is made visible on every frame of this step.
                GameObject.Find("gO1").renderer.enabled = true;
                // Checked on the frame after the drop, because the drop happens in the action
                // switch below, which runs after this one.
                if (currentAction == ACTION_CHOOSE)
                {
                    step += 1;
                    selectedButton = -1;
                }
                break;

            case 4:
                if (!Dialogue.okPressed)
                {
                    Dialogue.showMessage(
                                         new[]
                                             {
                                                 "Excellent! The Solar Analyzer can tell us how much sunlight, or solar energy, reaches a certain area."
                                             }, "drV");
                }
                else
                {
                    Dialogue.okPressed = false;
                    step += 1;
                }
                break;

            case 5:
                if (!Dialogue.okPressed)
                {
                    Dialogue.showMessage(
                                         new[]
                                             {
                                                 "Next, click on the 3D Wind LIDAR and place it on the shining panel on the map."
                                             }, "tutorial");
                }
                else
                {
                    step += 1;
                    Dialogue.okPressed = false;
                }
                break;

            // Same pattern as steps 2 and 3, with the LIDAR (index 1) and the object named gO2.
            case 6:
                Dialogue.setObjective("Click on the 3D Wind LIDAR. \nPlace on shiny panel in the map.");
                // Hides gO1 and shows gO2 on every frame of this step, so the mark moves to the
                // LIDAR cell.
                GameObject.Find("gO1").renderer.enabled = false;
                GameObject.Find("gO2").renderer.enabled = true;
                if (selectedButton == 1)
                {
                    step += 1;
                    currentAction = ACTION_PLACE;
                }
                else
                {
                    selectedButton = -1;
                }
                break;

            // Placement step for the LIDAR; a different selection drops the held object, as in
            // step 3.
            case 7:
                if (selectedButton != 1)
                {
                    selectedButton = -1;
                    Destroy(putObject);
                    putObject = null;
                }
                if (currentAction == ACTION_CHOOSE)
                {
                    step += 1;
                }
                break;

            // Three lines of dialogue are passed together; they are shown until OK is pressed.
            case 8:
                if (!Dialogue.okPressed)
                {
                    Dialogue.showMessage(
                                         new[]
                                             {
                                                 "The 3D Wind LIDAR will gather information about wind power in a specific location.",
                                                 "Now that those are set, we'll have to wait a bit for the Solar Analyzer and 3D Wind LIDAR to gather data. In the Meantime, we should return to the Power Plant.",
                                                 "We're helping the folks there with building more Hydrogen Fuel Cells, and they could use an extra set of hands. Yours of course. Mine are busy with other science. Onward!"
                                             }, "drV");
                }
                else
                {
                    Dialogue.okPressed = false;
                    step += 1;
                }
                break;

            // Shows the level result until OK is pressed, then gives the reward and starts the
            // scene change.
            case 9:
                if (!Dialogue.okPressed)
                {
                    Dialogue.showFeedback("Level Complete", 100, 25);
                }
                else
                {
                    // Reward: 100 points and 25 money.
                    utils.addComPoints(100);
                    utils.addMoney(25);
                    Dialogue.okPressed = false;
                    Dialogue.showObjective = false;
                    // Calls fadeLoad on the CamFader component of this object by name, passing the
                    // next scene name; CamFader must be on the same GameObject.
                    UnityRuntimeServices.Invoke(GetComponent("CamFader"), "fadeLoad", new object[]{"repower_driving5"}, typeof(MonoBehaviour));
                    // Moves step to 10, which matches no case, so the reward above is given once.
                    step += 1;
                }
                break;
        }



        // While the menu is open, no cursor, money key or mouse input is handled.
        if (!menuOpened)
        {
            // Finds the camera named mainCam by name on every frame and casts a ray through the
            // mouse position.
            Ray ray =
                GameObject.Find("mainCam").camera.ScreenPointToRay(new Vector3(Input.mousePosition.x,
                                                                               Input.mousePosition.y, 0));

            // M adds 100 money and refreshes the cached value.
            if (Input.GetKeyDown(KeyCode.M))
            {
                utils.addMoney(100);
                currentMoney = utils.getMoney();
            }

            // The labels 0 to 3 match ACTION_CHOOSE, ACTION_PLACE, ACTION_INFO and ACTION_LEAVE.
            switch (currentAction)
            {
                case 0:
                    // In choose mode clicked stays set, so a device chosen from the menu can't be
                    // placed until the mouse button has been released in place mode.
                    clicked = true;
                    if (Physics.Raycast(ray, out hit))
                    {
                    }
                    break;

                case 1:
                    // Clearing clicked on mouse-up means the click that picked the menu button
                    // never counts as a placement click.
                    if (Input.GetMouseButtonUp(0))
                    {
                        clicked = false;
                    }
                    if (Physics.Raycast(ray, out hit))
                    {
                        // In edit mode the hovered cell is only recorded, and the held device is
                        // not moved.
                        if (editMode && hit.transform.gameObject.tag == "gridObject")
                        {
                            renderingGrid = hit.transform.gameObject;
                        }

                        // Hits on objects not tagged gridObject are ignored. When the hovered cell
                        // changes, renderingGrid is updated and the held device jumps to the new
                        // cell's position, so it moves from cell to cell instead of following the
                        // cursor freely.
                        if (!editMode && hit.transform.gameObject.tag == "gridObject")
                        {
                            if (renderingGrid != hit.transform.gameObject)
                            {
                                if (renderingGrid != null)
                                {
                                    renderingGrid = hit.transform.gameObject;
                                    if (putObject)
                                    {
                                        putObject.transform.position = renderingGrid.transform.position;
                                    }
                                }
                                else
                                {
                                    renderingGrid = hit.transform.gameObject;
                                    if (putObject)
                                    {
                                        putObject.transform.position = renderingGrid.transform.position;
                                    }
                                }
                            }

                            // A placement needs a fresh mouse press, no pending menu click, a held
                            // device and no collision.
                            if (Input.GetMouseButtonDown(0) && !clicked && putObject && !collidingAnotherObject)
                            {
                                // Only steps 3 and 7 accept a drop, and each only on its own
                                // marked object; clicks on any other cell are ignored.
                                switch (step)
                                {
                                    case 3:
                                        // The step switch has already cleared putObject here if
                                        // selectedButton isn't 0, so price is only read with index
                                        // 0.
                                        if (hit.transform.gameObject.name == "gO1")
                                        {
                                            // Records [device, menu index] in deviceList, then
                                            // charges price[selectedButton].
                                            deviceStruct = new global::UnityScript.Lang.Array();
                                            UnityRuntimeServices.Invoke(deviceStruct, "push", new object[]{putObject}, typeof(MonoBehaviour));
                                            UnityRuntimeServices.Invoke(deviceStruct, "push", new object[]{selectedButton}, typeof(MonoBehaviour));
                                            deviceList.push(deviceStruct);
                                            utils.addMoney(0 - price[selectedButton]);
                                            currentMoney = utils.getMoney();
                                            // Returning to choose mode both ends placement and
                                            // signals the tutorial step to advance; the placed
                                            // object is no longer the one held.
                                            currentAction = ACTION_CHOOSE;
                                            putObject = null;
                                        }
                                        break;

                                    // Same as step 3, but for gO2; the step switch keeps
                                    // selectedButton at 1 whenever putObject is held.
                                    case 7:
                                        if (hit.transform.gameObject.name == "gO2")
                                        {
                                            deviceStruct = new global::UnityScript.Lang.Array();
                                            UnityRuntimeServices.Invoke(deviceStruct, "push", new object[]{putObject}, typeof(MonoBehaviour));
                                            UnityRuntimeServices.Invoke(deviceStruct, "push", new object[]{selectedButton}, typeof(MonoBehaviour));
                                            deviceList.push(deviceStruct);
                                            utils.addMoney(0 - price[selectedButton]);
                                            currentMoney = utils.getMoney();
                                            currentAction = ACTION_CHOOSE;
                                            putObject = null;
                                        }
                                        break;
                                }
                            }
                        }
                    }
                    break;

                case 2:
                    break;

                // Leave action: collects the placed device objects, prints them, saves them with
                // the grid and play time, then quits.
                case 3:
                    var devices = new GameObject[0];

                    // Index 0 of each deviceList entry is the device GameObject; the menu index at
                    // slot 1 is not saved.
                    devices = new GameObject[deviceList.length];
                    for (int i = 0; i < deviceList.length; i += 1)
                    {
                        devices[i] = (GameObject) RuntimeServices.Coerce(RuntimeServices.GetSlice(deviceList[i], string.Empty, new object[]{0}), typeof(GameObject));
                    }

                    // Prints the array size and each object to the console.
                    var tempEnum = devices.GetEnumerator();

                    while (tempEnum.MoveNext())
                    {
                        var o = tempEnum.Current;
                        print(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("size: ", devices.Length), " object: "), o));
                    }

                    // The float array passed with the devices holds a single 0.
                    utils.saveObjects(devices, new[]{0f});
                    // Total play time = time saved before this level + seconds since this level
                    // loaded; for example 120 + 45.5 = 165.5.
                    utils.setCurrentTime(countingTime + Time.timeSinceLevelLoad);
                    utils.saveGrid(gridInfo);
                    Application.Quit();
                    break;
            }

        }
        else
        {
            // Reached only when menuOpened is true.
            return;
        }
    }

    /// <summary>
    /// Draws the GUI in each GUI event: the HUD, the dialogue, and the device menu once the
    /// tutorial reaches step 2 and no message is showing. A button click picks the hovered device
    /// and replaces the held instance.
    /// </summary>
    public virtual void OnGUI()
    {
        // The skin loaded in Start is cast on each call, so it must be a GUISkin.
        GUI.skin = (GUISkin) RuntimeServices.Coerce(mainSkin, typeof(GUISkin));
        GUIFunctions.drawHUD();
        // Dialogue.OnGUI runs here when the objective is shown and again in the next check when a
        // message is showing, so it can run twice in one event.
        if (Dialogue.showObjective)
        {
            Dialogue.OnGUI();
        }

        // While a message is showing, the device menu is not drawn and its buttons can't be
        // clicked.
        if (Dialogue.isShowing)
        {
            Dialogue.OnGUI();
        }

        else
        {
            // Steps 0 and 1 are introduction messages; the menu first appears at step 2, when the
            // tutorial asks for the analyzer.
            if (step > 1)
            {
                // A 640 px wide area anchored 640 px from the right edge and 460 px above the
                // bottom; for a 1280 by 720 screen it starts at (640, 260).
                GUILayout.BeginArea(new Rect(Screen.width - (64 + 576), Screen.height - 460, Screen.width,
                                             Screen.height));
                GUILayout.BeginVertical(menuStyle, GUILayout.Width(64 + 576), GUILayout.Height(448));

                GUILayout.BeginHorizontal();
                // Each button is 64 by 64 and draws the texture picked for it at the last repaint.
                if (GUILayout.Button(analyzerButton, menuButtonStyle, GUILayout.Width(64), GUILayout.Height(64)))
                {
                    clicked = true;
                    // hoveredButton was set by focusOn while the mouse was over this button on an
                    // earlier repaint, so it holds this button's index.
                    selectedButton = hoveredButton;
                    // Each click spawns a fresh device instance and makes it the object that
                    // follows the cursor, in place of the one held before.
                    Destroy(putObject);
                    putObject = (GameObject) RuntimeServices.Coerce(createANA(), typeof(GameObject));
                }
                //while the mouse is over the button, focus on it; otherwise show it unselected
                if (Event.current.type == EventType.Repaint)
                {
                    // GetLastRect gives the real button rectangle only during Repaint, so the
                    // hover check and the texture swap run only in that event; focusOn(1) sets
                    // hoveredButton to 0.
                    if (GUILayoutUtility.GetLastRect().Contains(Event.current.mousePosition))
                    {
                        focusOn(1);
                    }
                    else
                    {
                        // Only the analyzer texture is reset here; focusOn resets the others when
                        // a different button gains focus.
                        analyzerButton = analyzerButtonU;
                    }
                }
                // Spacing and a 22 px offset line the label up with the middle of the 64 px icon.
                GUILayout.Space(24);
                GUILayout.BeginVertical();
                GUILayout.Space(22);
                GUILayout.Label("Solar Analyzer", menuButtonStyle);
                GUILayout.EndVertical();
                GUILayout.EndHorizontal();

                GUILayout.Space(24);

                GUILayout.BeginHorizontal();
                // Same pattern as the analyzer button; a click spawns a LIDAR and focusOn(2) sets
                // hoveredButton to 1.
                if (GUILayout.Button(lidarButton, menuButtonStyle, GUILayout.Width(64), GUILayout.Height(64)))
                {
                    clicked = true;
                    selectedButton = hoveredButton;
                    Destroy(putObject);
                    putObject = (GameObject) RuntimeServices.Coerce(createLIDAR(), typeof(GameObject));
                }
                if (Event.current.type == EventType.Repaint)
                {
                    if (GUILayoutUtility.GetLastRect().Contains(Event.current.mousePosition))
                    {
                        focusOn(2);
                    }
                    else
                    {
                        lidarButton = lidarButtonU;
                    }
                }
                GUILayout.Space(24);
                GUILayout.BeginVertical();
                GUILayout.Space(22);
                GUILayout.Label("3D Wind LIDAR", menuButtonStyle);
                GUILayout.EndVertical();
                GUILayout.EndHorizontal();
                GUILayout.Space(24);

                GUILayout.EndVertical();
                GUILayout.EndArea();
            }
            else
            {
                // Nothing is drawn before step 2 apart from the HUD and dialogue.
                return;
            }
        }
    }

    /// <summary>
    /// Maps a button number 1 to 4 to hoveredButton 0 to 3 and gives the selected texture to that
    /// button alone, setting the other three to unselected. Any other value changes nothing.
    /// Because v is an object, the checks go through the dynamic equality operator.
    /// </summary>
    private void focusOn(object v)
    {
        if (RuntimeServices.EqualityOperator(v, 1))
        {
            analyzerButton = analyzerButtonS;
            lidarButton = lidarButtonU;
            solarButton = solarButtonU;
            windButton = windButtonU;
            hoveredButton = 0;
        }
        else
        {
            if (RuntimeServices.EqualityOperator(v, 2))
            {
                analyzerButton = analyzerButtonU;
                lidarButton = lidarButtonS;
                solarButton = solarButtonU;
                windButton = windButtonU;
                hoveredButton = 1;
            }
            else
            {
                if (RuntimeServices.EqualityOperator(v, 3))
                {
                    hoveredButton = 2;
                    analyzerButton = analyzerButtonU;
                    lidarButton = lidarButtonU;
                    solarButton = solarButtonS;
                    windButton = windButtonU;
                }
                else
                {
                    if (RuntimeServices.EqualityOperator(v, 4))
                    {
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
    /// Builds a gridWidth by gridHeight grid of copies of gridObject under one new parent. Each
    /// cell is named "x,z" from its indexes, spaced by its own collider width, tagged gridObject
    /// and hidden. Placement raycasts and updateGrid both depend on these names and tags.
    /// </summary>
    public virtual void initGrid(int gridWidth, int gridHeight)
    {
        // All cells become children of one new object named gridObject.
        var gridParent = new GameObject();
        gridParent.name = "gridObject";

        // Stored for checkGrid's loops.
        gW = gridWidth;
        gH = gridHeight;

        // Name offsets: cell [i, j] is named (i - 8) + "," + (3 - j), so [0, 0] is "-8,3" and [10,
        // 4] is "2,-1"; updateGrid reverses this.
        var x = 8;

        var z = 3;

        // The template's position is the corner of the grid.
        float initPosX = gridObject.transform.position.x;
        float initPosY = gridObject.transform.position.y;
        float initPosZ = gridObject.transform.position.z;
        float scaleOfGameObject;

        // Made with Array.CreateInstance as a two-dimensional [gridWidth, gridHeight] array.
        gridList = (GameObject[,]) System.Array.CreateInstance(typeof(GameObject), new int[]{gridWidth, gridHeight});
        for (int i = 0; i < gridWidth; i += 1)
        {
            for (int j = 0; j < gridHeight; j += 1)
            {
                // Each copy is read back through GetValue and cast on every use.
                gridList.SetValue(Instantiate(gridObject), new int[]{i, j});
                ((GameObject) RuntimeServices.Coerce(gridList.GetValue(new int[]{i, j}), typeof(GameObject))).transform.parent = gridParent.transform;
                ((GameObject) RuntimeServices.Coerce(gridList.GetValue(new int[]{i, j}), typeof(GameObject))).name = RuntimeServices.op_Addition(RuntimeServices.op_Addition(i - x, ","), z - j);
                // Cell spacing equals the copy's collider width along x. Columns go toward +x and
                // rows toward -z; with width 2, cell [3, 1] sits at (x0 + 6, y0, z0 - 2).
                scaleOfGameObject = RuntimeServices.UnboxSingle((((GameObject) RuntimeServices.Coerce(gridList.GetValue(new int[]{i, j}), typeof(GameObject))).collider.bounds.size.x));
                ((GameObject) RuntimeServices.Coerce(gridList.GetValue(new int[]{i, j}), typeof(GameObject))).transform.position = new Vector3(initPosX + (i * scaleOfGameObject), initPosY, initPosZ - (j * scaleOfGameObject));
                ((GameObject) RuntimeServices.Coerce(gridList.GetValue(new int[]{i, j}), typeof(GameObject))).tag = "gridObject";
                ((GameObject) RuntimeServices.Coerce(gridList.GetValue(new int[]{i, j}), typeof(GameObject))).renderer.enabled = false;
            }
        }
    }

    /// <summary>
    /// Shows every grid cell whose gridInfo entry holds text and hides every cell whose entry is
    /// the empty string. Both arrays are walked over gW by gH, so gridInfo must be at least that
    /// large.
    /// </summary>
    public virtual void checkGrid()
    {
        for (int i = 0; i < gW; i += 1)
        {
            for (int j = 0; j < gH; j += 1)
            {
                // Skips entries that are null or whose object has been destroyed, since a
                // UnityEngine.Object converts to false in both cases.
                if (((GameObject) RuntimeServices.Coerce(gridList.GetValue(new int[]{i, j}), typeof(GameObject))))
                {
                    // Only an exact empty string hides the cell; a null entry is not equal to it,
                    // so that cell is shown.
                    if ((string)(RuntimeServices.Coerce(gridInfo.GetValue(new int[]{i, j}), typeof(string))) == string.Empty)
                    {
                        ((GameObject) RuntimeServices.Coerce(gridList.GetValue(new int[]{i, j}), typeof(GameObject))).renderer.enabled = false;
                    }
                    else
                    {
                        ((GameObject) RuntimeServices.Coerce(gridList.GetValue(new int[]{i, j}), typeof(GameObject))).renderer.enabled = true;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Adds a radius sphere at every placed device that has none yet, except solar panels (PANEL)
    /// and wind turbines (WIND). The sphere is scaled from the device's own scale, so calling it
    /// again only adds spheres for newly placed devices.
    /// </summary>
    public virtual void createRadius()
    {
        // iteration is a field, so the loop index stays set after the call.
        iteration = 0;
        while (iteration < deviceList.length)
        {
            // A missing or empty radiusList entry counts as false, so only devices without a
            // sphere are handled; the device tag is read from index 0 of its deviceList entry.
            if ((!RuntimeServices.ToBool(radiusList[iteration]) && !RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(RuntimeServices.GetSlice(deviceList[iteration], string.Empty, new object[]{0}), "tag"), "PANEL")) && !RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty((RuntimeServices.GetSlice(deviceList[iteration], string.Empty, new object[]{0})), "tag"), "WIND"))
            {
                // The sphere is stored at the device's index, which stops the next call from
                // repeating it.
                radiusList[iteration] = Instantiate(sphereRadius);
                RuntimeServices.SetProperty(radiusList[iteration], "tag", "radius");
                // The sphere is placed at the device's world position.
                object devicePosition = UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(RuntimeServices.GetSlice(deviceList[iteration], string.Empty, new object[]{0}), "transform"), "position");
                object sphere = radiusList[iteration];
                object sphereTransform = UnityRuntimeServices.GetProperty(sphere, "transform");
                RuntimeServices.SetProperty(sphereTransform, "position", devicePosition);
                // The write goes through the dynamic runtime, and PropagateValueTypeChanges writes
                // the changed member back into its owner.
                UnityScript.Lang.UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[]{new global::UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(sphere, "transform", sphereTransform)});
                // Devices wider than scale 1 on x get a sphere twice their scale, for example (2,
                // 2, 2) becomes (4, 4, 4).
                if (RuntimeServices.ToBool((RuntimeServices.InvokeBinaryOperator("op_GreaterThan", (UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(RuntimeServices.GetSlice(deviceList[iteration], string.Empty, new object[]{0}), "transform"), "localScale"), "x")), 1))))
                {
                    object doubledScale = RuntimeServices.InvokeBinaryOperator("op_Multiply", UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(RuntimeServices.GetSlice(deviceList[iteration], string.Empty, new object[] {0}), "transform"), "localScale"), 2);
                    sphereTransform = UnityRuntimeServices.GetProperty(sphere, "transform");
                    RuntimeServices.SetProperty(sphereTransform, "localScale", doubledScale);
                    UnityScript.Lang.UnityRuntimeServices.PropagateValueTypeChanges(new global::UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[]{new global::UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(sphere, "transform", sphereTransform)});
                }
                else
                {
                    sphereTransform = UnityRuntimeServices.GetProperty(sphere, "transform");
                    // Smaller devices, such as the analyzer at 0.05 or the LIDAR at 0.04, get a
                    // fixed sphere scale of 30.
                    RuntimeServices.SetProperty(sphereTransform, "localScale", new Vector3(30f, 30f, 30f));
                    UnityScript.Lang.UnityRuntimeServices.PropagateValueTypeChanges(new global::UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[]{new global::UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(sphere, "transform", sphereTransform)});
                }
            }
            iteration += 1;
        }
    }

    /// <summary>
    /// Spawns an analyzer that follows the cursor. The copy and its first child renderer's object
    /// are tagged ANALYZER, then it is placed at the origin with scale 0.05 until the placement
    /// code moves it onto a cell. Unlike the other builders, this one adds no BoxCollider.
    /// </summary>
    public virtual object createANA()
    {
        // ANAmodel must be assigned, and index 0 below requires at least one Renderer in the copy
        // or its children.
        var temp = Instantiate(ANAmodel);
        RuntimeServices.SetProperty(temp, "tag", "ANALYZER");
        // The first Renderer found may belong to the root or to a child; its GameObject is tagged
        // too, so the tag is found whichever object the ray hits.
        object firstRenderer = RuntimeServices.GetSlice(RuntimeServices.Invoke(temp, "GetComponentsInChildren", new object[]{typeof(Renderer)}), string.Empty, new object[]{0});
        object rendererObject = UnityRuntimeServices.GetProperty(firstRenderer, "gameObject");
        RuntimeServices.SetProperty(rendererObject, "tag", "ANALYZER");
        // Writes the changed gameObject back through the renderer and the renderer back into slot
        // 0 of a fresh GetComponentsInChildren result.
        UnityScript.Lang.UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[]{new global::UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(firstRenderer, "gameObject", rendererObject), new global::UnityScript.Lang.UnityRuntimeServices.SliceValueTypeChange(RuntimeServices.Invoke(temp, "GetComponentsInChildren", new object[]{typeof(Renderer)}), 0, firstRenderer)});
        object deviceTransform = UnityRuntimeServices.GetProperty(temp, "transform");
        // Starts at the origin; Update moves it to the hovered cell.
        RuntimeServices.SetProperty(deviceTransform, "position", new Vector3(0, 0, 0));
        UnityScript.Lang.UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[]{new global::UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(temp, "transform", deviceTransform)});
        deviceTransform = UnityRuntimeServices.GetProperty(temp, "transform");
        // Uniform scale 0.05; createRadius treats any x scale of 1 or less as small and gives it
        // the fixed sphere size.
        RuntimeServices.SetProperty(deviceTransform, "localScale", new Vector3(0.05f, 0.05f, 0.05f));
        UnityScript.Lang.UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[]{new global::UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(temp, "transform", deviceTransform)});
        return temp;
    }

    /// <summary>
    /// Builds an analyzer at a given position, rotation (Euler angles) and scale instead of the
    /// fixed defaults; it also adds a BoxCollider to the first renderer's object.
    /// </summary>
    public virtual object createANA(Vector3 pos, Vector3 rot, Vector3 scale)
    {
        var temp = Instantiate(ANAmodel);
        RuntimeServices.SetProperty(temp, "tag", "ANALYZER");
        // The collider goes on the first renderer's GameObject, not on the root.
        UnityScript.Lang.UnityRuntimeServices.Invoke(UnityRuntimeServices.GetProperty(RuntimeServices.GetSlice(RuntimeServices.Invoke(temp, "GetComponentsInChildren", new object[]{typeof(Renderer)}), string.Empty, new object[]{0}), "gameObject"), "AddComponent", new object[]{typeof(BoxCollider)}, typeof(MonoBehaviour));
        object firstRenderer = RuntimeServices.GetSlice(RuntimeServices.Invoke(temp, "GetComponentsInChildren", new object[]{typeof(Renderer)}), string.Empty, new object[]{0});
        object rendererObject = UnityRuntimeServices.GetProperty(firstRenderer, "gameObject");
        RuntimeServices.SetProperty(rendererObject, "tag", "ANALYZER");
        UnityScript.Lang.UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[]{new global::UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(firstRenderer, "gameObject", rendererObject), new global::UnityScript.Lang.UnityRuntimeServices.SliceValueTypeChange(RuntimeServices.Invoke(temp, "GetComponentsInChildren", new object[]{typeof(Renderer)}), 0, firstRenderer)});
        object deviceTransform = UnityRuntimeServices.GetProperty(temp, "transform");
        RuntimeServices.SetProperty(deviceTransform, "position", pos);
        UnityScript.Lang.UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[]{new global::UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(temp, "transform", deviceTransform)});
        deviceTransform = UnityRuntimeServices.GetProperty(temp, "transform");
        // Rotation is set through eulerAngles, in degrees.
        RuntimeServices.SetProperty(deviceTransform, "eulerAngles", rot);
        UnityScript.Lang.UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[]{new global::UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(temp, "transform", deviceTransform)});
        deviceTransform = UnityRuntimeServices.GetProperty(temp, "transform");
        RuntimeServices.SetProperty(deviceTransform, "localScale", scale);
        UnityScript.Lang.UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[]{new global::UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(temp, "transform", deviceTransform)});
        return temp;
    }

    /// <summary>
    /// Spawns a LIDAR for the cursor: both the copy and its first child renderer's object are
    /// tagged LIDAR and get a BoxCollider on that object, and the copy is placed at the origin with
    /// scale 0.04.
    /// </summary>
    public virtual object createLIDAR()
    {
        var temp = Instantiate(LIDARmodel);
        RuntimeServices.SetProperty(temp, "tag", "LIDAR");
        // The collider is added to the first Renderer's GameObject, so the model must have one.
        UnityScript.Lang.UnityRuntimeServices.Invoke(UnityRuntimeServices.GetProperty(RuntimeServices.GetSlice(RuntimeServices.Invoke(temp, "GetComponentsInChildren", new object[]{typeof(Renderer)}), string.Empty, new object[]{0}), "gameObject"), "AddComponent", new object[]{typeof(BoxCollider)}, typeof(MonoBehaviour));
        object firstRenderer = RuntimeServices.GetSlice(RuntimeServices.Invoke(temp, "GetComponentsInChildren", new object[]{typeof(Renderer)}), string.Empty, new object[]{0});
        object rendererObject = UnityRuntimeServices.GetProperty(firstRenderer, "gameObject");
        RuntimeServices.SetProperty(rendererObject, "tag", "LIDAR");
        UnityScript.Lang.UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[]{new global::UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(firstRenderer, "gameObject", rendererObject), new UnityScript.Lang.UnityRuntimeServices.SliceValueTypeChange(RuntimeServices.Invoke(temp, "GetComponentsInChildren", new object[]{typeof(Renderer)}), 0, firstRenderer)});
        object deviceTransform = UnityRuntimeServices.GetProperty(temp, "transform");
        RuntimeServices.SetProperty(deviceTransform, "position", new Vector3(0, 0, 0));
        UnityScript.Lang.UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[]{new global::UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(temp, "transform", deviceTransform)});
        deviceTransform = UnityRuntimeServices.GetProperty(temp, "transform");
        // Uniform scale 0.04, below 1, so createRadius gives it the fixed 30 sphere.
        RuntimeServices.SetProperty(deviceTransform, "localScale", new Vector3(0.04f, 0.04f, 0.04f));
        UnityScript.Lang.UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[]{new global::UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(temp, "transform", deviceTransform)});
        return temp;
    }

    /// <summary>
    /// Builds a LIDAR at a given position, Euler rotation and scale, with the same tags and
    /// collider as createLIDAR.
    /// </summary>
    public virtual object createLIDAR(Vector3 pos, Vector3 rot, Vector3 scale)
    {
        var temp = Instantiate(LIDARmodel);
        RuntimeServices.SetProperty(temp, "tag", "LIDAR");
        UnityScript.Lang.UnityRuntimeServices.Invoke(UnityRuntimeServices.GetProperty(RuntimeServices.GetSlice(RuntimeServices.Invoke(temp, "GetComponentsInChildren", new object[]{typeof(Renderer)}), string.Empty, new object[]{0}), "gameObject"), "AddComponent", new object[]{typeof(BoxCollider)}, typeof(MonoBehaviour));
        object firstRenderer = RuntimeServices.GetSlice(RuntimeServices.Invoke(temp, "GetComponentsInChildren", new object[]{typeof(Renderer)}), string.Empty, new object[]{0});
        object rendererObject = UnityRuntimeServices.GetProperty(firstRenderer, "gameObject");
        RuntimeServices.SetProperty(rendererObject, "tag", "LIDAR");
        UnityScript.Lang.UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[]{new global::UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(firstRenderer, "gameObject", rendererObject), new global::UnityScript.Lang.UnityRuntimeServices.SliceValueTypeChange(RuntimeServices.Invoke(temp, "GetComponentsInChildren", new object[]{typeof(Renderer)}), 0, firstRenderer)});
        object deviceTransform = UnityRuntimeServices.GetProperty(temp, "transform");
        RuntimeServices.SetProperty(deviceTransform, "position", pos);
        UnityScript.Lang.UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[]{new global::UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(temp, "transform", deviceTransform)});
        deviceTransform = UnityRuntimeServices.GetProperty(temp, "transform");
        RuntimeServices.SetProperty(deviceTransform, "eulerAngles", rot);
        UnityScript.Lang.UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[]{new global::UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(temp, "transform", deviceTransform)});
        deviceTransform = UnityRuntimeServices.GetProperty(temp, "transform");
        RuntimeServices.SetProperty(deviceTransform, "localScale", scale);
        UnityScript.Lang.UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[]{new global::UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(temp, "transform", deviceTransform)});
        return temp;
    }

    /// <summary>
    /// Spawns a solar panel tagged PANEL, with a BoxCollider on the first renderer's object, at the
    /// origin with scale 0.25; createRadius never adds a sphere for this tag.
    /// </summary>
    public virtual object createSOLAR()
    {
        var temp = Instantiate(SOLARmodel);
        RuntimeServices.SetProperty(temp, "tag", "PANEL");
        UnityScript.Lang.UnityRuntimeServices.Invoke(UnityRuntimeServices.GetProperty(RuntimeServices.GetSlice(RuntimeServices.Invoke(temp, "GetComponentsInChildren", new object[]{typeof(Renderer)}), string.Empty, new object[]{0}), "gameObject"), "AddComponent", new object[]{typeof(BoxCollider)}, typeof(MonoBehaviour));
        object firstRenderer = RuntimeServices.GetSlice(RuntimeServices.Invoke(temp, "GetComponentsInChildren", new object[]{typeof(Renderer)}), string.Empty, new object[]{0});
        object rendererObject = UnityRuntimeServices.GetProperty(firstRenderer, "gameObject");
        RuntimeServices.SetProperty(rendererObject, "tag", "PANEL");
        UnityScript.Lang.UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[]{new global::UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(firstRenderer, "gameObject", rendererObject), new UnityScript.Lang.UnityRuntimeServices.SliceValueTypeChange(RuntimeServices.Invoke(temp, "GetComponentsInChildren", new object[]{typeof(Renderer)}), 0, firstRenderer)});
        object deviceTransform = UnityRuntimeServices.GetProperty(temp, "transform");
        RuntimeServices.SetProperty(deviceTransform, "position", new Vector3(0, 0, 0));
        UnityScript.Lang.UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[]{new global::UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(temp, "transform", deviceTransform)});
        deviceTransform = UnityRuntimeServices.GetProperty(temp, "transform");
        // Uniform scale 0.25.
        RuntimeServices.SetProperty(deviceTransform, "localScale", new Vector3(0.25f, 0.25f, 0.25f));
        UnityScript.Lang.UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[]{new global::UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(temp, "transform", deviceTransform)});
        return temp;
    }

    /// <summary>
    /// Builds a solar panel at a given position, Euler rotation and scale, with the same tag and
    /// collider as createSOLAR.
    /// </summary>
    public virtual object createSOLAR(Vector3 pos, Vector3 rot, Vector3 scale)
    {
        var temp = Instantiate(SOLARmodel);
        RuntimeServices.SetProperty(temp, "tag", "PANEL");
        UnityScript.Lang.UnityRuntimeServices.Invoke(UnityRuntimeServices.GetProperty(RuntimeServices.GetSlice(RuntimeServices.Invoke(temp, "GetComponentsInChildren", new object[]{typeof(Renderer)}), string.Empty, new object[]{0}), "gameObject"), "AddComponent", new object[]{typeof(BoxCollider)}, typeof(MonoBehaviour));
        object firstRenderer = RuntimeServices.GetSlice(RuntimeServices.Invoke(temp, "GetComponentsInChildren", new object[]{typeof(Renderer)}), string.Empty, new object[]{0});
        object rendererObject = UnityRuntimeServices.GetProperty(firstRenderer, "gameObject");
        RuntimeServices.SetProperty(rendererObject, "tag", "PANEL");
        UnityScript.Lang.UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[]{new global::UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(firstRenderer, "gameObject", rendererObject), new global::UnityScript.Lang.UnityRuntimeServices.SliceValueTypeChange(RuntimeServices.Invoke(temp, "GetComponentsInChildren", new object[]{typeof(Renderer)}), 0, firstRenderer)});
        object deviceTransform = UnityRuntimeServices.GetProperty(temp, "transform");
        RuntimeServices.SetProperty(deviceTransform, "position", pos);
        UnityScript.Lang.UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[]{new global::UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(temp, "transform", deviceTransform)});
        deviceTransform = UnityRuntimeServices.GetProperty(temp, "transform");
        RuntimeServices.SetProperty(deviceTransform, "eulerAngles", rot);
        UnityScript.Lang.UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[]{new global::UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(temp, "transform", deviceTransform)});
        deviceTransform = UnityRuntimeServices.GetProperty(temp, "transform");
        RuntimeServices.SetProperty(deviceTransform, "localScale", scale);
        UnityScript.Lang.UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[]{new global::UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(temp, "transform", deviceTransform)});
        return temp;
    }

    /// <summary>
    /// Spawns a wind turbine tagged WIND, with a BoxCollider on the first renderer's object, at the
    /// origin with scale 0.5; createRadius skips this tag as well.
    /// </summary>
    public virtual object createWIND()
    {
        var temp = Instantiate(WINDmodel);
        RuntimeServices.SetProperty(temp, "tag", "WIND");
        UnityScript.Lang.UnityRuntimeServices.Invoke(UnityRuntimeServices.GetProperty(RuntimeServices.GetSlice(RuntimeServices.Invoke(temp, "GetComponentsInChildren", new object[]{typeof(Renderer)}), string.Empty, new object[]{0}), "gameObject"), "AddComponent", new object[]{typeof(BoxCollider)}, typeof(MonoBehaviour));
        object firstRenderer = RuntimeServices.GetSlice(RuntimeServices.Invoke(temp, "GetComponentsInChildren", new object[]{typeof(Renderer)}), string.Empty, new object[]{0});
        object rendererObject = UnityRuntimeServices.GetProperty(firstRenderer, "gameObject");
        RuntimeServices.SetProperty(rendererObject, "tag", "WIND");
        UnityScript.Lang.UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[]{new global::UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(firstRenderer, "gameObject", rendererObject), new UnityScript.Lang.UnityRuntimeServices.SliceValueTypeChange(RuntimeServices.Invoke(temp, "GetComponentsInChildren", new object[]{typeof(Renderer)}), 0, firstRenderer)});
        object deviceTransform = UnityRuntimeServices.GetProperty(temp, "transform");
        RuntimeServices.SetProperty(deviceTransform, "position", new Vector3(0, 0, 0));
        UnityScript.Lang.UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[]{new global::UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(temp, "transform", deviceTransform)});
        deviceTransform = UnityRuntimeServices.GetProperty(temp, "transform");
        // Uniform scale 0.5.
        RuntimeServices.SetProperty(deviceTransform, "localScale", new Vector3(0.5f, 0.5f, 0.5f));
        UnityScript.Lang.UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[]{new global::UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(temp, "transform", deviceTransform)});
        return temp;
    }

    /// <summary>
    /// Builds a wind turbine at a given position, Euler rotation and scale, with the same tag and
    /// collider as createWIND.
    /// </summary>
    public virtual object createWIND(Vector3 pos, Vector3 rot, Vector3 scale)
    {
        var temp = Instantiate(WINDmodel);
        RuntimeServices.SetProperty(temp, "tag", "WIND");
        UnityScript.Lang.UnityRuntimeServices.Invoke(UnityRuntimeServices.GetProperty(RuntimeServices.GetSlice(RuntimeServices.Invoke(temp, "GetComponentsInChildren", new object[]{typeof(Renderer)}), string.Empty, new object[]{0}), "gameObject"), "AddComponent", new object[]{typeof(BoxCollider)}, typeof(MonoBehaviour));
        object firstRenderer = RuntimeServices.GetSlice(RuntimeServices.Invoke(temp, "GetComponentsInChildren", new object[]{typeof(Renderer)}), string.Empty, new object[]{0});
        object rendererObject = UnityRuntimeServices.GetProperty(firstRenderer, "gameObject");
        RuntimeServices.SetProperty(rendererObject, "tag", "WIND");
        UnityScript.Lang.UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[]{new global::UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(firstRenderer, "gameObject", rendererObject), new UnityScript.Lang.UnityRuntimeServices.SliceValueTypeChange(RuntimeServices.Invoke(temp, "GetComponentsInChildren", new object[]{typeof(Renderer)}), 0, firstRenderer)});
        object deviceTransform = UnityRuntimeServices.GetProperty(temp, "transform");
        RuntimeServices.SetProperty(deviceTransform, "position", pos);
        UnityScript.Lang.UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[]{new global::UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(temp, "transform", deviceTransform)});
        deviceTransform = UnityRuntimeServices.GetProperty(temp, "transform");
        RuntimeServices.SetProperty(deviceTransform, "eulerAngles", rot);
        UnityScript.Lang.UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[]{new global::UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(temp, "transform", deviceTransform)});
        deviceTransform = UnityRuntimeServices.GetProperty(temp, "transform");
        RuntimeServices.SetProperty(deviceTransform, "localScale", scale);
        UnityScript.Lang.UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[]{new global::UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(temp, "transform", deviceTransform)});
        return temp;
    }

    /// <summary>
    /// Records the held device's tag in gridInfo at the hovered cell, then writes text into the
    /// neighbouring cells whose texture isn't Default-Particle. renderingGrid and putObject must
    /// both be set, and the cell name must have the "x,z" form that initGrid gives it.
    /// </summary>
    public virtual void updateGrid()
    {
        // Worked example: "2,-1" gives xLoc 2 + 8 = 10 and zLoc 3 - (-1) = 4; the neighbours
        // tested are [9, 4], [11, 4], [10, 3] and [10, 5].
        var name = renderingGrid.name;
        int xLoc;
        xLoc = default(int);
        int zLoc;
        zLoc = default(int);
        // The cell's name is "x,z", which initGrid offsets from the array indices by 8 and 3:
        // "-8,3" is cell [0, 0] and "11,-6" is cell [19, 9].
        string[] coords = name.Split(',');
        xLoc = UnityBuiltins.parseInt(coords[0]) + 8;
        zLoc = 3 - UnityBuiltins.parseInt(coords[1]);
        // The cell under the device gets the device's tag, for example ANALYZER or LIDAR.
        gridInfo.SetValue(putObject.tag, new int[]{xLoc, zLoc});
        // Left neighbour, only when xLoc - 1 is still inside the grid; a neighbour counts when its
        // material's main texture is named anything other than Default-Particle.
        if (xLoc - 1 >= 0 && !RuntimeServices.EqualityOperator((UnityRuntimeServices.GetProperty(((GameObject) RuntimeServices.Coerce(gridList.GetValue(new int[]{xLoc - 1, zLoc}), typeof(GameObject))).renderer.material.mainTexture, "name")), "Default-Particle"))
        {
            gridInfo.SetValue("this location is bad", new int[]{xLoc - 1, zLoc});
        }
        // Right neighbour; 19 is the last column of the 20-column grid built in Start.
        if (xLoc + 1 <= 19 && !RuntimeServices.EqualityOperator((UnityRuntimeServices.GetProperty(((GameObject) RuntimeServices.Coerce(gridList.GetValue(new int[]{xLoc + 1, zLoc}), typeof(GameObject))).renderer.material.mainTexture, "name")), "Default-Particle"))
        {
            gridInfo.SetValue("this location is bad", new int[]{xLoc + 1, zLoc});
        }
        // Neighbour at zLoc - 1, only when that row exists.
        if (zLoc - 1 >= 0 && !RuntimeServices.EqualityOperator((UnityRuntimeServices.GetProperty(((GameObject) RuntimeServices.Coerce(gridList.GetValue(new int[]{xLoc, zLoc - 1}), typeof(GameObject))).renderer.material.mainTexture, "name")), "Default-Particle"))
        {
            gridInfo.SetValue("this location is bad", new int[]{xLoc, zLoc - 1});
        }
        // Neighbour at zLoc + 1; 9 is the last row of the 10-row grid.
        if (zLoc + 1 <= 9 && !RuntimeServices.EqualityOperator((UnityRuntimeServices.GetProperty(((GameObject) RuntimeServices.Coerce(gridList.GetValue(new int[]{xLoc, zLoc + 1}), typeof(GameObject))).renderer.material.mainTexture, "name")), "Default-Particle"))
        {
            gridInfo.SetValue("this location is good", new int[]{xLoc, zLoc + 1});
        }
    }
}
