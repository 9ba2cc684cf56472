using System;
using UnityEngine;

[Serializable]
public class OilGrow : MonoBehaviour
{
 	public Transform oil1;
 	public float growSpeed;
 	
 	private float oil1ZMax = 0.282f;
 	private float oil1XMax = 0.511f;
 	
 	private float oil1x;
 	private float oil1z;

	/// <summary>
	/// Start reads the inspector scale as the size limit before shrinking the patch to 0.01. The y
	/// scale stays fixed at 0.1.
	/// </summary>
	public void Start () {
 		//Getting the original scales of the block objects and the variables that will affect them
		oil1ZMax = oil1.localScale.z;
		oil1XMax = oil1.localScale.x;
		
		oil1x = 0.01f;
		oil1z = 0.01f;
		
		oil1.localScale = new Vector3 (oil1x, 0.1f, oil1z);
	}

	/// <summary>
	/// Each frame adds growSpeed, which decays 1% per frame until it falls to about 0.0005. The
	/// last step can overshoot the limit.
	/// </summary>
	public void Update () {
 		//moving the oil patch
		if(oil1x < oil1XMax){
		 	oil1.localScale += new Vector3(growSpeed, 0, 0);
		 	oil1x += growSpeed;
		}
		if(oil1z < oil1ZMax){
		 	oil1.localScale += new Vector3(0, 0, growSpeed);
		 	oil1z += growSpeed;
		}
		//slow down this duplication of oil
		 if(growSpeed > 0.0005f)
		 	growSpeed -= growSpeed * 0.01f;
	}
}
