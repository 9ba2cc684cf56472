/*
 * Draws one of each immediate-mode GUI control with mainSkin at fixed positions. Control return
 * values are discarded, so the toolbar and sliders never change the stored fields; only the scroll
 * view position is kept.
 */
using UnityEngine;

[System.Serializable]
public class testGUI : MonoBehaviour {
	public GUISkin mainSkin;
	public float hSliderValue = 0.0f;
	public float vSliderValue = 0.0f;
	public Vector2 scrollPosition = Vector2.zero;
	
	public int toolbarInt = 0;
	public string[] toolbarStrings = new string[] {"Toolbar1", "Toolbar2", "Toolbar3"};
	
 public void OnGUI() {
 	GUI.skin = mainSkin;
 	GUI.Label(new Rect(10,10,128,30), "This is a label");
 	GUI.Box (new Rect(10,60,320,240), "This is a box");
 	GUI.Button (new Rect(10,134,128,64), "This is a button");
 	GUI.TextField (new Rect(10,204,128,30), "This is a text field");
 	GUI.TextArea (new Rect(10,250,128,64), "This is a text area");
 	GUI.Toggle (new Rect(10,328,128,32), true, "This is a toggle");
 	
 	GUI.Toolbar (new Rect(256,10,256,32), toolbarInt, toolbarStrings);
 	
 	GUI.HorizontalSlider (new Rect(256,60,128,32), hSliderValue, 0.0f, 10.0f);
 	GUI.VerticalSlider (new Rect(256,128,32,128), vSliderValue, 0.0f, 10.0f);
 	
 	// The content is 220 by 200 inside a 100 by 100 view, so both scrollbars appear and the four
 	// buttons sit at the content's corners.
 	scrollPosition = GUI.BeginScrollView(new Rect(10,400,100,100), scrollPosition, new Rect(0,0,220,200));
	GUI.Button(new Rect(0,0,100,20), "Top-left");
	GUI.Button(new Rect(120,0,100,20), "Top-right");
	GUI.Button(new Rect(0,180,100,20), "Bottom-left");
	GUI.Button(new Rect(120,180,100,20), "Bottom-right");
GUI.EndScrollView();
 	
 	GUI.Window (0, new Rect(300,300,120,50), DoMyWindow, "Drag Window");
 }
	 
 public void DoMyWindow (int windowID) {
    // A 20-pixel strip across the top of the window acts as its drag handle.
    GUI.DragWindow (new Rect (0,0,10000,20));
}
	
}
