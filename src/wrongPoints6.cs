/*
 * Sends the car back to spawnPoint, the last checkpoint reached, whenever carBody enters this
 * trigger.
 */
using UnityEngine;

[System.Serializable]
public class wrongPoints6 : MonoBehaviour {
	public void Start () {
		
	}
	
	public void Update () {
	}
	
	public void OnTriggerEnter(Collider collision) {
		if(collision.gameObject.name == "carBody") {
			collision.transform.gameObject.GetComponent<jagController6>().respawn();
		}
		
	}
}
