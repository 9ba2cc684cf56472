/*
 * Moves the object back and forth along world x by spd each frame. It reverses and resets its
 * start point pos once it is dist away from it.
 */
using UnityEngine;

[System.Serializable]
public class slideBlock : UnityEngine.MonoBehaviour {
	public float spd;
	public float dist;
	public bool dir;
	private Vector3 pos;
	public virtual void Start () {
		pos = gameObject.transform.position;
	}

	public virtual void Update () {
		// The step is spd units per frame, so speed in units per second scales with the frame
		// rate.
		if (dir == false) {
			
			Vector3 position = gameObject.transform.position;
			
			position.x = gameObject.transform.position.x - spd;
			
			gameObject.transform.position = position;
		} else if (dir == true) {
			
			Vector3 position = gameObject.transform.position;
			
			position.x = gameObject.transform.position.x + spd;
			
			gameObject.transform.position = position;
		}
		if (!(Vector3.Distance(pos,gameObject.transform.position) < dist)) {
			dir = !dir;
			pos = gameObject.transform.position;
		}
	}

	public virtual void Main () {
	}
}
