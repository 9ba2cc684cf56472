/*
 * Behaviour whose Update and Main are empty, so it does nothing.
 */
using UnityEngine;

[System.Serializable]
public class PlayerPrefsInfo : UnityEngine.MonoBehaviour {
	public virtual void Update () {
	}

	public virtual void Main () {
	}
}
