using UnityEngine;

[System.Serializable]
public class slideBlock : UnityEngine.MonoBehaviour {
	public float spd;
	public float dist;
	public bool dir;
	private Vector3 pos;
	public virtual void Start () {
		pos = ((Component)(this)).gameObject.transform.position;
	}

	public virtual void Update () {
		if (dir == false) {
			
			float _x  = ((Component)(this)).gameObject.transform.position.x - spd;
			
			Vector3 _v3  = ((Component)(this)).gameObject.transform.position;
			
			float _f2  = _x;
			
			_v3.x = _f2;
			
			Vector3 _v4  = _v3;
			
			((Component)(this)).gameObject.transform.position = _v4;
		} else if (dir == true) {
			
			float _x  = ((Component)(this)).gameObject.transform.position.x + spd;
			
			Vector3 _v3  = ((Component)(this)).gameObject.transform.position;
			
			float _f2  = _x;
			
			_v3.x = _f2;
			
			Vector3 _v4  = _v3;
			
			((Component)(this)).gameObject.transform.position = _v4;
		}
		// Uses the full 3D distance, so movement by anything else on y or z also counts toward
		// dist.
		if (!(Vector3.Distance(pos,((Component)(this)).gameObject.transform.position) < dist)) {
			dir = !dir;
			// The turning point becomes the new origin, so overshoot builds up over many turns
			// instead of being clamped.
			pos = ((Component)(this)).gameObject.transform.position;
		}
	}

	public virtual void Main () {
	}
}
