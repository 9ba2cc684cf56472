/*
 * Orbits the camera around a target in LateUpdate. The yaw grows each frame in proportion to
 * distance, while the pitch drops by a fixed step and is clamped to the limits. The camera is then
 * placed distance units behind the target along that rotation, and is pulled in when geometry lies
 * between them.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
[AddComponentMenu ("Camera-Control/Mouse Orbit")]
public class MouseOrbitCam2 : MonoBehaviour
{
	public Transform target;

	public float distance;

	public float xSpeed;

	public float ySpeed;

	public int distanceMin;

	public int distanceMax;

	public int yMinLimit;

	public int yMaxLimit;

	private float x;

	private float y;

	public MouseOrbitCam2()
	{
		distance = 10f;
		xSpeed = 250f;
		ySpeed = 120f;
		distanceMin = 3;
		distanceMax = 15;
		yMinLimit = -20;
		yMaxLimit = 80;
	}

	public virtual void Start()
	{
		Vector3 angles = transform.eulerAngles;
		x = angles.y;
		y = angles.x;
	}

	public virtual void LateUpdate()
	{
		if (target)
		{
			x += xSpeed * distance * 0.02f * Time.deltaTime;
			y -= ySpeed * 0.02f;
			y = ClampAngle(y, yMinLimit, yMaxLimit);
			Quaternion rotation = Quaternion.Euler(y, x, 0);
			// From 10 this gives 15; if a linecast hit 3 units out then shortens it to 12, the
			// next frame gives 60, which is clamped back to 15.
			distance = Mathf.Clamp(distance * 5, distanceMin, distanceMax);
			RaycastHit hitInfo;
			if (Physics.Linecast(target.position, transform.position, out hitInfo))
			{
				distance -= hitInfo.distance;
			}

			Vector3 position = rotation * new Vector3(0, 0, -distance) + target.position;
			transform.rotation = rotation;
			transform.position = position;
		}
	}

	/// <summary>
	/// Wraps the angle once into -360 to 360 before clamping: -370 becomes -10, which stays -10
	/// with limits -20 and 80.
	/// </summary>
	public static float ClampAngle(float angle, float min, float max)
	{
		if (!(angle >= -360))
		{
			angle += 360;
		}

		if (!(angle <= 360))
		{
			angle -= 360;
		}

		return Mathf.Clamp(angle, min, max);
	}
}
