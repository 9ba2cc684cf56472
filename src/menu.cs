/*
 * Holds a pause menu entirely in static fields: showMenu loads its textures, skin and text style
 * and remembers the player and car transforms, and OnGUI then draws the menu from those fields.
 * OnGUI needs showMenu to have run first, since it reads the loaded textures whenever the menu is
 * showing. The SAVE button writes the player and car placement to PlayerPrefs, EXIT quits the
 * application, and the texture button hides the menu again.
 */
using System;
using Boo.Lang.Runtime;
using Boo.Lang;
using UnityEngine;
using Object= UnityEngine.Object;
[Serializable]
public class menu : MonoBehaviour {
	public static Texture menuTex;
	public static GUISkin mainSkin;
	public static Vector2 menuBut;
	public static Texture contBut;
	public static  bool menuShowing;
	public static GUIStyle blankStyle;
	public static GUIStyle textStyle;
	
	public static Transform storePlayer;
	public static Transform storeCar;
	
	
	public static string timeStr;
	
	/// <summary>
	/// Reloads every resource and rebuilds the styles on each call, including calls that hide the
	/// menu.
	/// </summary>
	public static void showMenu( bool inVal, Transform mainPlayer, Transform car) {
		
			menuShowing = inVal;
			
			menuTex = (Texture)Resources.Load("MenuScreen_gameonly");
			
			mainSkin = (GUISkin)Resources.Load("realSkin");
			contBut = (Texture)Resources.Load("other/Button_Continue_off");
			
			menuBut.x = 150;
			menuBut.y = 75;
		
			blankStyle = new GUIStyle(GUIStyle.none);
			
			
			textStyle = new GUIStyle();
			textStyle.font = (Font)Resources.Load("arial");
			textStyle.wordWrap = true;
			textStyle.clipping = TextClipping.Clip;
			textStyle.fontSize = 17;
			
			textStyle.fontStyle = FontStyle.Bold;
				
			textStyle.normal.textColor = new Color(.79f,1,.992f,1);
			textStyle.hover.textColor = Color.red;
			textStyle.active.textColor = Color.yellow;
			
			
			storePlayer = mainPlayer;
			storeCar = car;
		
	}
	
	
	
	
	public static void OnGUI () {
		
		GUI.skin = mainSkin;
			
			if(menuShowing) {
					// Centres the menu texture using integer halves, so an 801-pixel-wide texture
					// on a 1920 screen starts at x = 960 - 400 = 560.
					GUI.BeginGroup(new Rect(Screen.width/2 - menuTex.width/2, Screen.height/2 - menuTex.height/2, menuTex.width, menuTex.height));
				
						GUI.DrawTexture(new Rect(0,0, menuTex.width, menuTex.height), menuTex, ScaleMode.ScaleToFit, true, 0);
						
						
						if(GUI.Button (new Rect(98,150, menuBut.x, menuBut.y), "SAVE", textStyle)) {
								PlayerPrefs.SetInt("GameSave", 1);
								
								PlayerPrefs.SetString("SaveTime", DateTime.Now.ToString());
							
								//player
								float[] vals = new float[4];
								// Each failed write only prints a message, and the remaining
								// values are still saved.
								if( !PlayerPrefsX.SetVector3("OpenWorldPlayerPos", storePlayer.position)) {
										print ("error saving player");
								}
							
								// Rotations are stored as the four quaternion components x, y, z,
								// w. The same vals array is refilled for the car once the player's
								// call has returned.
								vals[0] = storePlayer.rotation.x;
								vals[1] = storePlayer.rotation.y;
								vals[2] = storePlayer.rotation.z;
								vals[3] = storePlayer.rotation.w;
							
								if( !PlayerPrefsX.SetFloatArray("OpenWorldPlayerRot", vals)) {
										print ("error saving Player Rotation");
								}
							
								//car
							
								if( !PlayerPrefsX.SetVector3("OpenWorldCarPos", storeCar.position)) {
										print ("error saving Car position");
								}
							
								vals[0] = storeCar.transform.rotation.x;
								vals[1] = storeCar.transform.rotation.y;
								vals[2] = storeCar.transform.rotation.z;
								vals[3] = storeCar.transform.rotation.w;
							
								if( !PlayerPrefsX.SetFloatArray("OpenWorldCarRot", vals)) {
										print ("error saving Car Rotation");
								}
						
						
						}
						
						
						// EXIT sits 20 pixels below the SAVE button: SAVE ends at 150 + 75 = 225,
						// and EXIT starts at 170 + 75 = 245.
						if(GUI.Button(new Rect(98,170 + menuBut.y, menuBut.x, menuBut.y), "EXIT", textStyle)) {
								Application.Quit();
						}
						
						
						if(GUI.Button(new Rect(menuTex.width - contBut.width - 20, menuTex.height - contBut.height - 20, contBut.width, contBut.height), contBut, blankStyle)) {
								menuShowing = false;									
						}
						if(PlayerPrefs.HasKey("SaveTime")) {
								string saveIS = "Last Save at: " + PlayerPrefs.GetString("SaveTime");
								// The label starts at 90 + 150 + 20 = 260, to the right of the
								// SAVE button.
								GUI.Label(new Rect(90 + menuBut.x + 20, 150, 400, 75), saveIS, textStyle);
						}
						
						timeStr = "Current Time: " + System.DateTime.Now.ToString();
						GUI.Label(new Rect(98, menuTex.height - contBut.height - 20, 400, 75), timeStr, textStyle);
						
					GUI.EndGroup();
			}
				
				
	}
	
	public virtual void Main() {
	}
}
