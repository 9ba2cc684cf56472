/*
 * Behaviour with only an empty Main, adding nothing when attached.
 */
using UnityEngine;

[System.Serializable]
public class oldRecycle : UnityEngine.MonoBehaviour {
	public virtual void Main () {
	}
}
