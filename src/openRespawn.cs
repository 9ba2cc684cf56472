/*
 * Moves any Player-tagged collider entering this trigger to DefSpawn's position and rotation.
 */
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;
[System.Serializable]
public class openRespawn : MonoBehaviour {
	public void OnTriggerEnter(Collider col) {
		if(col.tag=="Player"){
			col.transform.position = GameObject.Find("DefSpawn").transform.position;
			col.transform.rotation = GameObject.Find("DefSpawn").transform.rotation;
		}
	}
}
