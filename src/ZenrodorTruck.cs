/*
 * Drives a four-wheel truck each physics step: keys become steer, throttle and brake flags,
 * throttle becomes torque through a gear chosen from average wheel RPM, and the steering angle
 * eases toward the input one degree per step. The same step counts crashes from sudden speed
 * changes or tipping and locks the controls. LateUpdate unlocks them after a three-second buffer
 * and switches four particle emitters by crash count. Start calls restartRace to place the truck
 * and reset that state.
 */
using System;
using UnityEngine;

[Serializable]
public class ZenrodorTruck : MonoBehaviour
{
	public AudioClip bgMusic;
	
	//instantiate variables
	public Transform wheelFL;
	public Transform wheelFR;
	public Transform wheelBL;
	public Transform wheelBR;
	
	public ParticleEmitter state1;
	public ParticleEmitter state2;
	public ParticleEmitter state3;
	public ParticleEmitter state4;
	
	public WheelCollider frontWheelL;
	public WheelCollider frontWheelR;
	public WheelCollider rearWheelL;
	public WheelCollider rearWheelR;
	
	/// <summary>
	/// Steering cap in degrees for steerTemp; FixedUpdate lowers it with speed and resets it to 30
	/// at the end of every step, so a lowered value lasts one step.
	/// </summary>
	private int steerMax = 30;
	private int motorMax = 25;
	private int brakeMax = 25;
	
	private int steerSpeed = 1;
	
	private int speedMax = 30;
	
	public Transform respawn;
	
	public CamFader TruckCam;
	
	/// <summary>
	/// Input flags: steer is -1, 0 or 1, motor is 0 or 1, and brake is 0 or 1.
	/// </summary>
	private int steer;
	private int motor;
	private int brake;
	
	private int shiftVal = 0;
	
	public int gear = 1;
	
	private int steerTemp;
	private int motorTemp;
	private int brakeTemp;
	
	
	private bool reverse;
	private bool @lock;
	
	public float speed;
	public float wheelRPM;
	
	public float DisplayRPM;
	
	private int crashes = 0;
	private float crashTime;
	private float buffTime = 3.0f;
	private bool noCrash;
	private float deltaSpeed;
	
	
	private bool needRespawn;


	public void Start()
	{
		restartRace(respawn);
		
		// restartRace disabled and cleared the emitters, so they are re-enabled here with emission
		// off until a crash turns one on.
		state1.enabled = true;
		state2.enabled = true;
		state3.enabled = true;
		state4.enabled = true;
		
		state1.emit = false;
		state2.emit = false;
		state3.emit = false;
		state4.emit = false;
	}
	
	public void FixedUpdate () {

		//Check for input
		if(@lock == true)
		{
			steer = 0;
			motor = 0;
			brake = 1;
			reverse = false;
		}
		else
		{
			//acceleration, steering, and braking
			if(Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.LeftArrow)){
				steer = -1;
			}
			else if(Input.GetKey(KeyCode.D) || Input.GetKey(KeyCode.RightArrow)){
				steer = 1;
			}
			else{
				steer = 0;
			}
			if(Input.GetKey(KeyCode.W) || Input.GetKey(KeyCode.UpArrow)){
				motor = 1;
			}else if(Input.GetKey(KeyCode.S) || Input.GetKey(KeyCode.DownArrow)){
				motor = 0;
			}else{
				motor = 0;
			}
			// Only downward Vertical input survives the clamp, and the int cast truncates, so
			// brake is 1 only at full input: -0.6 gives 0.6, then 0.
			brake = (int)(-1 * Mathf.Clamp(Input.GetAxis("Vertical"), -1.0f, 0.0f)); 
		}

		
		//set power curve based on the gear the vehicle is in
		motorTemp = (int)(motor * (motorMax * 0.75f));
		// Uses the gear from the previous step, because gear is recomputed from RPM below. With
		// motorMax 25, throttle gives 18 before the bonus: gear 1 makes 20, gear 2 makes 24, gear
		// 3 makes 27 and gear 4 makes 30; with no throttle, gear 1 still gives 2.
		switch (gear)
		{
			case 1:
				motorTemp = (int)(motorTemp + (motorMax * 0.1f));
			break;
			
			case 2:
				motorTemp = (int)(motorTemp + (motorMax * 0.25f));
			break;
			
			case 3:
				motorTemp = (int)(motorTemp + (1.5f * (motorMax * 0.25f)));
			break;
			
			case 4:
				motorTemp = (int)(motorTemp + (2 * (motorMax * 0.25f)));
			break;
			
			default:
			break;
		}
		
		// Adds 10 torque when crawling below speed 10 with last step's steering angle past 20
		// degrees.
		if(speed < 10 && Mathf.Abs(steerTemp) > 20 && motor != 0)
			motorTemp += 10;
		
		//Check speed
		deltaSpeed = speed;
		// deltaSpeed first holds the previous step's speed, so the difference below compares
		// consecutive physics steps; speed is the velocity magnitude times 2.237.
		speed = Mathf.Sqrt(rigidbody.velocity.sqrMagnitude) * 2.237f;
		wheelRPM = (frontWheelL.rpm + frontWheelR.rpm + rearWheelL.rpm + rearWheelR.rpm)/4;
		
		if(wheelRPM > 750){
			gear = 4;
			shiftVal = 750;
		}else if(wheelRPM > 500){
			gear = 3;
			shiftVal = 500;
		}else if(wheelRPM > 250){
			gear = 2;
			shiftVal = 250;
		}else{
			gear = 1;
			shiftVal = 0;
		}
		
		//Check if collided
		deltaSpeed = speed - deltaSpeed;
		// A speed change of more than 8 between steps counts as a crash, adds one to crashes and
		// locks the controls for the buffer.
		if(Mathf.Abs(deltaSpeed) > 8 && noCrash == false)
		{
			print("CRASH! (deltaSpeed)");
			noCrash = true;
			crashTime = Time.time;
			lockControl(true);
			crashes++;
		}
		else if(transform.up.y < 0.6f)
		{
			// Tipped more than about 53 degrees from upright, on its side or roof, sets crashes to 4,
			// which loads LoseRace once the buffer expires.
			if(noCrash == false)
			{
				print("CRASH! (turtled)");
				noCrash = true;
				crashTime = Time.time;
				lockControl(true);
				crashes = 4;
			}
		}
		
		//Check for controls and do something
		frontWheelR.motorTorque = motorTemp;
        frontWheelL.motorTorque = motorTemp;
		rearWheelL.motorTorque = motorTemp;
		rearWheelR.motorTorque = motorTemp;
		// Reverse is armed only when there is no throttle, speed is below 1 and the controls are not
		// locked. After that, full brake input drives backwards at -25 torque, or -35 when turning
		// sharply at low speed.
		if(motor != 0)
			reverse = false;
		else if(speed < 1 && @lock == false)
			reverse = true;
		
		if(brake != 0 && reverse == false)
		{	
			rearWheelL.brakeTorque = brakeMax * brake;
			rearWheelR.brakeTorque = brakeMax * brake;
			
			frontWheelL.brakeTorque = brakeMax * brake;
			frontWheelR.brakeTorque = brakeMax * brake;
		}
		else if(brake != 0 && reverse == true)
		{
			rearWheelL.brakeTorque = 0;
			rearWheelR.brakeTorque = 0;
			
			frontWheelL.brakeTorque = 0;
			frontWheelR.brakeTorque = 0;
			
			if(speed < 10 && Mathf.Abs(steerTemp) > 20)
			{
				frontWheelL.motorTorque = -1 * motorMax - 10;
				frontWheelR.motorTorque = -1 * motorMax - 10;
				rearWheelL.motorTorque = -1 * motorMax - 10;
				rearWheelR.motorTorque = -1 * motorMax - 10;
			}
			else
			{
				frontWheelL.motorTorque = -1 * motorMax;
				frontWheelR.motorTorque = -1 * motorMax;
				rearWheelL.motorTorque = -1 * motorMax;
				rearWheelR.motorTorque = -1 * motorMax;
			}
		}
		else
		{
			reverse = false;
			rearWheelL.brakeTorque = 0;
			rearWheelR.brakeTorque = 0;
			
			frontWheelL.brakeTorque = 0;
			frontWheelR.brakeTorque = 0;
		}
		
		
		int cache = steerTemp;
		
		//Steer power curve
		if(steer == 0)
		{
			// With no input, adding or subtracting 0.5 and then truncating moves the angle one
			// degree toward zero: 5 gives 4, -5 gives -4, and 0 stays 0.
			if(steerTemp <0)
				steerTemp = (int)(steerTemp + 0.5f);
			else
				steerTemp = (int)(steerTemp - 0.5f);
		}
		else
			steerTemp = steerTemp + steer * steerSpeed;
		
		// Example: speed 20 lowers the cap to 30 - 15 = 15; speed 40 or more clamps it to 1.
		if(speed > 5)
			steerMax = (int)Mathf.Clamp(steerMax - speed * 0.75f, 1, 30);
		// Past the cap, the angle snaps to the cap in the input's direction, or to 0 when there is
		// no input.
		if(steerMax < Mathf.Abs(steerTemp))
			steerTemp = steerMax * steer;
		
		frontWheelL.steerAngle = steerTemp;
		frontWheelR.steerAngle = steerTemp;
		
		//Calculate animation offsets
		
		cache = steerTemp - cache;
		cache = Mathf.Clamp(cache, -1 * steerSpeed, steerSpeed);
		
		//Animations----------------------------------------------------
		//Steering
		wheelFR.Rotate(0, cache, 0, Space.World);
		wheelFL.Rotate(0, cache, 0, Space.World);
		
		//Wheel spin
        wheelFL.Rotate( 0, frontWheelL.rpm * Time.deltaTime * 6, 0 );
        // RPM times 6 gives degrees per second, so each wheel mesh spins by its collider's
        // rotation over this step.
        wheelFR.Rotate( 0, frontWheelR.rpm * Time.deltaTime * 6, 0 );
        
        wheelBL.Rotate( 0, rearWheelL.rpm * Time.deltaTime * 6, 0 );
        wheelBR.Rotate( 0, rearWheelR.rpm * Time.deltaTime * 6, 0 );
        
        
        //Update variables
        steerMax = 30;
        
        // Shows RPM above the current gear's threshold: an average of 600 is gear 3, so it shows
        // 600 - 500 = 100.
        DisplayRPM = wheelRPM - shiftVal;
	}
	
	public void LateUpdate()
	{
		if(noCrash == true)
		{
			// After buffTime seconds the controls unlock and the crash count picks the emitters; a
			// count of 3 runs both the third and fourth emitters, and 4 loads the LoseRace level.
			if((Time.time - crashTime) > buffTime)
			{
				
				lockControl(false); 
				noCrash = false;
				switch (crashes)
				{
					case 1:
                        state1.emit = true;
                        state2.emit = false;
						state3.emit = false;
						state4.emit = false;
					break;
					
					case 2:
                        state1.emit = false;
                        state2.emit = true;
						state3.emit = false;
						state4.emit = false;
					break;
					
					case 3:
                        state1.emit = false;
                        state2.emit = false;
						state3.emit = true;
						state4.emit = true;
					break;
					
					case 4:
						Application.LoadLevel("LoseRace");
					break;
				
					default:
						print("State error: Not enough crash states, add more");
					break;	
				}
				
				
			}
		}
		else if(frontWheelL.isGrounded == false && frontWheelR.isGrounded == false && rearWheelL.isGrounded == false && rearWheelR.isGrounded == false && motor != 0)
		{
			// Throttle while all four wheels are off the ground sets the count to 4; LateUpdate
			// reads the count only when a crash buffer expires.
			crashes = 4;
			print("stuck");
		}
	}
	
	public void stopVehicle()
	{
		noCrash = false;
		rigidbody.velocity = new Vector3(0, 0, 0);
		rigidbody.angularVelocity = new Vector3(0, 0, 0);
		
		steerTemp = 0;
		motorTemp = 0;
		brakeTemp = 99999;
		
		gear = 1;
		shiftVal = 0;
		
		noCrash = false;
		
	}
	
	public void lockControl(bool val)
	{
		@lock = val;
	}
	
	public void respawnVehicle()
	{
		transform.position = respawn.position;
		transform.rotation = respawn.rotation;
		stopVehicle();
		@lock = false;
	}
	
	public void restartRace(Transform sp)
	{
		// Copies sp into respawn so that later respawnVehicle calls return here, then resets the
		// crash count, unlocks the controls, and disables and clears all four emitters.
		respawn.position = sp.position;
		respawn.rotation = sp.rotation;
		transform.position = sp.position;
		transform.rotation = sp.rotation;
		
		crashes = 0;
		noCrash = false;
		@lock = false;
			
		state1.enabled = false;
		state2.enabled = false;
		state3.enabled = false;
		state4.enabled = false;
		
		state1.ClearParticles();
		state2.ClearParticles();
		state3.ClearParticles();
		state4.ClearParticles();
	}
	
	public int crashCount()
	{
		return crashes;
	}
	
	public void endGame()
	{
		crashes = 0;
        noCrash = false;
		@lock = true;
		
		stopVehicle();
	}

}
