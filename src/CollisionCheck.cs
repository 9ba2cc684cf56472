/*
 * Turns trash entering this trigger into score while the right mouse button is held, reading and
 * writing the counts as strings held by the PrimaryGUI found in Start.
 */
using UnityEngine;

[System.Serializable]
public class CollisionCheck : MonoBehaviour {
	private PrimaryGUI gui;
	private int recyclePoints;
	private int comPoints;
	public void Start () {
		gui = (PrimaryGUI)GameObject.FindObjectOfType(typeof(PrimaryGUI));
	
	}
	
	public void Update () {
	
	}
	public void OnTriggerEnter(Collider other){
		if (Input.GetMouseButton(1)){
			if (other.gameObject.tag == "recycleble" && other.gameObject.GetComponent<Trash>().getSucked==true){
				// The GUI keeps counts as text, so each update parses, adjusts and writes back;
				// text that is not a number makes int.Parse throw.
				recyclePoints = int.Parse(gui.recycle);
				recyclePoints += 1;
				gui.recycle = recyclePoints.ToString();
				
				comPoints = int.Parse(gui.comPoints);
				comPoints += other.gameObject.GetComponent<Trash>().points;
				gui.comPoints = comPoints.ToString();
				
				Destroy(other.gameObject);
			}else if (other.gameObject.tag == "Trash" && other.gameObject.GetComponent<Trash>().getSucked==true){
				comPoints = int.Parse(gui.comPoints);
				comPoints -= other.gameObject.GetComponent<Trash>().points;
				// Plain trash can lower the score only to zero, never below it.
				if (comPoints <= 0){
					comPoints = 0;
				}
				gui.comPoints = comPoints.ToString();
				
				Destroy(other.gameObject);
			}
			
			
		}
	}
}
