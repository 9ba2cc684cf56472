/*
 * Draws a full-screen overlay menu chosen by the integer openedMenu: 0 nothing, 1 game menu, 2
 * info screen with stats, inventory and map tabs, 3 save slots, 4 load slots, 5 a message with OK,
 * 6 the Dialogue box. Update resizes a centred panel each frame, refetches the walker's camScript,
 * forces state 6 while Dialogue.isShowing and refreshes the point totals from utils. The public
 * methods inventory, gameMenu and showMessage switch states from outside, and OnGUI buttons switch
 * them too, mostly writing camScript's menuOpened to whether a menu is open. Save and load keep
 * the walker's position and rotation as string arrays in PlayerPrefs through PlayerPrefsX.
 */
using System;
using sys = System;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class mainGUI : MonoBehaviour {
	public GUISkin mainSkin;
	/// <summary>
	/// OnGUI branches on this value; any value outside 0 to 6 draws nothing.
	/// </summary>
	int openedMenu;
	/// <summary>
	/// Panel size and top-left corner; Update recomputes all four every frame, so the constructor
	/// values hold only until the first Update.
	/// </summary>
	int gW = 640;
	int gH = 480;
	int gX;
	int gY;
	/// <summary>
	/// Info screen tab: 0 stats, 1 inventory, 2 map; it starts on inventory and keeps its value
	/// when the screen closes.
	/// </summary>
	int inventoryScreen = 1;
	string comPoints;
	string recyclePoints;
	/// <summary>
	/// Held as object, so menuOpened is written by name through RuntimeServices.SetProperty.
	/// </summary>
	object cScript;
	/// <summary>
	/// Slot contents for the save and load screens, reloaded from PlayerPrefs on every OnGUI pass
	/// while either screen is open.
	/// </summary>
	object SD1;
	object SD2;
	object SD3;
	string message = string.Empty;
	public mainGUI() {
		gX = UnityEngine.Screen.width / 2 - gW / 2;
		gY = UnityEngine.Screen.height / 2 - gH / 2;
	}
	public virtual void Start() {
		cScript = UnityEngine.GameObject.Find("worldPlayer").GetComponent("camScript");
	}
	public virtual void Update() {
		// The panel is 640 by 480 at most; smaller screens get 4 pixels of margin on each side,
		// e.g. width 600 gives gW 592 and gX 4, while width 1920 gives gW 640 and gX 640.
		if (UnityEngine.Screen.width > 640) {
			gW = 640;
		} else {
			gW = UnityEngine.Screen.width - 8;
		}
		if (UnityEngine.Screen.height > 480) {
			gH = 480;
		} else {
			gH = UnityEngine.Screen.height - 8;
		}
		gX = UnityEngine.Screen.width / 2 - gW / 2;
		gY = UnityEngine.Screen.height / 2 - gH / 2;
		// The camScript of the walker in play now; while Bob drives there is none and the screens stay.
		GameObject walker = UnityEngine.GameObject.Find("worldPlayer");
		if (walker) {
			cScript = walker.GetComponent("camScript");
		}
		if (!RuntimeServices.ToBool(cScript)) {
			print("cscript is gay");
		}
		// A showing Dialogue takes over whatever menu is open, the save and load screens included.
		if (Dialogue.isShowing) {
			openedMenu = 6;
		}
		comPoints = utils.getComPoints().ToString();
		recyclePoints = utils.getRecyclePoints().ToString();
	}
	/// <summary>
	/// Toggles the info screen by reflecting the state about 2: 0 becomes 2 and 2 becomes 0, while
	/// 1 stays 1, so it has no effect over the game menu. Returns the new state to the caller.
	/// </summary>
	public virtual int inventory() {
		openedMenu = Mathf.Abs(openedMenu - 2);
		return openedMenu;
	}
	/// <summary>
	/// Opens the game menu from closed (0) or from the info screen (2), the only states one away
	/// from 1; from the game menu or any other state it closes to 0.
	/// </summary>
	public virtual int gameMenu() {
		openedMenu = (Mathf.Abs(openedMenu - 1) != 1 ? 0 : 1);
		return openedMenu;
	}
	public virtual int getMenu() {
		return openedMenu;
	}
	/// <summary>
	/// Shows str in the state-5 box until OK is pressed; a showing Dialogue replaces it with state
	/// 6 on the next Update.
	/// </summary>
	public virtual void showMessage(string str) {
		openedMenu = 5;
		message = str;
		RuntimeServices.SetProperty(cScript, "menuOpened", openedMenu > 0);
	}
	public virtual void OnGUI() {
		// Each branch lays out its own area, and the Begin and End calls inside a branch must stay
		// paired or GUILayout fails for that pass.
		GUI.skin = mainSkin;
		if (openedMenu == 0) {
			return;
		} else if (openedMenu == 1) {
			// The backdrop starts at -64 and is 100 wider and taller than the screen, so it
			// overhangs every edge and hides the game behind the menu.
			GUI.Box(new Rect(-64, -64, UnityEngine.Screen.width + 100, UnityEngine.Screen.height + 100), string.Empty);
			// The area is half the panel and starts at the panel's top-left corner, e.g. 320 by
			// 240 at (640, 300) on a 1920 by 1080 screen.
			GUILayout.BeginArea(new Rect(gX, gY, gW / 2, gH / 2));
			GUILayout.BeginHorizontal("box");
			GUILayout.FlexibleSpace();
			GUILayout.BeginVertical();
			GUILayout.FlexibleSpace();
			if (GUILayout.Button("Return to Game", GUILayout.Width(128))) {
				openedMenu = 0;
				RuntimeServices.SetProperty(cScript, "menuOpened", openedMenu > 0);
			}
			GUILayout.FlexibleSpace();
			if (GUILayout.Button("Save", GUILayout.Width(128))) {
				openedMenu = 3;
				RuntimeServices.SetProperty(cScript, "menuOpened", openedMenu > 0);
			}
			GUILayout.FlexibleSpace();
			if (GUILayout.Button("Load", GUILayout.Width(128))) {
				openedMenu = 4;
				RuntimeServices.SetProperty(cScript, "menuOpened", openedMenu > 0);
			}
			GUILayout.FlexibleSpace();
			GUILayout.Button("Settings", GUILayout.Width(128));
			GUILayout.FlexibleSpace();
			if (GUILayout.Button("Quit Game", GUILayout.Width(128))) {
				Application.Quit();
			}
			GUILayout.FlexibleSpace();
			GUILayout.EndVertical();
			GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();
			GUILayout.EndArea();
		} else if(openedMenu == 2) {
			GUI.Box(new Rect(-64, -64, UnityEngine.Screen.width + 100, UnityEngine.Screen.height + 100), string.Empty);
			GUILayout.BeginArea(new Rect(gX, gY, gW, gH));
			GUILayout.BeginVertical("box");
			GUILayout.Label("Info screen");
			GUILayout.BeginHorizontal("box");
			if (GUILayout.Button("Stats")) {
				inventoryScreen = 0;
			}
			if (GUILayout.Button("Inventory")) {
				inventoryScreen = 1;
			}
			if (GUILayout.Button("Map")) {
				inventoryScreen = 2;
			}
			GUILayout.EndHorizontal();
			GUILayout.BeginHorizontal();
			GUILayout.FlexibleSpace();
			// Tab content is sized 40 narrower and 80 shorter than the panel, the rest holding the
			// heading and the tab row.
			if (inventoryScreen == 0) {
				GUILayout.BeginVertical("box", new GUILayoutOption[]{GUILayout.Width(gW - 40), GUILayout.Height(gH - 80)});
				GUILayout.Label(RuntimeServices.op_Addition("Community Points: ", comPoints));
				GUILayout.Label(RuntimeServices.op_Addition("Recyclebles: ", recyclePoints));
				GUILayout.EndVertical();
			} else if (inventoryScreen == 1) {
				GUILayout.Box("Your inventory", new GUILayoutOption[]{GUILayout.Width(gW - 40), GUILayout.Height(gH - 80)});
			} else if (inventoryScreen == 2) {
				GUILayout.Box("viewing the map", new GUILayoutOption[]{GUILayout.Width(gW - 40), GUILayout.Height(gH - 80)});
			}
			GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();
			GUILayout.EndVertical();
			GUILayout.EndArea();
		} else if(openedMenu == 3) {
			// An absent key becomes a one-entry array holding an empty string, which the check
			// below labels as empty.
			if (UnityEngine.PlayerPrefs.HasKey("SaveData1")) {
				SD1 = PlayerPrefsX.GetStringArray("SaveData1", 'z');
			} else {
				SD1 = new UnityScript.Lang.Array(string.Empty);
			}
			if (UnityEngine.PlayerPrefs.HasKey("SaveData2")) {
				SD2 = PlayerPrefsX.GetStringArray("SaveData2", 'z');
			} else {
				SD2 = new UnityScript.Lang.Array(string.Empty);
			}
			if (UnityEngine.PlayerPrefs.HasKey("SaveData3")) {
				SD3 = PlayerPrefsX.GetStringArray("SaveData3", 'z');
			} else {
				SD3 = new UnityScript.Lang.Array(string.Empty);
			}
			GUI.Box(new Rect(-64, -64, UnityEngine.Screen.width + 100, UnityEngine.Screen.height + 100), string.Empty);
			GUILayout.BeginArea(new Rect(gX, gY, gW / 2, gH / 2));
			GUILayout.BeginHorizontal("box");
			GUILayout.FlexibleSpace();
			GUILayout.BeginVertical();
			GUILayout.FlexibleSpace();
			// A slot's button shows its first entry, so a saved slot is labelled with its stored x
			// position and an unused one reads No Save Data.
			if (RuntimeServices.EqualityOperator(RuntimeServices.GetSlice(this, "SD1", new object[]{0}), string.Empty)) {
				RuntimeServices.SetSlice(this, "SD1", new object[]{0, "No Save Data"});
			}
			// Stores position x, y, z and then the Euler angles x, y, z as strings, in that order,
			// joined with 'z' as separator.
			if (RuntimeServices.ToBool(RuntimeServices.Invoke(typeof(GUILayout), "Button", new object[]{RuntimeServices.GetSlice(this, "SD1", new object[]{0}), GUILayout.Width(128)}))) {
				GameObject go = GameObject.Find("worldPlayer");
				string posX = go.transform.position.x.ToString();
				string posY = go.transform.position.y.ToString();
				string posZ = go.transform.position.z.ToString();
				string angleX = go.transform.eulerAngles.x.ToString();
				string angleY = go.transform.eulerAngles.y.ToString();
				string angleZ = go.transform.eulerAngles.z.ToString();
				SD1 = new UnityScript.Lang.Array(new object[]{posX, posY, posZ, angleX, angleY, angleZ});
				// "z"[0] is the char 'z', the same separator used when the slots are read back.
				PlayerPrefsX.SetStringArray("SaveData1", ((string[])RuntimeServices.Coerce(SD1, typeof(string[]))), "z"[0]);
				// Saving closes every menu and clears menuOpened directly.
				openedMenu = 0;
				RuntimeServices.SetProperty(cScript, "menuOpened", false);
			}
			GUILayout.FlexibleSpace();
			if (RuntimeServices.EqualityOperator(RuntimeServices.GetSlice(this, "SD2", new object[]{0}), string.Empty)) {
				RuntimeServices.SetSlice(this, "SD2", new object[]{0, "No Save Data"});
			}
			// Slots 2 and 3 are drawn with the same labelling as slot 1.
			UnityRuntimeServices.Invoke(typeof(GUILayout), "Button", new object[]{RuntimeServices.GetSlice(this, "SD2", new object[]{0}), GUILayout.Width(128)}, typeof(MonoBehaviour));
			GUILayout.FlexibleSpace();
			if (RuntimeServices.EqualityOperator(RuntimeServices.GetSlice(this, "SD3", new object[]{0}), string.Empty)) {
				RuntimeServices.SetSlice(this, "SD3", new object[]{0, "No Save Data"});
			}
			UnityRuntimeServices.Invoke(typeof(GUILayout), "Button", new object[]{RuntimeServices.GetSlice(this, "SD3", new object[]{0}), GUILayout.Width(128)}, typeof(MonoBehaviour));
			GUILayout.FlexibleSpace();
			GUILayout.EndVertical();
			GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();
			GUILayout.EndArea();
		} else if (openedMenu == 4) {
			// The slots are reread every frame, so a save made in state 3 shows here at once.
			if (UnityEngine.PlayerPrefs.HasKey("SaveData1")) {
				SD1 = PlayerPrefsX.GetStringArray("SaveData1", 'z');
			} else {
				SD1 = new UnityScript.Lang.Array(string.Empty);
			}
			if (UnityEngine.PlayerPrefs.HasKey("SaveData2")) {
				SD2 = PlayerPrefsX.GetStringArray("SaveData2", 'z');
			} else {
				SD2 = new UnityScript.Lang.Array(string.Empty);
			}
			if (UnityEngine.PlayerPrefs.HasKey("SaveData3")) {
				SD3 = PlayerPrefsX.GetStringArray("SaveData3", 'z');
			} else {
				SD3 = new UnityScript.Lang.Array(string.Empty);
			}
			GUI.Box(new Rect(-64, -64, UnityEngine.Screen.width + 100, UnityEngine.Screen.height + 100), string.Empty);
			GUILayout.BeginArea(new Rect(gX, gY, gW / 2, gH / 2));
			GUILayout.BeginHorizontal("box");
			GUILayout.FlexibleSpace();
			GUILayout.BeginVertical();
			GUILayout.FlexibleSpace();
			if (RuntimeServices.EqualityOperator(RuntimeServices.GetSlice(this, "SD1", new object[]{0}), string.Empty)) {
				RuntimeServices.SetSlice(this, "SD1", new object[]{0, "No Save Data"});
			}
			// Restores the player from slot 1: entries 0 to 2 become the position and 3 to 5 are
			// applied as Euler angles. An empty slot restores nothing.
			if (RuntimeServices.ToBool(RuntimeServices.Invoke(typeof(GUILayout), "Button", new object[]{RuntimeServices.GetSlice(this, "SD1", new object[]{0})})) && UnityEngine.PlayerPrefs.HasKey("SaveData1")) {
				GameObject go = GameObject.Find("worldPlayer");
				// Each stored string goes through parseFloat, and the results are unboxed into the
				// two Vector3 values below.
				UnityScript.Lang.Array position = new UnityScript.Lang.Array(new object[]{RuntimeServices.Invoke(typeof(UnityBuiltins), "parseFloat", new object[]{RuntimeServices.GetSlice(this, "SD1", new object[]{0})}), RuntimeServices.Invoke(typeof(UnityBuiltins), "parseFloat", new object[]{RuntimeServices.GetSlice(this, "SD1", new object[]{1})}), RuntimeServices.Invoke(typeof(UnityBuiltins), "parseFloat", new object[]{RuntimeServices.GetSlice(this, "SD1", new object[]{2})})});
				UnityScript.Lang.Array angles = new UnityScript.Lang.Array(new object[]{RuntimeServices.Invoke(typeof(UnityBuiltins), "parseFloat", new object[]{RuntimeServices.GetSlice(this, "SD1", new object[]{3})}), RuntimeServices.Invoke(typeof(UnityBuiltins), "parseFloat", new object[]{RuntimeServices.GetSlice(this, "SD1", new object[]{4})}), RuntimeServices.Invoke(typeof(UnityBuiltins), "parseFloat", new object[]{RuntimeServices.GetSlice(this, "SD1", new object[]{5})})});
				go.transform.position = new Vector3(RuntimeServices.UnboxSingle(position[0]), RuntimeServices.UnboxSingle(position[1]), RuntimeServices.UnboxSingle(position[2]));
				go.transform.eulerAngles = new Vector3(RuntimeServices.UnboxSingle(angles[0]), RuntimeServices.UnboxSingle(angles[1]), RuntimeServices.UnboxSingle(angles[2]));
				openedMenu = 0;
				RuntimeServices.SetProperty(cScript, "menuOpened", false);
			}
			GUILayout.FlexibleSpace();
			if (RuntimeServices.EqualityOperator(RuntimeServices.GetSlice(this, "SD2", new object[]{0}), string.Empty)) {
				RuntimeServices.SetSlice(this, "SD2", new object[]{0, "No Save Data"});
			}
			UnityRuntimeServices.Invoke(typeof(GUILayout), "Button", new object[]{RuntimeServices.GetSlice(this, "SD2", new object[]{0})}, typeof(MonoBehaviour));
			GUILayout.FlexibleSpace();
			if (RuntimeServices.EqualityOperator(RuntimeServices.GetSlice(this, "SD3", new object[]{0}), string.Empty)) {
				RuntimeServices.SetSlice(this, "SD3", new object[]{0, "No Save Data"});
			}
			UnityRuntimeServices.Invoke(typeof(GUILayout), "Button", new object[]{RuntimeServices.GetSlice(this, "SD3", new object[]{0})}, typeof(MonoBehaviour));
			GUILayout.FlexibleSpace();
			GUILayout.EndVertical();
			GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();
			GUILayout.EndArea();
		} else if (openedMenu == 5 || openedMenu == 6) {
			if (openedMenu == 5) {
				// The message backdrop overhangs each edge by 10 pixels, and the message fills the
				// whole panel rather than half of it.
				GUI.Box(new Rect(-10, -10, UnityEngine.Screen.width + 20, UnityEngine.Screen.height + 20), string.Empty);
				GUILayout.BeginArea(new Rect(gX, gY, gW, gH));
				GUILayout.BeginVertical("box");
				GUILayout.Label(message);
				if (GUILayout.Button("OK")) {
					openedMenu = 0;
					RuntimeServices.SetProperty(cScript, "menuOpened", openedMenu > 0);
				}
				GUILayout.EndVertical();
				GUILayout.EndArea();
			} else {
				// State 6 lasts only as long as Dialogue.isShowing and drops back to 0 once it
				// ends.
				if (!Dialogue.isShowing) {
					openedMenu = 0;
				} else {
					Dialogue.OnGUI();
				}
			}
		}
	}
}
