/*
 * Draws a crosshair texture at the centre of the screen and lets other code switch it between a
 * main and an alternate image.
 */
using System;
using Boo.Lang.Runtime;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;
using Object= UnityEngine.Object;
using System.Runtime.CompilerServices;
[Serializable]
public class SimpleHUD : MonoBehaviour {
	
	public Texture2D crosshairTexture;
	public Texture2D crosshairTextureAlt;
	
	
	public Texture2D currCross;
	public Rect crossPosition;
	
	public virtual void Start () 	{
		
		currCross = crosshairTexture;
		
		if (crosshairTexture != null)
			crossPosition = new Rect ((Screen.width - crosshairTexture.width) / 2, (Screen.height - crosshairTexture.height) / 2, crosshairTexture.width, crosshairTexture.height);
	}
		
	public virtual void OnGUI () 
	{
	
		if (crosshairTexture != null) {
			// This is recomputed on every GUI pass so the crosshair stays centred after a resize,
			// and it is always sized from the main texture. A 32x32 texture on a 1920x1080 screen
			// gives Rect(944, 524, 32, 32).
			crossPosition = new Rect ((Screen.width - crosshairTexture.width) / 2, (Screen.height - crosshairTexture.height) / 2, crosshairTexture.width, crosshairTexture.height);
			GUI.DrawTexture(crossPosition, currCross);
		}
	}
	
	public virtual void swapCross(int state) {
		
		// Any state other than 1 or 2 leaves the current image unchanged.
		switch(state) {
			case 1:
				currCross = crosshairTexture;
				break;
			case 2:
				currCross = crosshairTextureAlt;
				break;
		}
		
	}
	
	public virtual void Main() {

	}
}
