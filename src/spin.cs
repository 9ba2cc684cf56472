/*
 * Turns the object about its local up axis at 20 degrees a second.
 */
using UnityEngine;

public class spin : MonoBehaviour {
	public void Update() {
		transform.Rotate(Vector3.up * Time.deltaTime * 20);
	}
}
