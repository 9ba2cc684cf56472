/*
 * Holds a public killTime value, and its Update is empty.
 */
using UnityEngine;

[System.Serializable]
public class testVisible : MonoBehaviour {
	public float killTime;
	
	public void Update () {
		
	}
}
