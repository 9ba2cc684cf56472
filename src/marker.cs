/*
 * Holds a direction string set in the inspector and has no behaviour.
 */
using UnityEngine;

[System.Serializable]
public class marker : MonoBehaviour {
	public string dir;
	public void Start () {
		
	}
	
	public void Update () {
	
	}
}
