/*
 * Acts as a minigame checkpoint. When a Player-tagged collider enters, gController.inGame stores
 * playerSpawn and freezes controls. Update then shows gameDescription every frame until OK is
 * pressed and calls loadGame with gameString. Leaving the trigger calls outGame and hides the
 * dialogue.
 */
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;
[System.Serializable]
public class minigames : MonoBehaviour {
	public Transform playerSpawn;
	public string gameString;	
	public bool showGUI;
	public string gameDescription;
	public GUISkin mainSkin;
	
	public void Start () {
		showGUI = false;
		// The skin is loaded from Resources, so any value set in the inspector is replaced.
		mainSkin = Resources.Load("realSkin") as GUISkin;
	}
	
	public void Update () {
		if(showGUI){
			if(!Dialogue.okPressed){
				Dialogue.showMessage(new string[] {gameDescription},"tutorial");
				Screen.lockCursor = false;
			}
			else{
				// okPressed is cleared so the next checkpoint shows its message again.
				Dialogue.okPressed = false;
				showGUI = false;
				GameObject.Find("GameCon").GetComponent<gController>().loadGame(gameString);
			}
		}
	}
	
	public void OnTriggerEnter(Collider col) {
		if(col.tag=="Player"){
			GameObject.Find("GameCon").GetComponent<gController>().inGame(playerSpawn);
			showGUI = true;
			Dialogue.isShowing = true;
		}
	}
	
	public void OnTriggerExit(Collider col) {
		if(col.tag=="Player"){
			GameObject.Find("GameCon").GetComponent<gController>().outGame();
			Dialogue.isShowing = false;
			showGUI = false;
			Screen.lockCursor = true;
		}
	}
	
	public void OnGUI() {
		// The skin is set every GUI pass, before the dialogue is drawn.
		GUI.skin = mainSkin;
		if(Dialogue.isShowing)
			Dialogue.OnGUI();
	}
}
