/*
 * A single trigger walks a linked chain of waypoints. Each time the player enters it, it jumps to
 * the next point's pose, copies that point's arrow and final flags, and follows its link onward.
 * Entering while marked final locks the truck and raises a completion dialogue, which on OK awards
 * 25 points and 5 money and loads the next scene.
 */
using UnityEngine;

[System.Serializable]
public class Waypoints : MonoBehaviour {

public Waypoints nextPoint;
public bool isFinal;
public bool needArrow;
public Transform arrow;
public bool nextStage;
	// Use this for initialization

    public void Start () {
		nextStage = false;
	}
	
	// Update is called once per frame
	public void Update () {
		if(nextStage){
			if(!Dialogue.okPressed)
				Dialogue.showFeedback("Level Complete",25,5);
			else{
                utils.addComPoints(25);
                utils.addMoney(5);
				nextStage = false;
				Dialogue.okPressed = false;
                StartCoroutine(GameObject.Find("TruckCam").GetComponent<CamFader>().fadeLoad("repower_driving3"));
			}
		}			
	}
	
public void OnGUI()
{
    if (Dialogue.isShowing) {
        Dialogue.OnGUI();
        if (GameObject.Find("TruckGUI"))
            GameObject.Find("TruckGUI").GetComponent<VehicleGUI>().enabled = false;
    }
}
	
public void OnTriggerEnter (Collider hit) {
		if(hit.tag == "Player"){

			transform.position = nextPoint.transform.position;
			transform.rotation = nextPoint.transform.rotation;
			needArrow=nextPoint.needArrow;
			if(needArrow)
				arrow.renderer.enabled = true;
			else
				arrow.renderer.enabled = false;
			// isFinal is tested before it is overwritten, so it reflects the point the trigger was
			// standing on when entered.
			if(isFinal){
				GameObject.Find("oil_truck_003 [truck]").GetComponent<ZenrodorTruck>().lockControl(true);
                Dialogue.init();
				nextStage = true;
			}
			isFinal = nextPoint.isFinal;
			nextPoint = nextPoint.nextPoint;
		}
	}

	public void resetWaypoints()
	{
		GameObject wpStart;
		Waypoints wpInfo;
		// Restores the position, link and final flag from the object named WPStart.
		wpStart = GameObject.Find("WPStart");
		wpInfo = wpStart.GetComponent<Waypoints>();
		transform.position = wpStart.transform.position;
		nextPoint = wpInfo.nextPoint;
		isFinal = wpInfo.isFinal;
	}

}
