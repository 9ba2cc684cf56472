/*
 * Reduces body roll on one axle: each physics step it compares how far the left and right
 * suspensions are extended, using 1 for an airborne wheel, and pushes each grounded wheel point
 * along its up axis in opposite directions.
 */
using System;
using UnityEngine;

[Serializable]
public class AntiRollBar : MonoBehaviour
{
	public WheelCollider WheelL;
	public WheelCollider WheelR;
	public float AntiRoll = 5000.0f;
	
	public void FixedUpdate()
	{
		WheelHit hit = new WheelHit();
		float travelL = 1.0f;
		float travelR = 1.0f;
		bool groundedL = WheelL.GetGroundHit(out hit);
		if (groundedL)
			travelL = (-WheelL.transform.InverseTransformPoint(hit.point).y - WheelL.radius) / WheelL.suspensionDistance;
		bool groundedR = WheelR.GetGroundHit(out hit);
		if (groundedR)
			travelR = (-WheelR.transform.InverseTransformPoint(hit.point).y - WheelR.radius) / WheelR.suspensionDistance;
		// Example: travelL 0.2 and travelR 0.6 give -2000, which lifts the left wheel point and
		// presses the right one down.
		float antiRollForce = (travelL - travelR) * AntiRoll;
		if (groundedL)
			rigidbody.AddForceAtPosition(WheelL.transform.up * -antiRollForce,
			WheelL.transform.position);
		if (groundedR)
			rigidbody.AddForceAtPosition(WheelR.transform.up * antiRollForce,
			WheelR.transform.position);
	}
}
