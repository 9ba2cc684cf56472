/*
 * Defines a component whose Update body is empty, so it acts on nothing.
 */
using UnityEngine;

[System.Serializable]
public class drivingCam : MonoBehaviour {
	public void Update () {

	}
}
