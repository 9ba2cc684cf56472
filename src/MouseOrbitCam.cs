/*
 * Places the camera each LateUpdate on an orbit around target. Yaw turns at a rate set by xSpeed
 * and distance, pitch is kept within limits, and the camera sits distance units behind the target
 * along the combined rotation. Keys P and O stop and resume the yaw turn.
 */
using UnityEngine;
using System;

[Serializable]
[AddComponentMenu("Camera-Control/Mouse Orbit")]
public class MouseOrbitCam : MonoBehaviour
{
	public Transform target;
	public float distance = 10.0f;
	
	public float xSpeed = 250.0f;
	public float ySpeed = 120.0f;
		
	public int distanceMin = 3;
	public int distanceMax = 15;
		
	public int yMinLimit = -20;
	public int yMaxLimit = 80;

	private float x = 0.0f;
	private float y = 0.0f;
	
	/// <summary>
	/// Seeds yaw and pitch from the starting rotation, so the orbit begins from the camera's
	/// current facing.
	/// </summary>
	public virtual void Start ()
	{
		Vector3 angles = transform.eulerAngles;
		x = angles.y;
		y = angles.x;
	}
	
	public virtual void Update ()
	{
		if (Input.GetKeyUp(KeyCode.P))
			xSpeed = 0;
		if (Input.GetKeyUp(KeyCode.O))
			xSpeed = 5;
	}

    public virtual void LateUpdate ()
    {
	    if (target)
	    {
	    	// Yaw speed scales with distance: at xSpeed 250 and distance 15, yaw changes by 75
	    	// degrees per second.
	    	x += xSpeed * distance * 0.02f * Time.deltaTime;

	    	y -= ySpeed * 0.02f;
	    	y = ClampAngle(y, yMinLimit, yMaxLimit);

	    	Quaternion rotation = Quaternion.Euler(y, x, 0);
			
			// Multiplying before clamping pushes distance up to the maximum: 10 becomes 50, which
			// is clamped to 15.
			distance = Mathf.Clamp(distance * 5, distanceMin, distanceMax);
			RaycastHit hit = new RaycastHit();

			if (Physics.Linecast (target.position, transform.position, out hit))
				distance -=  hit.distance;
			Vector3 position = rotation * new Vector3(0.0f, 0.0f, -distance) + target.position;

			transform.rotation = rotation;
			transform.position = position;
	    }
    }
    
    /// <summary>
    /// Wraps the angle by one turn at most, then clamps it; for example, -370 becomes -10, which
    /// lies inside -20 to 80.
    /// </summary>
    public static float ClampAngle (float angle, float min, float max)
    {
    	if (angle < -360)
    		angle += 360;
    	if (angle > 360)
    		angle -= 360;
    	
    	return Mathf.Clamp (angle, min, max);
    }
}
