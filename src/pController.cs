/*
 * Handles entering the car on foot. Each frame it casts a ray 5 units from the screen centre
 * against layer 13 only; a hit shows crosshair 2. Pressing left click or "e" during a hit calls
 * swapCar and destroys this walker.
 */
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;
[System.Serializable]
public class pController : MonoBehaviour {
	private RaycastHit hit;
	private int mask;
	
	public void Start () {
     	mask = 13;
     	// Yields 1 << 13 = 8192, a mask holding only layer 13.
     	mask = 1 << mask;
	}
	
	public void Update () {
		Ray ray = Camera.main.ScreenPointToRay (new Vector3 (Screen.width/2,Screen.height/2,1));
		if (Physics.Raycast(ray, out hit, 5, mask)) { 
			GameObject.Find("GameCon").GetComponent<gController>().cross = 2;
			//See if we pressed the button
			if(Input.GetKeyUp("e") || Input.GetMouseButtonUp(0)){
				GameObject.Find("GameCon").GetComponent<gController>().cross = 1;
				GameObject.Find("GameCon").GetComponent<gController>().swapCar();
				// The walker is destroyed here; swapPlayer later creates a fresh one from the
				// prefab.
				Destroy(gameObject);
			}
		}
		else
			GameObject.Find("GameCon").GetComponent<gController>().cross = 1;
		// Draws a 1-unit line along the ray, visible only in the editor's scene view.
		Debug.DrawRay(ray.origin,ray.direction,Color.red);
	}
}
