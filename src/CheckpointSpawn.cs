/*
 * Moves the shared spawn point to this checkpoint's position and rotation whenever the player
 * leaves its trigger.
 */
using UnityEngine;

[System.Serializable]
public class CheckpointSpawn : MonoBehaviour {

	public Transform spawnPoint;

	public void OnTriggerExit (Collider hit) {
		if(hit.tag == "Player"){
			spawnPoint.position = transform.position;
			spawnPoint.rotation = transform.rotation;
		}
	}
}
