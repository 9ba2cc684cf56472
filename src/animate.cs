/*
 * Moves this object toward targetLocation at moveSpeed units per second. Once it is within
 * endDistance, it activates wholeObject, adds 10 points, increments finishedCells on the camera's
 * ad component, shows a cyan light at its position and destroys itself.
 */
using UnityEngine;

[System.Serializable]
public class animate : MonoBehaviour {
	public float moveSpeed = 10;
	public Vector3 targetLocation = new Vector3(0,0,0);
	public float endDistance = 5.0f;
	public Material eMaterial;
	public GameObject wholeObject;
	public bool finished;
	private bool goal;
	private GameObject LO;
	private float startTime;
	private float currentTime;
	private GameObject dummy1;
	private GameObject dummy2;
	private GameObject dummy3;
	public void Start () {
	    LO = new GameObject("The Light");
	    LO.AddComponent(typeof(Light));
	    LO.light.enabled = false;
	    LO.light.color = Color.cyan;
	    LO.light.intensity = 1.0f;
	    dummy1 = GameObject.Find("/" + wholeObject.name + "/dummyA");
	    dummy2 = GameObject.Find("/" + wholeObject.name + "/dummyB");
	    dummy3 = GameObject.Find("/" + wholeObject.name + "/dummyC");
	    // wholeObject starts hidden, and its active state is what lets the reward run just once.
	    wholeObject.SetActiveRecursively(false);
	    startTime = Time.time;
        currentTime = moveSpeed;
	}
	public void Update () {
        if(goal==false) {
            // MoveTowards caps each step at the remaining distance, so the object never overshoots
            // the target.
            transform.position = Vector3.MoveTowards(transform.position, targetLocation, Time.deltaTime * moveSpeed);
            if(Vector3.Distance(transform.position, targetLocation) < endDistance) {
                goal = true;
            }
        }else{
            if(wholeObject.active==false) {
                wholeObject.SetActiveRecursively(true);
				utils.addComPoints(10);
				((dynamic)GameObject.Find("Main Camera").GetComponent("ad")).finishedCells += 1;
                LO.light.enabled = true;
                LO.transform.position = transform.position;
            }
            
            // Destroy runs on the first frame after the goal is reached, even when wholeObject was
            // already active.
            Destroy(gameObject);
        }
        
        
	}
}
