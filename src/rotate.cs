/*
 * Spins this object about its local x axis at 30 degrees per second.
 */
using UnityEngine;

[System.Serializable]
public class rotate : MonoBehaviour {
	private int rotateSpeed = 30;
	public void Update () {
		transform.Rotate(Vector3.right * Time.deltaTime * rotateSpeed);
	}
}
