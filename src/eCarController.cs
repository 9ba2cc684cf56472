/*
 * Drives the car and hands control back to the walker. Update watches for left click or "e" to
 * call gController.swapPlayer, and times how long the rear-left wheel stays off the ground so the
 * car can be righted. FixedUpdate steers by turning the parent's yaw, pushes the parent's
 * rigidbody forward or back, brakes when there is no vertical input, and then clamps speed. Every
 * force and rotation targets transform.parent, so this component needs a parent object that has a
 * rigidbody.
 */
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;
[System.Serializable]
public class eCarController : MonoBehaviour {
	/// <summary>
	/// Force per physics step is scaled by Time.deltaTime; with a 0.02 s step the push is 150000 *
	/// 0.02 = 3000 each step.
	/// </summary>
	private int accel = 150000;
	/// <summary>
	/// Compared against sqrMagnitude, so this is a squared speed: 400 means 20 units per second,
	/// which matches maxspeed.
	/// </summary>
	private int truemaxspeed = 400;
	private int maxspeed = 20;
	/// <summary>
	/// Zero means no airborne timer is running; otherwise it holds the time at which the car gets
	/// righted.
	/// </summary>
	private float startTimer;
	private GameObject wBL;
	private WheelCollider wheel;

	public void Start () {
		wheel = GameObject.Find("wheelBL").collider as WheelCollider;
	}
	
	public void Update () {
		((Behaviour)GetComponent("speedometer")).enabled = true;
		// This is the same input that pController uses to enter the car; swapPlayer disables this
		// component, so its Update stops.
		if(Input.GetKeyUp("e") || Input.GetMouseButtonUp(0)){
			((Behaviour)GetComponent("speedometer")).enabled = false;
			((Behaviour)GameObject.Find("minimapCam").GetComponent("miniFollow")).enabled = false;
			GameObject.Find("GameCon").GetComponent<gController>().swapPlayer();
		}
		if(!wheel.isGrounded && startTimer==0)
			startTimer = Time.time+5;
		
		if(startTimer!=0){
			// Once timing has started, each grounded frame pushes the deadline 5 s ahead, so the
			// flip needs 5 s without ground contact. Airborne at t=10 gives a deadline of 15;
			// touching down at t=12 moves it to 17.
			if(wheel.isGrounded)
				startTimer = Time.time+5;
			if(Time.time > startTimer){
				flipOver();
				startTimer = 0;
			}
		}
	}
	
	public void OnGUI () {
	}
	
	/// <summary>
	/// Stops the car and zeroes pitch (x) and roll (z) while keeping yaw, so it lands upright
	/// facing the same way.
	/// </summary>
	public void flipOver() {
		transform.parent.gameObject.rigidbody.velocity = Vector3.zero;
		int empty = 0;
		Vector3 temp = transform.parent.gameObject.transform.eulerAngles;
		temp.x = empty;
		transform.parent.gameObject.transform.eulerAngles = temp;
		Vector3 temp1 = transform.parent.gameObject.transform.eulerAngles;
		temp1.z = empty;
		transform.parent.gameObject.transform.eulerAngles = temp1;
	}
	
	public void FixedUpdate () {
		bool isStopped = false;
		int a;
		int b;
		// Steering turns one degree per physics step, and only above speed 1 (sqrMagnitude > 1),
		// so a stopped car cannot spin in place.
		if(Input.GetKey("a") || Input.GetKey("left")){
			if(transform.parent.gameObject.rigidbody.velocity.sqrMagnitude>1){
				float tempa = transform.parent.gameObject.transform.eulerAngles.y-1;
				Vector3 temp = transform.parent.gameObject.transform.eulerAngles;
				temp.y = tempa;
				transform.parent.gameObject.transform.eulerAngles = temp;
			}
		}
		else if(Input.GetKey("d") || Input.GetKey("right")){
			if(transform.parent.gameObject.rigidbody.velocity.sqrMagnitude>1){
				float tempb = transform.parent.gameObject.transform.eulerAngles.y+1;
				Vector3 temp1 = transform.parent.gameObject.transform.eulerAngles;
				temp1.y = tempb;
				transform.parent.gameObject.transform.eulerAngles = temp1;
			}
		}
		
		a = accel;
		
		//Forward Acceleration
		if(Input.GetAxis("Vertical")>0)
			transform.parent.gameObject.rigidbody.AddForce( transform.forward*Time.deltaTime*a);
		//Reverse Acceleration
		else if(Input.GetAxis("Vertical")<0)
			transform.parent.gameObject.rigidbody.AddForce(-transform.forward*Time.deltaTime*a);
		// Idle Spindown && Breaking
		else{
			// Coasting speed below which the car is stopped outright.
			b = 2;
			//If we are going forward, apply negative force
			if(Vector3.Dot(transform.parent.gameObject.transform.forward,transform.parent.gameObject.rigidbody.velocity)>0)
				transform.parent.gameObject.rigidbody.AddForce(-transform.forward*Time.deltaTime*a);
			//If we are going backwards, apply positive force
			else if(Vector3.Dot(transform.parent.gameObject.transform.forward,transform.parent.gameObject.rigidbody.velocity)<0)
				transform.parent.gameObject.rigidbody.AddForce(transform.forward*Time.deltaTime*a);
			
			// Under 2 units per second, velocity is set to zero; otherwise the braking force,
			// which changes sign with the direction of travel, would keep rocking the car around
			// zero.
			if(Mathf.Abs(transform.parent.gameObject.rigidbody.velocity.magnitude)<b)
				transform.parent.gameObject.rigidbody.velocity = Vector3.zero;
		}
		
		Vector3 tempnew;
		tempnew = transform.parent.gameObject.rigidbody.velocity;
		//Limitng Max Speed
		if(tempnew.sqrMagnitude>=truemaxspeed)
			transform.parent.gameObject.rigidbody.velocity = tempnew.normalized*maxspeed;
		
	}
}
