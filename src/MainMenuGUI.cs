/*
 * Shows the main menu after a fade-in: a centred box with the title texture, and buttons along the
 * bottom of the screen. New Game and Continue each start a fadeLoad coroutine, with a scene name,
 * on the CamFader found on this same object. Continue appears only when PlayerPrefs holds a
 * GameSave key. Escape quits, and releasing Delete wipes all PlayerPrefs, which also removes
 * Continue from later frames.
 */
using UnityEngine;
using System;

[Serializable]
public class MainMenuGUI : MonoBehaviour
{
	public GUISkin MenuFont;
	public Texture2D menuTitle;
	public CamFader fader;
	public Vector2 boxDim;
	public Vector2 boxPad;
	public bool showit = false;
	public bool cinFade = false;
	public float guiTimer;
	public float guiStart;
			
	public virtual void Start ()
	{
		// Time.timeScale is global, so setting it here undoes any earlier scaling before the menu
		// runs.
		Time.timeScale = 1;
		fader.fadeIn();
		showit = true;
		guiTimer = Time.time + 2;
		boxPad.x = 20;
		boxPad.y = 20;
		boxDim.x = 889;
		boxDim.y = 520;
	}
	
	public virtual void OnGUI ()
	{
		if(showit == true)
		{
			GUI.skin = MenuFont;
			GUI.BeginGroup(new Rect(Screen.width/2 - boxDim.x/2, Screen.height/2 - boxDim.y/2, boxDim.x, boxDim.y));
				GUI.Box(new Rect(0, 0, boxDim.x, boxDim.y), "");
				GUI.DrawTexture(new Rect(boxPad.x, boxPad.y, menuTitle.width, menuTitle.height), menuTitle);
			GUI.EndGroup();
					
			if(GUI.Button(new Rect(Screen.width/2 - boxDim.x/2, Screen.height - 95, 150, 75), "New Game"))
				StartCoroutine(((CamFader)GetComponent(typeof(CamFader))).fadeLoad("repower_housetutorial"));
					
			// HasKey is checked first, so without a save the Continue button is never drawn or
			// clicked.
			if(PlayerPrefs.HasKey("GameSave") && GUI.Button(new Rect(Screen.width/2 - 75, Screen.height - 95, 150, 75), "Continue"))
				StartCoroutine(((CamFader)GetComponent(typeof(CamFader))).fadeLoad("repower_openWorld"));
				
			// The Exit button's right edge mirrors New Game's left edge, so the buttons span the
			// box width.
			if(GUI.Button(new Rect(Screen.width - (Screen.width/2 - boxDim.x/2) - 150, Screen.height - 95, 150, 75), "Exit"))
				Application.Quit();
		}
	}

	public virtual void LateUpdate ()
	{
		if(Input.GetKeyDown ("escape"))
			Application.Quit();
		
		if(Input.GetKeyUp(KeyCode.Delete))
			PlayerPrefs.DeleteAll();
	}
}
