/*
 * Trigger that sends carBody back to spawnPoint through jagController.respawn when it enters.
 */
using UnityEngine;

public class wrongPoints3 : MonoBehaviour {

	public virtual void Start () {
	
	}
	
	// Update is called once per frame
	public virtual void Update () {
	}
	public virtual void OnTriggerEnter(Collider collision){
		if(collision.gameObject.name == "carBody"){
			collision.transform.gameObject.GetComponent<jagController>().respawn();
		}
	}
}
