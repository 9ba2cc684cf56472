/*
 * Drives a four-wheel car from the W, S, A and D keys, read every physics step in FixedUpdate.
 * Held W adds rear-wheel torque up to maxSpeed. S brakes all four wheels while moving, and once
 * the car is nearly stopped it drives the rear wheels backwards. A or D ramp the front steer angle
 * within plus or minus steerMax, and OnGUI draws Dialogue while it is showing.
 */
using System;
using sys = System;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class carController : MonoBehaviour {
	public bool isActive;
	Vector3 finalVector;
	public WheelCollider frontWheelL;
	public WheelCollider frontWheelR;
	public WheelCollider rearWheelL;
	public WheelCollider rearWheelR;
	bool turning;
	int steerMax = 30;
	int motorMax = 25;
	int brakeMax = 50;
	int steerSpeed = 20;
	int speedMax = 30;
	int steer;
	int motor;
	int brake;
	int shiftVal;
	public int gear = 1;
	int steerTemp;
	public int motorTemp;
	public int brakeTemp;
	bool reverse;
	public float speed;
	public float wheelRPM;
	public float DisplayRPM;
	int crashes;
	float crashTime;
	float buffTime = 3;
	bool noCrash;
	float deltaSpeed;
	bool needRespawn;
	public int maxSpeed = 300;
	public carController() {
		deltaSpeed = speed;
	}
	public virtual void Start() {
	}
	public virtual void FixedUpdate() {
		if (UnityEngine.Input.GetKey(UnityEngine.KeyCode.W)) {
			motor = 1;
		} else if (!UnityEngine.Input.GetKey(UnityEngine.KeyCode.W)) {
			motor = 0;
		}
		if (!UnityEngine.Input.GetKey(UnityEngine.KeyCode.S)) {
			brake = 0;
		} else if (UnityEngine.Input.GetKey(UnityEngine.KeyCode.S)) {
			brake = 1;
		}
		if (UnityEngine.Input.GetKey(UnityEngine.KeyCode.D)) {
			steer = 1;
		} else if (UnityEngine.Input.GetKey(UnityEngine.KeyCode.A)) {
			steer = -1;
		} else if (!UnityEngine.Input.GetKey(UnityEngine.KeyCode.D) && !UnityEngine.Input.GetKey(UnityEngine.KeyCode.A)) {
			steer = 0;
		}
		// Torque builds by motorMax each step while W is held, e.g. 25, 50, 75, and is clamped to
		// maxSpeed before being applied below.
		motorTemp = motorTemp + motor * motorMax;
		Dialogue.Prompt(10, 10, 300, 100, RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Max Speed: ", motorMax), "\n Steer Temp: "), steerTemp), "\n turn rate: "), 10 * steer / wheelRPM / speed));
		if (motor == 0 && brake == 0) {
			motorTemp = 0;
		}
		// deltaSpeed first holds last step's speed and then becomes the change, e.g. 20 then 22
		// gives 2.
		deltaSpeed = speed;
		// Rigidbody speed in metres per second times 2.237 gives miles per hour, e.g. 10 m/s reads
		// as 22.37.
		speed = Mathf.Sqrt(rigidbody.velocity.sqrMagnitude) * 2.237f;
		wheelRPM = (frontWheelL.rpm + frontWheelR.rpm) / 2;
		deltaSpeed = speed - deltaSpeed;
		if (motorTemp >= maxSpeed) {
			motorTemp = maxSpeed;
		}
		rearWheelR.motorTorque = motorTemp;
		rearWheelL.motorTorque = motorTemp;
		// reverse is cleared while W is held and set once speed drops below 1; at 1 or more with
		// no W it keeps its last value, so S switches from braking to reversing only when nearly
		// stopped.
		if (motor != 0) {
			reverse = false;
		} else if (!(speed >= 1)) {
			reverse = true;
		}
		if (brake != 0 && !reverse) {
			rearWheelL.brakeTorque = brakeMax * brake;
			rearWheelR.brakeTorque = brakeMax * brake;
			frontWheelL.brakeTorque = brakeMax * brake;
			frontWheelR.brakeTorque = brakeMax * brake;
			print("braking");
		} else if (brake != 0 && reverse) {
			rearWheelL.motorTorque = -1 * motorMax;
			rearWheelR.motorTorque = -1 * motorMax;
			rearWheelL.brakeTorque = 0;
			rearWheelR.brakeTorque = 0;
			frontWheelL.brakeTorque = 0;
			frontWheelR.brakeTorque = 0;
			print("reversing");
			print(motorTemp);
		} else {
			reverse = false;
			rearWheelL.brakeTorque = 0;
			rearWheelR.brakeTorque = 0;
			frontWheelL.brakeTorque = 0;
			frontWheelR.brakeTorque = 0;
		}
		if (steer == 0) {
			// With no steer key the angle loses half of itself each step by integer division, e.g.
			// 20, 10, 5, 3, 2 and then 0, since 1 is below 2.
			if (steerTemp < 0) {
				steerTemp = steerTemp + Mathf.Abs(steerTemp / 2);
			} else {
				steerTemp = steerTemp - steerTemp / 2;
			}
			if (Mathf.Abs(steerTemp) < 2) {
				steerTemp = 0;
			}
		} else {
			// A held key adds 10 per step, so the lock of 30 is reached in three steps before the
			// clamp below holds it.
			steerTemp = steerTemp + 10 * steer;
		}
		if (steerTemp < 0 && steerTemp <= 0 - steerMax) {
			steerTemp = 0 - steerMax;
		} else if (steerTemp > 0 && steerTemp >= steerMax) {
			steerTemp = steerMax;
		}
		frontWheelL.steerAngle = steerTemp;
		frontWheelR.steerAngle = steerTemp;
	}
	public virtual void OnGUI() {
		if (Dialogue.showing != 0) {
			Dialogue.OnGUI();
		}
	}
}
