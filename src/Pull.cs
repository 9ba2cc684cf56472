/*
 * Drives a hinge joint's motor as a two-phase lever. In the first phase, holding Q releases the
 * limits and starts the motor. Once the x angle drops under 60 the motor stops and fall turns
 * true, and getPull reports fall until the angle passes 89. The second phase runs the motor at -20
 * until the angle is under 2, then pins both limits to 270 and sets fin.
 */
using UnityEngine;

[System.Serializable]
public class Pull : MonoBehaviour {
	public bool pulling;
	public bool fall;
	
	public bool sequence1;
	public bool sequence2;
	
	public Collider topCollider;
	
	public bool fin;
	
	
	private Ray ray;
	private RaycastHit hit;
	
	public void Start () {
		pulling = false;
		fall = false;
		
		sequence1 = true;
		sequence2 = false;
		
		fin = false;
	}
	
	public void Update () {
		if (sequence1) {
			if (Input.GetKey(KeyCode.Q) && pulling==false){
				fall = false;
				pulling = true;
				print("pulling");
				// Euler angles come back in the 0 to 360 range, so values above 180 select +20 and
				// the rest select -20.
				if (transform.rotation.eulerAngles.x > 180){
					JointMotor motor = hingeJoint.motor;
					motor.targetVelocity = 20;
					hingeJoint.motor = motor;
				}else {
					JointMotor motor = hingeJoint.motor;
					motor.targetVelocity = -20;
					hingeJoint.motor = motor;
				}
				hingeJoint.useLimits = false;
				hingeJoint.useMotor = true;
				
				
			}else if (transform.rotation.eulerAngles.x < 60 && pulling==true){
			
				hingeJoint.useMotor = false;
				pulling = false;
				fall = true;
				
			}else if (transform.rotation.eulerAngles.x > 89 && fall == true){
				fall = false;
			}
			
		}else if (sequence2){
			if (pulling==false){
			
			pulling = true;
			hingeJoint.useMotor = true;
			
			JointMotor motor = hingeJoint.motor;
			motor.targetVelocity = -20;
			hingeJoint.motor = motor;
			
			}else if (pulling==true){
			
				if (transform.rotation.eulerAngles.x < 2){
					hingeJoint.useLimits = true;
					JointLimits maxLimits = hingeJoint.limits;
					maxLimits.max = 270;
					hingeJoint.limits = maxLimits;
					JointLimits minLimits = hingeJoint.limits;
					minLimits.min = 270;
					hingeJoint.limits = minLimits;
					fin = true;
				}
			} 
		}
	}
	public bool getPull(){
		return fall;
	}
}
