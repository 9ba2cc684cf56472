using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;
[System.Serializable]
public class camScript : MonoBehaviour {
	public string nameLabel;
	public bool inArea;
	public bool menuOpened;
	bool locked;
	
	/// <summary>
	/// P opens or closes mainGUI's pause menu and I its info screen; a menu is open while the new
	/// screen is above 0. While a screen is open the cursor is free and mouse look is off, as in
	/// gController's menu.
	/// </summary>
	public void Update () {
		if(Input.GetKeyDown("p"))
			menuOpened = GameObject.Find("mainGUI").GetComponent<mainGUI>().gameMenu() > 0;
		if(Input.GetKeyDown("i"))
			menuOpened = GameObject.Find("mainGUI").GetComponent<mainGUI>().inventory() > 0;
		if(menuOpened != locked){
			locked = menuOpened;
			if(locked)
				GameObject.Find("GameCon").GetComponent<gController>().@lock();
			else
				GameObject.Find("GameCon").GetComponent<gController>().unlock();
		}
	}
	
	// The nearest minigame's name shows under the crosshair while the walker is in its zone.
	public void OnGUI () {
		if(inArea && !menuOpened)
			GUI.Label(new Rect(Screen.width/2-100,Screen.height/2+40,200,30),nameLabel);
	}
}
