/*
 * Reveals the vane's renderer once a collider tagged Finish enters.
 */
using UnityEngine;

public class snapTop : MonoBehaviour {

	public GameObject vane;

	public void OnTriggerEnter(Collider col) {
		if (col.gameObject.tag == "Finish") {
			vane.renderer.enabled = true;
		}
	}
}
