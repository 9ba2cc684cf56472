/*
 * Runs a Unity scene where devices are bought, placed and tracked on a grid. Start restores saved
 * devices from utils into deviceList, fills gridInfo, then builds a 20 by 10 grid of cloned cell
 * objects. OnGUI draws a right-hand panel of four purchase buttons; an affordable click spawns a
 * preview device into putObject and switches currentAction to placing. A hover tooltip reads
 * gridInfo for the cell in renderingGrid. The create methods share one recipe: clone a prefab, tag
 * it and its first renderer's object, then set its transform. updateGrid writes notes into
 * gridInfo, checkGrid turns those notes into cell visibility, and createRadius adds range spheres
 * around devices.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class backupGC : MonoBehaviour
{
    /// <summary>
    /// Prefab cloned by createRadius, once per device in deviceList that is not tagged PANEL or
    /// WIND.
    /// </summary>
    public GameObject sphereRadius;
    /// <summary>
    /// Prefabs cloned by the create methods. Each must have at least one Renderer somewhere in its
    /// hierarchy, because every factory indexes element 0 of GetComponentsInChildren(Renderer).
    /// </summary>
    public GameObject LIDARmodel;
    public GameObject ANAmodel;
    public GameObject SOLARmodel;
    public GameObject WINDmodel;
    /// <summary>
    /// Template cell cloned gW × gH times by initGrid. Its position is the grid origin and its
    /// collider's x size sets the cell spacing, so it needs a collider.
    /// </summary>
    public GameObject gridObject;
    /// <summary>
    /// Costs indexed like buttons and buttonText: 0 analyzer, 1 LIDAR, 2 solar panel, 3 wind
    /// turbine. The constructor bakes these values into selectedContent strings, so later changes
    /// to price don't reach that text.
    /// </summary>
    public int[] price = new int[]{20, 45, 20, 20};
    /// <summary>
    /// Applied by initGrid to every cell whose gridInfo note is empty.
    /// </summary>
    public Material redMaterial;
    public int selectedButton;
    /// <summary>
    /// Index 0–3 of the button under the mouse, updated only in Repaint events. It also picks which
    /// name and description OnGUI shows, and a click copies it into selectedButton.
    /// </summary>
    public int hoveredButton;
    private GameObject selectedObject;
    /// <summary>
    /// Device spawned by the most recent affordable button click; updateGrid stores its tag into
    /// the target cell.
    /// </summary>
    private GameObject putObject;
    /// <summary>
    /// Mode read by OnGUI. It starts at 0, which equals ACTION_CHOOSE because that field has no
    /// initializer.
    /// </summary>
    public int currentAction;
    private readonly int ACTION_CHOOSE;
    private readonly int ACTION_PLACE = 1;
    private readonly int ACTION_INFO = 2;
    private readonly int ACTION_LEAVE = 3;
    private float radScale = 3;
    /// <summary>
    /// Each entry is a UnityScript Array whose element 0 is the device GameObject; createRadius
    /// reads that element's tag, position and scale.
    /// </summary>
    private UnityScript.Lang.Array deviceList = new UnityScript.Lang.Array();
    /// <summary>
    /// Parallel to deviceList: slot i holds the sphere made for device i, and a filled slot stops
    /// createRadius from making a second one.
    /// </summary>
    private UnityScript.Lang.Array radiusList = new UnityScript.Lang.Array();
    /// <summary>
    /// Scratch holder used by Start. A fresh Array is assigned on each loop pass, so the entries in
    /// deviceList are separate lists.
    /// </summary>
    private object deviceStruct;
    /// <summary>
    /// Field used as the loop index of createRadius, so its value after a call equals
    /// deviceList.length.
    /// </summary>
    private int iteration;
    private RaycastHit hit;
    private bool collidingAnotherObject;
    private string dText;
    /// <summary>
    /// Saved transforms fetched from utils in Start. preRot and preScale are read at the same
    /// indexes as prePos, so they must be at least as long.
    /// </summary>
    public Vector3[] prePos;
    public Vector3[] preRot;
    public Vector3[] preScale;
    /// <summary>
    /// Base time from utils. OnGUI adds Time.timeSinceLevelLoad to it for the elapsed-time box.
    /// </summary>
    public float countingTime;
    private object mainSkin;
    /// <summary>
    /// Button icons, in the same order as price and buttonText; OnGUI passes them to
    /// GUILayout.Button through a late-bound call.
    /// </summary>
    private object[] buttons;
    /// <summary>
    /// Screen rectangle of the right-hand panel, computed once in Start from the screen width at
    /// that moment.
    /// </summary>
    private int guiX;
    private int guiY;
    private int guiWidth;
    private int guiHeight;
    private string[] buttonText = new string[]{"Solar Analyzer", "LIDAR", "Solar Panel", "Wind Turbine"};
    /// <summary>
    /// Per-button description shown under the hovered button's name; indexed like buttonText.
    /// </summary>
    private GUIContent[] selectedContent;
    public Texture oilBar;
    public Texture productionBar;
    /// <summary>
    /// Copied from utils once in Start. Nothing in this class changes it afterwards, so every
    /// affordability check uses that copy.
    /// </summary>
    private int currentMoney;
    private bool clicked;
    /// <summary>
    /// Parallel arrays indexed [x, y]: gridList holds the cell objects and gridInfo holds each
    /// cell's note. An empty note means nothing has been recorded; initGrid paints such cells with
    /// redMaterial and checkGrid hides them.
    /// </summary>
    public GameObject[,] gridList;
    public string[,] gridInfo;
    public bool editMode;
    /// <summary>
    /// Cell that the tooltip and updateGrid act on. It is not assigned in this class, and its name
    /// must have the "x y" form that initGrid gives cells.
    /// </summary>
    public GameObject renderingGrid;
    /// <summary>
    /// Grid size saved by initGrid so that checkGrid walks the same range.
    /// </summary>
    private int gW;
    private int gH;
    /// <summary>
    /// Field initializers run before this body, so price already holds its defaults here. Each
    /// description appends its price to its label, so the LIDAR entry ends in "$45".
    /// </summary>
    public backupGC()
    {
        selectedContent = new GUIContent[]{new GUIContent(RuntimeServices.op_Addition("Description for Solar Analyzer - $", price[0])), new GUIContent(RuntimeServices.op_Addition("Description for LIDAR- $", price[1])), new GUIContent(RuntimeServices.op_Addition("Description for Solar Panel - $", price[2])), new GUIContent(RuntimeServices.op_Addition("Description for Wind Turbine - $", price[3]))};
    }
    /// <summary>
    /// Order matters. The skin and icons are loaded first, then money is seeded, then saved devices
    /// are restored, and gridInfo must be filled before initGrid runs.
    /// </summary>
    public virtual void Start()
    {
        mainSkin = Resources.Load("Skin2");
        buttons = new object[4];
        // This replaces the array allocated just above. The icon order must match price and
        // buttonText, since OnGUI uses one index for all three.
        buttons = new UnityEngine.Object[]{Resources.Load("analyzer_icon"), Resources.Load("lidar_icon"), Resources.Load("solar_icon"), Resources.Load("windmill_icon")};
        radiusList[1000] = 0;
        // The balance is reset to 100 on every scene start before it is cached. With the default
        // prices every button is then affordable (100 ≥ 45).
        utils.setMoney(100);
        currentMoney = utils.getMoney();
        // Integer division puts the panel in the right quarter. For a 1280-pixel-wide screen, guiX
        // = 1280 − 320 = 960 and guiWidth = 320 − 10 = 310.
        guiX = Screen.width - Screen.width / 4;
        guiY = 10;
        guiWidth = Screen.width / 4 - 10;
        guiHeight = 640;
        editMode = false;
        prePos = utils.getObjectsPosition();
        preRot = utils.getObjectsRotation();
        preScale = utils.getObjectsScale();
        int[] preType = utils.getObjectsType();
        // A null prePos means there is no saved layout. preRot, preScale and preType are read only
        // when it is set.
        if (prePos != null)
        {
            int iter_i = 0;
            for (; iter_i < prePos.Length; iter_i = iter_i + 1)
            {
                deviceStruct = new UnityScript.Lang.Array();
                int type = preType[iter_i];
                // Saved type codes are the button index plus one: 1 analyzer, 2 LIDAR, 3 solar
                // panel, 4 wind turbine. Any other code pushes no device, so element 0 of that
                // entry becomes the type array pushed below.
                switch (type)
                {
                    case 1:
                        {
                            // The positioned overload rebuilds the device with its saved position,
                            // rotation and scale; push runs through the UnityScript runtime
                            // because deviceStruct is typed object.
                            UnityScript.Lang.UnityRuntimeServices.Invoke(deviceStruct, "push", new object[]{createANA(prePos[iter_i], preRot[iter_i], preScale[iter_i])}, typeof(UnityEngine.MonoBehaviour));
                            break;
                        }

                    case 2:
                        {
                            UnityScript.Lang.UnityRuntimeServices.Invoke(deviceStruct, "push", new object[]{createLIDAR(prePos[iter_i], preRot[iter_i], preScale[iter_i])}, typeof(UnityEngine.MonoBehaviour));
                            break;
                        }

                    case 3:
                        {
                            UnityScript.Lang.UnityRuntimeServices.Invoke(deviceStruct, "push", new object[]{createSOLAR(prePos[iter_i], preRot[iter_i], preScale[iter_i])}, typeof(UnityEngine.MonoBehaviour));
                            break;
                        }

                    case 4:
                        {
                            UnityScript.Lang.UnityRuntimeServices.Invoke(deviceStruct, "push", new object[]{createWIND(prePos[iter_i], preRot[iter_i], preScale[iter_i])}, typeof(UnityEngine.MonoBehaviour));
                            break;
                        }
                }
                // Element 1 of each entry is the whole preType array, the same array object for
                // every restored entry.
                UnityScript.Lang.UnityRuntimeServices.Invoke(deviceStruct, "push", new object[]{preType}, typeof(UnityEngine.MonoBehaviour));
                // Entries are appended in saved order, so deviceList index i matches saved index i
                // and radiusList slot i.
                deviceList.push(deviceStruct);
            }
        }
        else
        {
            print("prePos is not set");
        }
        // gridInfo comes from the saved grid data when it exists; otherwise every cell starts with
        // an empty note. initGrid reads gridInfo for every cell, so it must be set before initGrid
        // runs.
        if (utils.getGrid() != null)
        {
            gridInfo = utils.getGrid();
        }
        else
        {
            // The 20 by 10 size must agree with the initGrid call below and with the 19 and 9
            // limits in updateGrid.
            gridInfo = new string[20, 10];
            int i = 0;
            for (; i < 20; i = i + 1)
            {
                int j = 0;
                for (; j < 10; j = j + 1)
                {
                    gridInfo.SetValue(string.Empty, new int[]{i, j});
                }
            }
        }
        // Read before initGrid, so the elapsed-time box starts from the saved value on the first
        // GUI pass.
        countingTime = utils.getCurrentTime();
        initGrid(20, 10);
    }
    /// <summary>
    /// Unity calls this once per GUI event, possibly several times a frame. The same code draws
    /// during Repaint and detects clicks during input events, so every Begin call must be matched
    /// by its End call on every path.
    /// </summary>
    public virtual void OnGUI()
    {
        GUIFunctions.drawHUD();
        // The skin is set after drawHUD, so the HUD draws with whatever skin is already active
        // while this panel uses Skin2. The cast yields null if Skin2 failed to load.
        GUI.skin = (GUISkin)mainSkin;
        GUILayout.BeginArea(new Rect(guiX, guiY, guiWidth, guiHeight));
        GUILayout.BeginVertical();
        GUILayout.BeginVertical("box");
        GUILayout.Space(20);
        // Button returns true only in the event that completes a click. Nothing is spent here: a
        // click only checks the cached money and spawns a preview device.
        if (RuntimeServices.ToBool(RuntimeServices.Invoke(typeof(GUILayout), "Button", new object[]{buttons[0], GUILayout.Width(64), GUILayout.Height(64)})))
        {
            if (currentMoney >= price[0])
            {
                clicked = true;
                // hoveredButton still holds the value from the last Repaint, which is the button
                // under the mouse when it is clicked.
                selectedButton = hoveredButton;
                // A new preview object is instantiated on every affordable click, and the
                // reference to any earlier one is replaced.
                putObject = (GameObject)RuntimeServices.Coerce(createANA(), typeof(GameObject));
                currentAction = ACTION_PLACE;
            }
        }
        // GetLastRect holds the real button rectangle only during Repaint, so the hover test runs
        // only in that event.
        if (Event.current.type == EventType.Repaint)
        {
            if (GUILayoutUtility.GetLastRect().Contains(Event.current.mousePosition))
            {
                hoveredButton = 0;
            }
        }
        GUILayout.Space(20);
        if (RuntimeServices.ToBool(RuntimeServices.Invoke(typeof(GUILayout), "Button", new object[]{buttons[1], GUILayout.Width(64), GUILayout.Height(64)})))
        {
            if (currentMoney >= price[1])
            {
                clicked = true;
                selectedButton = hoveredButton;
                putObject = (GameObject)RuntimeServices.Coerce(createLIDAR(), typeof(GameObject));
                currentAction = ACTION_PLACE;
            }
        }
        if (Event.current.type == EventType.Repaint)
        {
            if (GUILayoutUtility.GetLastRect().Contains(Event.current.mousePosition))
            {
                hoveredButton = 1;
            }
        }
        GUILayout.Space(20);
        if (RuntimeServices.ToBool(RuntimeServices.Invoke(typeof(GUILayout), "Button", new object[]{buttons[2], GUILayout.Width(64), GUILayout.Height(64)})))
        {
            if (currentMoney >= price[2])
            {
                clicked = true;
                selectedButton = hoveredButton;
                putObject = (GameObject)RuntimeServices.Coerce(createSOLAR(), typeof(GameObject));
                currentAction = ACTION_PLACE;
            }
        }
        if (Event.current.type == EventType.Repaint)
        {
            if (GUILayoutUtility.GetLastRect().Contains(Event.current.mousePosition))
            {
                hoveredButton = 2;
            }
        }
        GUILayout.Space(20);
        if (RuntimeServices.ToBool(RuntimeServices.Invoke(typeof(GUILayout), "Button", new object[]{buttons[3], GUILayout.Width(64), GUILayout.Height(64)})))
        {
            if (currentMoney >= price[3])
            {
                clicked = true;
                selectedButton = hoveredButton;
                putObject = (GameObject)RuntimeServices.Coerce(createWIND(), typeof(GameObject));
                currentAction = ACTION_PLACE;
            }
        }
        if (Event.current.type == EventType.Repaint)
        {
            if (GUILayoutUtility.GetLastRect().Contains(Event.current.mousePosition))
            {
                hoveredButton = 3;
            }
        }
        GUILayout.Space(20);
        GUILayout.EndVertical();
        GUILayout.BeginVertical("box");
        // Before any hover, hoveredButton is 0, so the analyzer's name and description show by
        // default.
        GUILayout.Label(buttonText[hoveredButton]);
        GUILayout.Label(selectedContent[hoveredButton]);
        GUILayout.EndVertical();
        GUILayout.BeginVertical("box");
        GUILayout.BeginHorizontal();
        GUILayout.Label("Oil left: ");
        GUILayout.EndHorizontal();
        GUILayout.EndVertical();
        GUILayout.BeginVertical("box");
        GUILayout.BeginHorizontal();
        GUILayout.Label("Hydrogen made: ");
        GUILayout.EndHorizontal();
        GUILayout.EndVertical();
        // parseInt turns the summed float seconds into an integer for display.
        GUILayout.Box(RuntimeServices.op_Addition("Time Elapsed:", UnityBuiltins.parseInt(countingTime + Time.timeSinceLevelLoad)));
        if (GUILayout.Button("Quit"))
        {
            // This only sets the state; no other code in this class reads ACTION_LEAVE.
            currentAction = ACTION_LEAVE;
        }
        GUILayout.EndVertical();
        GUILayout.EndArea();
        // The tooltip shows only in choose mode, and only while renderingGrid exists, its renderer
        // is enabled, and its material's texture is not named "Default-Particle".
        if (currentAction == ACTION_CHOOSE)
        {
            if (renderingGrid && renderingGrid.renderer.enabled && !RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(renderingGrid.renderer.material.mainTexture, "name"), "Default-Particle"))
            {
                // Input measures y from the bottom of the screen and GUI measures from the top, so
                // the y value is flipped to anchor the 320×240 box at the cursor.
                GUILayout.BeginArea(new Rect(Input.mousePosition.x, Screen.height - Input.mousePosition.y, 320, 240));
                GUILayout.BeginVertical("box");
                // The cell name encodes the gridInfo index. A space at position 1 means a
                // one-digit x: "3 7" gives gridInfo[3, 7].
                if (RuntimeServices.op_Addition(string.Empty, renderingGrid.name[1]) == " ")
                {
                    GUILayout.Label((string)RuntimeServices.Coerce(gridInfo.GetValue(new int[]{UnityBuiltins.parseInt(RuntimeServices.op_Addition(string.Empty, renderingGrid.name[0])), UnityBuiltins.parseInt(RuntimeServices.op_Addition(string.Empty, renderingGrid.name[2]))}), typeof(string)));
                }
                else
                {
                    // Otherwise x has two digits: "12 7" gives x = parseInt("12") = 12 and y =
                    // parseInt("7") = 7. y is always read as one character, which works because
                    // the grid is only 10 high.
                    GUILayout.Label((string)RuntimeServices.Coerce(gridInfo.GetValue(new int[]{UnityBuiltins.parseInt(RuntimeServices.op_Addition(RuntimeServices.op_Addition(renderingGrid.name[0], string.Empty), renderingGrid.name[1])), UnityBuiltins.parseInt(RuntimeServices.op_Addition(string.Empty, renderingGrid.name[3]))}), typeof(string)));
                }
                GUILayout.EndVertical();
                GUILayout.EndArea();
            }
        }
        if (currentAction == ACTION_INFO)
        {
            // The info box sits 420 pixels left of the panel and 128 pixels below its top; its
            // quit button returns to choose mode.
            GUILayout.BeginArea(new Rect(guiX - 420, guiY + 128, 320, 240));
            GUILayout.BeginVertical("box");
            GUILayout.Label("text");
            if (GUILayout.Button("quit"))
            {
                currentAction = ACTION_CHOOSE;
            }
            GUILayout.EndVertical();
            GUILayout.EndArea();
        }
    }
    /// <summary>
    /// Clones gridObject into a gridWidth × gridHeight lattice. Each cell is named "i j", tagged
    /// gridObject, hidden, and painted red if its note is empty. gridInfo must be at least as large
    /// as the grid because it is read for every cell.
    /// </summary>
    public virtual void initGrid(int gridWidth, int gridHeight)
    {
        // An empty parent keeps all cells under one object named gridObject in the hierarchy.
        GameObject holder = new GameObject();
        holder.name = "gridObject";
        gW = gridWidth;
        gH = gridHeight;
        // The template's position is the origin. Cells step along +x by column and along −z by
        // row.
        float cordX = gridObject.transform.position.x;
        float cordY = gridObject.transform.position.y;
        float cordZ = gridObject.transform.position.z;
        float gridSpace;
        gridList = (GameObject[,])System.Array.CreateInstance(typeof(GameObject), new int[]{gridWidth, gridHeight});
        int i;
        for (i = 0; i < gridWidth; i = i + 1)
        {
            int j = 0;
            for (; j < gridHeight; j = j + 1)
            {
                gridList.SetValue(UnityEngine.Object.Instantiate(gridObject), new int[]{i, j});
                ((GameObject)RuntimeServices.Coerce(gridList.GetValue(new int[]{i, j}), typeof(GameObject))).transform.parent = holder.transform;
                ((GameObject)RuntimeServices.Coerce(gridList.GetValue(new int[]{i, j}), typeof(GameObject))).name = RuntimeServices.op_Addition(RuntimeServices.op_Addition(i, " "), j);
                // Spacing is read from each clone's collider width; a missing collider makes this
                // fail.
                gridSpace = ((float)UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(((GameObject)RuntimeServices.Coerce(gridList.GetValue(new int[]{i, j}), typeof(GameObject))).collider, "bounds"), "size"), "x"));
                ((GameObject)RuntimeServices.Coerce(gridList.GetValue(new int[]{i, j}), typeof(GameObject))).transform.position = new Vector3(cordX + (i * gridSpace), cordY, cordZ - (j * gridSpace));
                ((GameObject)RuntimeServices.Coerce(gridList.GetValue(new int[]{i, j}), typeof(GameObject))).tag = "gridObject";
                ((GameObject)RuntimeServices.Coerce(gridList.GetValue(new int[]{i, j}), typeof(GameObject))).renderer.enabled = false;
                // Only cells with an empty note get redMaterial; the others keep the template's
                // material.
                if (((string)RuntimeServices.Coerce(gridInfo.GetValue(new int[]{i, j}), typeof(string))) == string.Empty)
                {
                    ((GameObject)RuntimeServices.Coerce(gridList.GetValue(new int[]{i, j}), typeof(GameObject))).renderer.material = redMaterial;
                }
            }
        }
    }
    /// <summary>
    /// Syncs cell visibility with gridInfo: a cell with a non-empty note is shown and a cell with
    /// an empty note is hidden. It relies on initGrid having set gW, gH and gridList.
    /// </summary>
    public virtual void checkGrid()
    {
        int i = 0;
        for (; i < gW; i = i + 1)
        {
            int j = 0;
            for (; j < gH; j = j + 1)
            {
                // The Unity object truth test skips cells that are null or destroyed.
                if ((GameObject)RuntimeServices.Coerce(gridList.GetValue(new int[]{i, j}), typeof(GameObject)))
                {
                    if (((string)RuntimeServices.Coerce(gridInfo.GetValue(new int[]{i, j}), typeof(string))) == string.Empty)
                    {
                        ((GameObject)RuntimeServices.Coerce(gridList.GetValue(new int[]{i, j}), typeof(GameObject))).renderer.enabled = false;
                    }
                    else
                    {
                        ((GameObject)RuntimeServices.Coerce(gridList.GetValue(new int[]{i, j}), typeof(GameObject))).renderer.enabled = true;
                    }
                }
            }
        }
    }
    /// <summary>
    /// Walks deviceList and gives each device that lacks a sphere, and is not tagged PANEL or WIND,
    /// a sphere tagged radius centred on it. A filled radiusList slot is skipped, so repeated calls
    /// don't duplicate spheres.
    /// </summary>
    public virtual void createRadius()
    {
        iteration = 0;
        for (; iteration < deviceList.length; iteration = iteration + 1)
        {
            // A slot counts as filled when it holds a truthy value; the device checked is element
            // 0 of the entry.
            if (!RuntimeServices.ToBool(radiusList[iteration]) && !RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(RuntimeServices.GetSlice(deviceList[iteration], string.Empty, new object[]{0}), "tag"), "PANEL") && !RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(RuntimeServices.GetSlice(deviceList[iteration], string.Empty, new object[]{0}), "tag"), "WIND"))
            {
                radiusList[iteration] = UnityEngine.Object.Instantiate(sphereRadius);
                RuntimeServices.SetProperty(radiusList[iteration], "tag", "radius");
                object devicePosition = UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(RuntimeServices.GetSlice(deviceList[iteration], string.Empty, new object[]{0}), "transform"), "position");
                object sphere = radiusList[iteration];
                object sphereTransform = UnityRuntimeServices.GetProperty(sphere, "transform");
                RuntimeServices.SetProperty(sphereTransform, "position", devicePosition);
                // The changed transform value is written back to the sphere through the
                // UnityScript runtime, as a direct member assignment would be.
                UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[]{new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(sphere, "transform", sphereTransform)});
                // Scale depends on the device's x scale. Above 1 the sphere gets twice the
                // device's scale, so a device at (1.5, 1.5, 1.5) gets a sphere at (3, 3, 3).
                if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThan", UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(RuntimeServices.GetSlice(deviceList[iteration], string.Empty, new object[]{0}), "transform"), "localScale"), "x"), 1)))
                {
                    object doubledScale = RuntimeServices.InvokeBinaryOperator("op_Multiply", UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(RuntimeServices.GetSlice(deviceList[iteration], string.Empty, new object[]{0}), "transform"), "localScale"), 2);
                    sphereTransform = UnityRuntimeServices.GetProperty(sphere, "transform");
                    RuntimeServices.SetProperty(sphereTransform, "localScale", doubledScale);
                    UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[]{new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(sphere, "transform", sphereTransform)});
                }
                else
                {
                    sphereTransform = UnityRuntimeServices.GetProperty(sphere, "transform");
                    // Devices at x scale 1 or below, such as the 0.05 analyzer preview, get a
                    // fixed sphere scale of 30 on each axis.
                    RuntimeServices.SetProperty(sphereTransform, "localScale", new Vector3(30, 30, 30));
                    UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[]{new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(sphere, "transform", sphereTransform)});
                }
            }
        }
    }
    /// <summary>
    /// Spawns an analyzer preview at the origin at 0.05 scale, tagging both the root and its first
    /// renderer's object ANALYZER. No BoxCollider is added here, so the preview has only whatever
    /// colliders ANAmodel carries.
    /// </summary>
    public virtual object createANA()
    {
        object ana = UnityEngine.Object.Instantiate(ANAmodel);
        RuntimeServices.SetProperty(ana, "tag", "ANALYZER");
        // Element 0 of the child Renderer array is the one retagged. Tags must exist in Unity's
        // tag list, or assigning them fails.
        object firstRenderer = RuntimeServices.GetSlice(RuntimeServices.Invoke(ana, "GetComponentsInChildren", new object[]{typeof(Renderer)}), string.Empty, new object[]{0});
        object rendererObject = UnityRuntimeServices.GetProperty(firstRenderer, "gameObject");
        RuntimeServices.SetProperty(rendererObject, "tag", "ANALYZER");
        // Writes the retagged object back through both the renderer and the array slot, as
        // UnityScript's value-type handling requires for late-bound member chains.
        UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[]{new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(firstRenderer, "gameObject", rendererObject), new UnityScript.Lang.UnityRuntimeServices.SliceValueTypeChange(RuntimeServices.Invoke(ana, "GetComponentsInChildren", new object[]{typeof(Renderer)}), 0, firstRenderer)});
        object deviceTransform = UnityRuntimeServices.GetProperty(ana, "transform");
        RuntimeServices.SetProperty(deviceTransform, "position", new Vector3(0, 0, 0));
        UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[]{new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(ana, "transform", deviceTransform)});
        deviceTransform = UnityRuntimeServices.GetProperty(ana, "transform");
        RuntimeServices.SetProperty(deviceTransform, "localScale", new Vector3(0.05f, 0.05f, 0.05f));
        UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[]{new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(ana, "transform", deviceTransform)});
        return ana;
    }
    /// <summary>
    /// Rebuilds a saved analyzer. A BoxCollider is added to its first renderer's object, then the
    /// position, Euler rotation and scale are applied from the arguments.
    /// </summary>
    public virtual object createANA(Vector3 pos, Vector3 rot, Vector3 scale)
    {
        object ana = UnityEngine.Object.Instantiate(ANAmodel);
        RuntimeServices.SetProperty(ana, "tag", "ANALYZER");
        // The collider is added before the tag is set, on the same first-renderer object that
        // receives the tag.
        UnityRuntimeServices.Invoke(UnityRuntimeServices.GetProperty(RuntimeServices.GetSlice(RuntimeServices.Invoke(ana, "GetComponentsInChildren", new object[]{typeof(Renderer)}), string.Empty, new object[]{0}), "gameObject"), "AddComponent", new object[]{typeof(BoxCollider)}, typeof(UnityEngine.MonoBehaviour));
        object firstRenderer = RuntimeServices.GetSlice(RuntimeServices.Invoke(ana, "GetComponentsInChildren", new object[]{typeof(Renderer)}), string.Empty, new object[]{0});
        object rendererObject = UnityRuntimeServices.GetProperty(firstRenderer, "gameObject");
        RuntimeServices.SetProperty(rendererObject, "tag", "ANALYZER");
        UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[]{new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(firstRenderer, "gameObject", rendererObject), new UnityScript.Lang.UnityRuntimeServices.SliceValueTypeChange(RuntimeServices.Invoke(ana, "GetComponentsInChildren", new object[]{typeof(Renderer)}), 0, firstRenderer)});
        object deviceTransform = UnityRuntimeServices.GetProperty(ana, "transform");
        RuntimeServices.SetProperty(deviceTransform, "position", pos);
        UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[]{new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(ana, "transform", deviceTransform)});
        deviceTransform = UnityRuntimeServices.GetProperty(ana, "transform");
        // Rotation is set as world-space Euler angles, matching the saved rotation vector.
        RuntimeServices.SetProperty(deviceTransform, "eulerAngles", rot);
        UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[]{new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(ana, "transform", deviceTransform)});
        deviceTransform = UnityRuntimeServices.GetProperty(ana, "transform");
        RuntimeServices.SetProperty(deviceTransform, "localScale", scale);
        UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[]{new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(ana, "transform", deviceTransform)});
        return ana;
    }
    /// <summary>
    /// Spawns a LIDAR preview at the origin at 0.04 scale, with a BoxCollider on its first
    /// renderer's object and the LIDAR tag on it and on the root.
    /// </summary>
    public virtual object createLIDAR()
    {
        object LIDAR = UnityEngine.Object.Instantiate(LIDARmodel);
        RuntimeServices.SetProperty(LIDAR, "tag", "LIDAR");
        UnityRuntimeServices.Invoke(UnityRuntimeServices.GetProperty(RuntimeServices.GetSlice(RuntimeServices.Invoke(LIDAR, "GetComponentsInChildren", new object[]{typeof(Renderer)}), string.Empty, new object[]{0}), "gameObject"), "AddComponent", new object[]{typeof(BoxCollider)}, typeof(UnityEngine.MonoBehaviour));
        object firstRenderer = RuntimeServices.GetSlice(RuntimeServices.Invoke(LIDAR, "GetComponentsInChildren", new object[]{typeof(Renderer)}), string.Empty, new object[]{0});
        object rendererObject = UnityRuntimeServices.GetProperty(firstRenderer, "gameObject");
        RuntimeServices.SetProperty(rendererObject, "tag", "LIDAR");
        UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[]{new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(firstRenderer, "gameObject", rendererObject), new UnityScript.Lang.UnityRuntimeServices.SliceValueTypeChange(RuntimeServices.Invoke(LIDAR, "GetComponentsInChildren", new object[]{typeof(Renderer)}), 0, firstRenderer)});
        object deviceTransform = UnityRuntimeServices.GetProperty(LIDAR, "transform");
        RuntimeServices.SetProperty(deviceTransform, "position", new Vector3(0, 0, 0));
        UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[]{new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(LIDAR, "transform", deviceTransform)});
        deviceTransform = UnityRuntimeServices.GetProperty(LIDAR, "transform");
        RuntimeServices.SetProperty(deviceTransform, "localScale", new Vector3(0.04f, 0.04f, 0.04f));
        UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[]{new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(LIDAR, "transform", deviceTransform)});
        return LIDAR;
    }
    /// <summary>
    /// Rebuilds a saved LIDAR from its stored position, rotation and scale, with the same collider
    /// and tagging as the preview.
    /// </summary>
    public virtual object createLIDAR(Vector3 pos, Vector3 rot, Vector3 scale)
    {
        object LIDAR = UnityEngine.Object.Instantiate(LIDARmodel);
        RuntimeServices.SetProperty(LIDAR, "tag", "LIDAR");
        UnityRuntimeServices.Invoke(UnityRuntimeServices.GetProperty(RuntimeServices.GetSlice(RuntimeServices.Invoke(LIDAR, "GetComponentsInChildren", new object[]{typeof(Renderer)}), string.Empty, new object[]{0}), "gameObject"), "AddComponent", new object[]{typeof(BoxCollider)}, typeof(UnityEngine.MonoBehaviour));
        object firstRenderer = RuntimeServices.GetSlice(RuntimeServices.Invoke(LIDAR, "GetComponentsInChildren", new object[]{typeof(Renderer)}), string.Empty, new object[]{0});
        object rendererObject = UnityRuntimeServices.GetProperty(firstRenderer, "gameObject");
        RuntimeServices.SetProperty(rendererObject, "tag", "LIDAR");
        UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[]{new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(firstRenderer, "gameObject", rendererObject), new UnityScript.Lang.UnityRuntimeServices.SliceValueTypeChange(RuntimeServices.Invoke(LIDAR, "GetComponentsInChildren", new object[]{typeof(Renderer)}), 0, firstRenderer)});
        object deviceTransform = UnityRuntimeServices.GetProperty(LIDAR, "transform");
        RuntimeServices.SetProperty(deviceTransform, "position", pos);
        UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[]{new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(LIDAR, "transform", deviceTransform)});
        deviceTransform = UnityRuntimeServices.GetProperty(LIDAR, "transform");
        RuntimeServices.SetProperty(deviceTransform, "eulerAngles", rot);
        UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[]{new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(LIDAR, "transform", deviceTransform)});
        deviceTransform = UnityRuntimeServices.GetProperty(LIDAR, "transform");
        RuntimeServices.SetProperty(deviceTransform, "localScale", scale);
        UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[]{new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(LIDAR, "transform", deviceTransform)});
        return LIDAR;
    }
    /// <summary>
    /// Spawns a solar panel preview at the origin at 0.25 scale, tagged PANEL. That tag makes
    /// createRadius skip it.
    /// </summary>
    public virtual object createSOLAR()
    {
        object SOLAR = UnityEngine.Object.Instantiate(SOLARmodel);
        RuntimeServices.SetProperty(SOLAR, "tag", "PANEL");
        UnityRuntimeServices.Invoke(UnityRuntimeServices.GetProperty(RuntimeServices.GetSlice(RuntimeServices.Invoke(SOLAR, "GetComponentsInChildren", new object[]{typeof(Renderer)}), string.Empty, new object[]{0}), "gameObject"), "AddComponent", new object[]{typeof(BoxCollider)}, typeof(UnityEngine.MonoBehaviour));
        object firstRenderer = RuntimeServices.GetSlice(RuntimeServices.Invoke(SOLAR, "GetComponentsInChildren", new object[]{typeof(Renderer)}), string.Empty, new object[]{0});
        object rendererObject = UnityRuntimeServices.GetProperty(firstRenderer, "gameObject");
        RuntimeServices.SetProperty(rendererObject, "tag", "PANEL");
        UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[]{new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(firstRenderer, "gameObject", rendererObject), new UnityScript.Lang.UnityRuntimeServices.SliceValueTypeChange(RuntimeServices.Invoke(SOLAR, "GetComponentsInChildren", new object[]{typeof(Renderer)}), 0, firstRenderer)});
        object deviceTransform = UnityRuntimeServices.GetProperty(SOLAR, "transform");
        RuntimeServices.SetProperty(deviceTransform, "position", new Vector3(0, 0, 0));
        UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[]{new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(SOLAR, "transform", deviceTransform)});
        deviceTransform = UnityRuntimeServices.GetProperty(SOLAR, "transform");
        RuntimeServices.SetProperty(deviceTransform, "localScale", new Vector3(0.25f, 0.25f, 0.25f));
        UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[]{new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(SOLAR, "transform", deviceTransform)});
        return SOLAR;
    }
    /// <summary>
    /// Rebuilds a saved solar panel from its stored transform, tagged PANEL like the preview.
    /// </summary>
    public virtual object createSOLAR(Vector3 pos, Vector3 rot, Vector3 scale)
    {
        object SOLAR = UnityEngine.Object.Instantiate(SOLARmodel);
        RuntimeServices.SetProperty(SOLAR, "tag", "PANEL");
        UnityRuntimeServices.Invoke(UnityRuntimeServices.GetProperty(RuntimeServices.GetSlice(RuntimeServices.Invoke(SOLAR, "GetComponentsInChildren", new object[]{typeof(Renderer)}), string.Empty, new object[]{0}), "gameObject"), "AddComponent", new object[]{typeof(BoxCollider)}, typeof(UnityEngine.MonoBehaviour));
        object firstRenderer = RuntimeServices.GetSlice(RuntimeServices.Invoke(SOLAR, "GetComponentsInChildren", new object[]{typeof(Renderer)}), string.Empty, new object[]{0});
        object rendererObject = UnityRuntimeServices.GetProperty(firstRenderer, "gameObject");
        RuntimeServices.SetProperty(rendererObject, "tag", "PANEL");
        UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[]{new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(firstRenderer, "gameObject", rendererObject), new UnityScript.Lang.UnityRuntimeServices.SliceValueTypeChange(RuntimeServices.Invoke(SOLAR, "GetComponentsInChildren", new object[]{typeof(Renderer)}), 0, firstRenderer)});
        object deviceTransform = UnityRuntimeServices.GetProperty(SOLAR, "transform");
        RuntimeServices.SetProperty(deviceTransform, "position", pos);
        UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[]{new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(SOLAR, "transform", deviceTransform)});
        deviceTransform = UnityRuntimeServices.GetProperty(SOLAR, "transform");
        RuntimeServices.SetProperty(deviceTransform, "eulerAngles", rot);
        UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[]{new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(SOLAR, "transform", deviceTransform)});
        deviceTransform = UnityRuntimeServices.GetProperty(SOLAR, "transform");
        RuntimeServices.SetProperty(deviceTransform, "localScale", scale);
        UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[]{new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(SOLAR, "transform", deviceTransform)});
        return SOLAR;
    }
    /// <summary>
    /// Spawns a wind turbine preview at the origin at 0.5 scale, tagged WIND. That tag makes
    /// createRadius skip it.
    /// </summary>
    public virtual object createWIND()
    {
        object WIND = UnityEngine.Object.Instantiate(WINDmodel);
        RuntimeServices.SetProperty(WIND, "tag", "WIND");
        UnityRuntimeServices.Invoke(UnityRuntimeServices.GetProperty(RuntimeServices.GetSlice(RuntimeServices.Invoke(WIND, "GetComponentsInChildren", new object[]{typeof(Renderer)}), string.Empty, new object[]{0}), "gameObject"), "AddComponent", new object[]{typeof(BoxCollider)}, typeof(UnityEngine.MonoBehaviour));
        object firstRenderer = RuntimeServices.GetSlice(RuntimeServices.Invoke(WIND, "GetComponentsInChildren", new object[]{typeof(Renderer)}), string.Empty, new object[]{0});
        object rendererObject = UnityRuntimeServices.GetProperty(firstRenderer, "gameObject");
        RuntimeServices.SetProperty(rendererObject, "tag", "WIND");
        UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[]{new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(firstRenderer, "gameObject", rendererObject), new UnityScript.Lang.UnityRuntimeServices.SliceValueTypeChange(RuntimeServices.Invoke(WIND, "GetComponentsInChildren", new object[]{typeof(Renderer)}), 0, firstRenderer)});
        object deviceTransform = UnityRuntimeServices.GetProperty(WIND, "transform");
        RuntimeServices.SetProperty(deviceTransform, "position", new Vector3(0, 0, 0));
        UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[]{new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(WIND, "transform", deviceTransform)});
        deviceTransform = UnityRuntimeServices.GetProperty(WIND, "transform");
        RuntimeServices.SetProperty(deviceTransform, "localScale", new Vector3(0.5f, 0.5f, 0.5f));
        UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[]{new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(WIND, "transform", deviceTransform)});
        return WIND;
    }
    /// <summary>
    /// Rebuilds a saved wind turbine from its stored transform, tagged WIND like the preview.
    /// </summary>
    public virtual object createWIND(Vector3 pos, Vector3 rot, Vector3 scale)
    {
        object WIND = UnityEngine.Object.Instantiate(WINDmodel);
        RuntimeServices.SetProperty(WIND, "tag", "WIND");
        UnityRuntimeServices.Invoke(UnityRuntimeServices.GetProperty(RuntimeServices.GetSlice(RuntimeServices.Invoke(WIND, "GetComponentsInChildren", new object[]{typeof(Renderer)}), string.Empty, new object[]{0}), "gameObject"), "AddComponent", new object[]{typeof(BoxCollider)}, typeof(UnityEngine.MonoBehaviour));
        object firstRenderer = RuntimeServices.GetSlice(RuntimeServices.Invoke(WIND, "GetComponentsInChildren", new object[]{typeof(Renderer)}), string.Empty, new object[]{0});
        object rendererObject = UnityRuntimeServices.GetProperty(firstRenderer, "gameObject");
        RuntimeServices.SetProperty(rendererObject, "tag", "WIND");
        UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[]{new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(firstRenderer, "gameObject", rendererObject), new UnityScript.Lang.UnityRuntimeServices.SliceValueTypeChange(RuntimeServices.Invoke(WIND, "GetComponentsInChildren", new object[]{typeof(Renderer)}), 0, firstRenderer)});
        object deviceTransform = UnityRuntimeServices.GetProperty(WIND, "transform");
        RuntimeServices.SetProperty(deviceTransform, "position", pos);
        UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[]{new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(WIND, "transform", deviceTransform)});
        deviceTransform = UnityRuntimeServices.GetProperty(WIND, "transform");
        RuntimeServices.SetProperty(deviceTransform, "eulerAngles", rot);
        UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[]{new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(WIND, "transform", deviceTransform)});
        deviceTransform = UnityRuntimeServices.GetProperty(WIND, "transform");
        RuntimeServices.SetProperty(deviceTransform, "localScale", scale);
        UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[]{new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(WIND, "transform", deviceTransform)});
        return WIND;
    }
    /// <summary>
    /// Records a placement on the cell in renderingGrid. The cell gets putObject's tag as its note,
    /// and each in-range neighbour whose texture is not named "Default-Particle" gets a location
    /// note. renderingGrid, putObject and gridList must all be set first.
    /// </summary>
    public virtual void updateGrid()
    {
        string id = renderingGrid.name;
        int x;
        int y;
        // The same name parsing as the tooltip: "3 7" gives (3, 7), and "12 7" gives (12, 7).
        if (id[1] != " "[0])
        {
            x = UnityBuiltins.parseInt(RuntimeServices.op_Addition(RuntimeServices.op_Addition(id[0], string.Empty), id[1]));
            y = UnityBuiltins.parseInt(RuntimeServices.op_Addition(id[3], string.Empty));
        }
        else
        {
            x = UnityBuiltins.parseInt(RuntimeServices.op_Addition(id[0], string.Empty));
            y = UnityBuiltins.parseInt(RuntimeServices.op_Addition(id[2], string.Empty));
        }
        // The cell's note becomes the device tag, for example "PANEL", which checkGrid then treats
        // as a visible cell.
        gridInfo.SetValue(putObject.tag, new int[]{x, y});
        // Each neighbour is checked against the grid bounds before gridList is read, so edge cells
        // don't index outside the array.
        if (x - 1 >= 0 && !RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(((GameObject)RuntimeServices.Coerce(gridList.GetValue(new int[]{x - 1, y}), typeof(GameObject))).renderer.material.mainTexture, "name"), "Default-Particle"))
        {
            gridInfo.SetValue("this location is bad", new int[]{x - 1, y});
        }
        // The upper limits 19 and 9 match the 20 by 10 grid built in Start; a different grid size
        // needs these changed too.
        if (x + 1 <= 19 && !RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(((GameObject)RuntimeServices.Coerce(gridList.GetValue(new int[]{x + 1, y}), typeof(GameObject))).renderer.material.mainTexture, "name"), "Default-Particle"))
        {
            gridInfo.SetValue("this location is bad", new int[]{x + 1, y});
        }
        if (y - 1 >= 0 && !RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(((GameObject)RuntimeServices.Coerce(gridList.GetValue(new int[]{x, y - 1}), typeof(GameObject))).renderer.material.mainTexture, "name"), "Default-Particle"))
        {
            gridInfo.SetValue("this location is bad", new int[]{x, y - 1});
        }
        if (y + 1 <= 9 && !RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(((GameObject)RuntimeServices.Coerce(gridList.GetValue(new int[]{x, y + 1}), typeof(GameObject))).renderer.material.mainTexture, "name"), "Default-Particle"))
        {
            gridInfo.SetValue("this location is good", new int[]{x, y + 1});
        }
    }
}
