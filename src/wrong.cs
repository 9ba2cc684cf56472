/*
 * Any collider entering this trigger makes carBody's vTutController respawn the van and show the
 * warning.
 */
using UnityEngine;

[System.Serializable]
public class wrong : MonoBehaviour {

	public void OnTriggerEnter(Collider col){
		GameObject.Find("carBody").GetComponent<vTutController>().respawn();
	}
}
