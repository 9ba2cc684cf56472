/*
 * Keeps the scene stocked with trash and drives a wind value. Each frame it counts the objects
 * tagged Trash or recycleble. While that count is under maxTrash it arms a spawnInterval timer,
 * and when the timer passes it instantiates one of seven prefabs at a random spot from
 * generateLocation. Separately it toggles wind on and off after random intervals and picks
 * currentWind once per toggle.
 */
using UnityEngine;

[System.Serializable]
public class TrashController : MonoBehaviour {
	public Vector3 windDirection;
	public int maxTrash;
	public float spawnInterval;
	public float maxWindInterval;
	public float trashDeathTime;
	
	public GameObject explodeParticle;
	
	public GameObject trash1;	
	public GameObject trash2;
	public GameObject trash3;
	public GameObject trash4;
	public GameObject trash5;
	public GameObject trash6;
	public GameObject trash7;
	
	private float spawnTime;
	private float windTime;
	private float windInterval =1;
	public int trashAmount;
	private bool spawned;
	
	private bool windBlown;
	private bool windSet;
	private GameObject trash;
	private GameObject cam;
	public Vector3 currentWind;
	
	public void Start () {
		cam = GameObject.Find("Main Camera");
	}
	
	public void Update () {
		GameObject[] trashObj = GameObject.FindGameObjectsWithTag("Trash");
		GameObject[] recyclableObj = GameObject.FindGameObjectsWithTag("recycleble");
		
		trashAmount = 	trashObj.Length + recyclableObj.Length;
		
		if (trashAmount < maxTrash){
			// The spawned flag marks an armed timer, so the delay is set once and not pushed back
			// every frame.
			if(spawned == false)
			{
				spawnTime = Time.time + spawnInterval;
				spawned = true;
			
			}
			if (Time.time > spawnTime){
				spawned = false;
				// Integer Random.Range excludes its upper bound, which gives 1 through 7, one per
				// prefab case.
				float trashSpawn = Mathf.Floor(Random.Range(1,8));
				if (trashSpawn >= 8){
					trashSpawn = 7;
				}
				
				spawnTrash ((int)trashSpawn);
			}
		}
		
		
		if (Time.time > windTime){
			windSet = false; 
			windBlown = !windBlown;
			// Calm and windy spells each last a random 1 to maxWindInterval seconds.
			windInterval = Random.Range(1.0f, maxWindInterval);
			windTime = Time.time+ windInterval;
		}
		
		
		if (windBlown == false && windSet == false){
			windSet = true;
			currentWind = new Vector3(0,0,0);
		}
		
		if (windBlown == true && windSet == false){
			windSet = true;
			// Each wind component falls between 1 and the matching windDirection component; for
			// example, windDirection (3,1,2) gives x in 1 to 3, y fixed at 1, and z in 1 to 2.
			float randomX = Random.Range(1.0f, windDirection.x);
			float randomY = Random.Range(1.0f, windDirection.y);
			float randomZ = Random.Range(1.0f, windDirection.z);
			currentWind = new Vector3(randomX,randomY,randomZ);
			
		}
		
	}
	public void spawnTrash (int trashType){
		switch (trashType){
			case 1:	
				trash = (GameObject)Instantiate(trash1);
				break;
			case 2:
				trash = (GameObject)Instantiate(trash2);
				break;
			case 3:
				trash = (GameObject)Instantiate(trash3);
				break;
			case 4:
				trash = (GameObject)Instantiate(trash4);
				break;
			case 5:
				trash = (GameObject)Instantiate(trash5);
				break;
			case 6:
				trash = (GameObject)Instantiate(trash6);
				break;
			case 7:
				trash = (GameObject)Instantiate(trash7);
				break;
			
		}
		Vector3 loc;
		loc = generateLocation();
		// Every prefab is scaled to 0.08 on spawn, whatever its own scale.
		trash.transform.localScale = new Vector3(0.08f,0.08f,0.08f);
		trash.transform.position = loc;	
	}
	public Vector3 generateLocation (){
		Vector3 origin;
		limitPlayerRect limitscript = (limitPlayerRect)GameObject.FindObjectOfType(typeof(limitPlayerRect));
	    		
	    		float x1 = limitscript.x1;
	    		float z1 = limitscript.z1;
	    		
	    		float x2 = limitscript.x2;
	    		float z2 = limitscript.z2;
	    		
	    		
	    		float rndX = Random.Range(x1, x2);
	    		// Height is fixed; only x and z vary within the limitPlayerRect bounds.
	    		float rndY = 21.33853f;
	    		float rndZ = Random.Range(z1, z2);
	    		
	    		// A point with positive camera-space z lies in front of the camera, so the method
	    		// recurses until it draws a point behind it.
	    		if (cam.camera.transform.InverseTransformPoint(new Vector3 (rndX, rndY, rndZ)).z > 0) { //checks if randomly generated position is in front of the camera
					origin = generateLocation();
				}else {
	    			origin = new Vector3 (rndX, rndY, rndZ); 
				}
	    	
	    	
		
	 	return origin;
	
	}
	
}
