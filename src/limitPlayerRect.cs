/*
 * Each frame, keeps this object inside an axis-aligned box on the ground plane and outlines the
 * box in red at height 25 for the Scene view.
 */
using UnityEngine;

[System.Serializable]
public class limitPlayerRect : MonoBehaviour {
	public float x1;
	public float z1;
	public float x2;
	public float z2;

	public void Update () {
		Vector3 pos;

		if(gameObject.transform.position.x < x1)
			{pos = gameObject.transform.position; pos.x = x1; gameObject.transform.position = pos;}
			
		if(gameObject.transform.position.x > x2)
			{pos = gameObject.transform.position; pos.x = x2; gameObject.transform.position = pos;}
				
		// Here z1 is the upper z bound and z2 the lower, while for x, x1 is the lower bound.
		if(gameObject.transform.position.z > z1)
			{pos = gameObject.transform.position; pos.z = z1; gameObject.transform.position = pos;}
		
		if(gameObject.transform.position.z < z2)
			{pos = gameObject.transform.position; pos.z = z2; gameObject.transform.position = pos;}
		
		Debug.DrawLine (new Vector3(x1,25,z1), new Vector3(x2, 25, z1), Color.red);
		Debug.DrawLine (new Vector3(x2,25, z1), new Vector3(x2, 25, z2), Color.red);
		Debug.DrawLine (new Vector3(x2,25, z2), new Vector3(x1, 25, z2), Color.red);
		Debug.DrawLine (new Vector3(x1,25, z2), new Vector3(x1, 25, z1), Color.red);
	}
}
