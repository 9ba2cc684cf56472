/*
 * Drives a truck and its trailer from player input, counts crashes and ends the run in a win or a
 * loss. FixedUpdate reads the axes and averages the eight wheel colliders' rpm to pick a gear. It
 * then applies motor and brake torque to the rear and trailer colliders, eases the steering angle
 * and spins the visual wheels. OnTriggerEnter counts qualifying hits and turns on more smoke, fire
 * and explosion effects as they add up. On the fifth hit, or at the finish line, it freezes time,
 * enables a result component and disables this one. OnGUI shows the speed, rpm and gear that
 * FixedUpdate stores.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class Truck : MonoBehaviour
{
	/// <summary>
	/// Visual wheel meshes: wheel* belong to the truck and twheel* to the trailer. FixedUpdate
	/// spins each one from a collider's rpm and turns the front pair to match the steering angle.
	/// </summary>
	public Transform wheelFL;

	public Transform wheelFR;

	public Transform wheelML;

	public Transform wheelMR;

	public Transform twheelFL;

	public Transform twheelFR;

	public Transform twheelML;

	public Transform twheelMR;

	/// <summary>
	/// Translated together with this transform whenever a key moves the truck directly, so the two
	/// stay in step.
	/// </summary>
	public Transform trailer;

	/// <summary>
	/// Effect objects whose renderers OnTriggerEnter enables as the hit count rises: smoke at one
	/// and two hits, fire at three and four, and the explosion at five.
	/// </summary>
	public Transform smoke1;

	public Transform smoke2;

	public Transform fire1;

	public Transform fire2;

	public Transform explosion;

	/// <summary>
	/// Only frontWheel1's steerAngle is driven, and frontWheel2 copies it at the end of
	/// FixedUpdate. Neither front collider gets motor or brake torque from this class; the rear and
	/// t* colliders do.
	/// </summary>
	public WheelCollider frontWheel1;

	public WheelCollider frontWheel2;

	public WheelCollider rearWheel1;

	public WheelCollider rearWheel2;

	public WheelCollider tfrontWheel1;

	public WheelCollider tfrontWheel2;

	public WheelCollider trearWheel1;

	public WheelCollider trearWheel2;

	/// <summary>
	/// Played once for each hit that counts.
	/// </summary>
	public AudioClip gotHit;

	/// <summary>
	/// Engine clips chosen by gear, from engineSound5 for fifth gear down to engineSound1 for
	/// first.
	/// </summary>
	public AudioClip engineSound5;

	public AudioClip engineSound4;

	public AudioClip engineSound3;

	public AudioClip engineSound2;

	public AudioClip engineSound1;

	public Texture2D arrow1;

	public Texture2D arrow2;

	/// <summary>
	/// Steering limit in degrees either side of centre. steerSpeed is how many degrees per second
	/// the angle moves toward the input or back to centre. motorMax is overwritten on every physics
	/// step by the current gear's value.
	/// </summary>
	public int steerMax;

	public int motorMax;

	public int brakeMax;

	public int steerSpeed;

	/// <summary>
	/// Minimum number of seconds between two hits that count.
	/// </summary>
	public float rateBetweenCollisions;

	/// <summary>
	/// The input axes are truncated to int, so steer is -1, 0 or 1, and forward_direction and
	/// backward are 0 or 1 after the clamp and sign flip. A partial axis value such as 0.7 becomes
	/// 0.
	/// </summary>
	private int steer;

	private int forward_direction;

	private int backward;

	private int motorx;

	private int brake;

	/// <summary>
	/// Stays null until the truck is first nearly stopped with a vertical input held. Null reads as
	/// false, so driving starts in forward mode.
	/// </summary>
	private object reverse;

	/// <summary>
	/// Speed in whole miles per hour, rounded on each physics step.
	/// </summary>
	private float truck_speed;

	/// <summary>
	/// Boxed average rpm of all eight wheel colliders. It picks the gear and gates several of the
	/// keyboard moves.
	/// </summary>
	private object my_rpm;

	/// <summary>
	/// Number of hits counted, compared by value through the runtime helpers.
	/// </summary>
	private object coll_num;

	/// <summary>
	/// The Time.time before which further hits are ignored.
	/// </summary>
	private float nextCollision;

	/// <summary>
	/// Incremented on each physics step in which both the truck group and the trailer group have a
	/// wheel off the ground.
	/// </summary>
	public object not_touch_count;

	/// <summary>
	/// Gear number from 1 to 5, shown by OnGUI.
	/// </summary>
	public object gear;

	/// <summary>
	/// Average-rpm thresholds above which gears 5, 4, 3 and 2 engage.
	/// </summary>
	private int shift5RPM;

	private int shift4RPM;

	private int shift3RPM;

	private int shift2RPM;

	/// <summary>
	/// motorMax value for each gear; shift1 is the value for first gear.
	/// </summary>
	private int shift5boost;

	private int shift4boost;

	private int shift3boost;

	private int shift2boost;

	private int shift1;

	/// <summary>
	/// Extra torque added while any horizontal input is held.
	/// </summary>
	private int turn_boost;

	/// <summary>
	/// Added to every drive torque; each assignment to it in this class sets it to 0.
	/// </summary>
	private object shift_boost;

	/// <summary>
	/// Checkpoint flags. OnGUI shows the parking-lot prompt only when check3 alone is set, which
	/// happens on entering Checkpoint5.
	/// </summary>
	public bool check1;

	public bool check2;

	public bool check3;

	/// <summary>
	/// Unity's inspector values for the public fields replace these defaults after construction,
	/// while the private gear values keep them.
	/// </summary>
	public Truck()
	{
		steerMax = 30;
		motorMax = 10;
		brakeMax = 50;
		steerSpeed = 15;
		rateBetweenCollisions = 1.5f;
		shift5RPM = 300;
		shift4RPM = 200;
		shift3RPM = 120;
		shift2RPM = 50;
		shift5boost = 25;
		shift4boost = 22;
		shift3boost = 19;
		shift2boost = 16;
		shift1 = 13;
		turn_boost = 3;
	}

	public virtual void Start()
	{
		// centerOfMass is in local space, so this moves it 1.25 units toward local -z.
		base.rigidbody.centerOfMass = base.rigidbody.centerOfMass + new Vector3(0f, 0f, -1.25f);
		coll_num = 0;
		not_touch_count = 0;
		check1 = false;
		check2 = false;
		check3 = false;
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		// A hit counts only above 5 MPH and once rateBetweenCollisions seconds have passed since
		// the last one counted.
		if (other.gameObject.CompareTag("Colliding Object") && !(truck_speed <= 5f) && !(Time.time <= nextCollision))
		{
			// Starting the cooldown here means that, with the default 1.5, a second contact at
			// Time.time + 1.0 is ignored.
			nextCollision = Time.time + rateBetweenCollisions;
			coll_num = RuntimeServices.InvokeBinaryOperator("op_Addition", coll_num, 1);
			base.audio.PlayOneShot(gotHit);
			// Each count enables one more effect, except that the second hit swaps the first smoke
			// for the second.
			if (RuntimeServices.EqualityOperator(coll_num, 1))
			{
				smoke1.renderer.enabled = true;
				print("You hit something 1 time");
			}
			else if (RuntimeServices.EqualityOperator(coll_num, 2))
			{
				smoke1.renderer.enabled = false;
				smoke2.renderer.enabled = true;
				print("You hit something 2 times");
			}
			else if (RuntimeServices.EqualityOperator(coll_num, 3))
			{
				fire1.renderer.enabled = true;
				print("You hit something 3 times");
			}
			else if (RuntimeServices.EqualityOperator(coll_num, 4))
			{
				fire2.renderer.enabled = true;
				print("You hit something 4 times");
			}
			else if (RuntimeServices.EqualityOperator(coll_num, 5))
			{
				explosion.renderer.enabled = true;
				print("You failed the mission");
				// Every HingeJoint in the scene is destroyed, not only this truck's. Then time
				// freezes and control passes to the component named LoseRaceCrash.
				object hingeJoints = UnityEngine.Object.FindObjectsOfType(typeof(HingeJoint));
				HingeJoint hingeJoint;
				IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(hingeJoints);
				while (enumerator.MoveNext())
				{
					hingeJoint = (HingeJoint)RuntimeServices.Coerce(enumerator.Current, typeof(HingeJoint));
					UnityEngine.Object.Destroy(hingeJoint);
					UnityRuntimeServices.Update(enumerator, hingeJoint);
				}
				// A timeScale of 0 halts physics and FixedUpdate, and disabling this component
				// stops its own updates and HUD.
				Time.timeScale = 0f;
				RuntimeServices.SetProperty(GetComponent("LoseRaceCrash"), "enabled", true);
				base.enabled = false;
			}
			else
			{
				print("If you see this message then something is wrong with the code");
			}
		}
		// Checked for every trigger, whatever its tag or the speed, after the hit logic has run.
		if (other.name == "Checkpoint5")
		{
			check1 = false;
			check2 = false;
			check3 = true;
		}
		else if (other.gameObject.CompareTag("Finish Line") && RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThan", coll_num, 5)))
		{
			// Reached only while the hit count is below 5, so a run already lost to crashes cannot
			// also be won.
			print("You WIN this game");
			Time.timeScale = 0f;
			RuntimeServices.SetProperty(GetComponent("WinRace"), "enabled", true);
			base.enabled = false;
		}
	}

	public virtual void FixedUpdate()
	{
		// Velocity in m/s times 2.237 gives mph: 10 m/s gives 22.37, which rounds to 22.
		truck_speed = Mathf.Round(base.rigidbody.velocity.magnitude * 2.237f);
		steer = (int)Mathf.Clamp(Input.GetAxis("Horizontal"), -1f, 1f);
		forward_direction = (int)Mathf.Clamp(Input.GetAxis("Vertical"), 0f, 1f);
		backward = (int)(-1 * Mathf.Clamp(Input.GetAxis("Vertical"), -1f, 0f));
		WheelHit hit = default(WheelHit);
		// Float average of all eight colliders: four at 100 rpm and four at 0 give 50.
		my_rpm = (frontWheel1.rpm + frontWheel2.rpm + rearWheel1.rpm + rearWheel2.rpm + tfrontWheel1.rpm + tfrontWheel2.rpm + trearWheel1.rpm + trearWheel2.rpm) / 8;
		// The || chains stop at the first wheel found off the ground. The inner block runs only
		// when some truck wheel and some trailer wheel are both off the ground; if all four truck
		// wheels touch, shift_boost is cleared instead.
		if (!frontWheel1.GetGroundHit(out hit) || !frontWheel2.GetGroundHit(out hit) || !rearWheel1.GetGroundHit(out hit) || !rearWheel2.GetGroundHit(out hit))
		{
			if (!tfrontWheel1.GetGroundHit(out hit) || !tfrontWheel2.GetGroundHit(out hit) || !trearWheel1.GetGroundHit(out hit) || !trearWheel2.GetGroundHit(out hit))
			{
				shift_boost = 0;
				not_touch_count = RuntimeServices.InvokeBinaryOperator("op_Addition", not_touch_count, 1);
				// While off the ground and below 5 mph, wheels spinning faster than 5 rpm either
				// way slide the truck and trailer half a unit along local x, in the direction of
				// the rpm's sign.
				if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThan", my_rpm, -5)) && !(truck_speed >= 5f))
				{
					trailer.Translate(new Vector3(-0.5f, 0f, 0f));
					base.transform.Translate(new Vector3(-0.5f, 0f, 0f));
				}
				if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThan", my_rpm, 5)) && !(truck_speed >= 5f))
				{
					base.transform.Translate(new Vector3(0.5f, 0f, 0f));
					trailer.Translate(new Vector3(0.5f, 0f, 0f));
				}
			}
		}
		else
		{
			shift_boost = 0;
		}
		// Because truck_speed is rounded, this holds only at 0, that is under 0.5 mph. Reverse
		// mode can change only then; once the truck moves, the vertical axis keeps its current
		// meaning.
		if (!(truck_speed >= 0.05f))
		{
			if (backward > 0)
			{
				reverse = true;
			}
			if (forward_direction > 0)
			{
				reverse = false;
			}
		}
		// In reverse, pulling back gives negative torque and pushing forward brakes; otherwise the
		// two roles swap back.
		if (RuntimeServices.ToBool(reverse))
		{
			motorx = -1 * backward;
			brake = forward_direction;
		}
		else
		{
			motorx = forward_direction;
			brake = backward;
		}
		// The highest threshold is tested first, so an average of 150 rpm passes 120 but not 200
		// and selects gear 3 with motorMax 19.
		if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThan", my_rpm, shift5RPM)))
		{
			motorMax = shift5boost;
			gear = 5;
			// The clip is set and played only when the gear changes it, so it is not restarted every
			// physics step.
			if (base.audio.clip != engineSound5)
			{
				base.audio.clip = engineSound5;
				base.audio.Play();
			}
		}
		else if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThan", my_rpm, shift4RPM)))
		{
			motorMax = shift4boost;
			gear = 4;
			if (base.audio.clip != engineSound4)
			{
				base.audio.clip = engineSound4;
				base.audio.Play();
			}
		}
		else if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThan", my_rpm, shift3RPM)))
		{
			motorMax = shift3boost;
			gear = 3;
			if (base.audio.clip != engineSound3)
			{
				base.audio.clip = engineSound3;
				base.audio.Play();
			}
		}
		else if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThan", my_rpm, shift2RPM)))
		{
			motorMax = shift2boost;
			gear = 2;
			if (base.audio.clip != engineSound2)
			{
				base.audio.clip = engineSound2;
				base.audio.Play();
			}
		}
		else
		{
			motorMax = shift1;
			gear = 1;
			// In first gear the engine clip is started only above 1 MPH.
			if (!(truck_speed <= 1f) && base.audio.clip != engineSound1)
			{
				base.audio.clip = engineSound1;
				base.audio.Play();
			}
		}
		// Drive torque is motorMax*motorx, plus turn_boost while steering, plus shift_boost. Gear
		// 3 forward while turning gives 19*1+3+0 = 22, and reversing straight in first gear gives
		// 13*-1 = -13. With the default brakeMax, brake torque is 50 or 0.
		if (Input.GetAxis("Horizontal") != 0f)
		{
			rearWheel1.motorTorque = RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Addition", motorMax * motorx + turn_boost, shift_boost));
			rearWheel2.motorTorque = RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Addition", motorMax * motorx + turn_boost, shift_boost));
			rearWheel1.brakeTorque = brakeMax * brake;
			rearWheel2.brakeTorque = brakeMax * brake;
			tfrontWheel1.motorTorque = RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Addition", motorMax * motorx + turn_boost, shift_boost));
			tfrontWheel2.motorTorque = RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Addition", motorMax * motorx + turn_boost, shift_boost));
			tfrontWheel1.brakeTorque = brakeMax * brake;
			tfrontWheel2.brakeTorque = brakeMax * brake;
			trearWheel1.motorTorque = RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Addition", motorMax * motorx + turn_boost, shift_boost));
			trearWheel2.motorTorque = RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Addition", motorMax * motorx + turn_boost, shift_boost));
			trearWheel1.brakeTorque = brakeMax * brake;
			trearWheel2.brakeTorque = brakeMax * brake;
		}
		else
		{
			rearWheel1.motorTorque = RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Addition", motorMax * motorx, shift_boost));
			rearWheel2.motorTorque = RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Addition", motorMax * motorx, shift_boost));
			rearWheel1.brakeTorque = brakeMax * brake;
			rearWheel2.brakeTorque = brakeMax * brake;
			tfrontWheel1.motorTorque = RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Addition", motorMax * motorx, shift_boost));
			tfrontWheel2.motorTorque = RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Addition", motorMax * motorx, shift_boost));
			tfrontWheel1.brakeTorque = brakeMax * brake;
			tfrontWheel2.brakeTorque = brakeMax * brake;
			trearWheel1.motorTorque = RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Addition", motorMax * motorx, shift_boost));
			trearWheel2.motorTorque = RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Addition", motorMax * motorx, shift_boost));
			trearWheel1.brakeTorque = brakeMax * brake;
			trearWheel2.brakeTorque = brakeMax * brake;
		}
		// With no steer input the angle eases back to centre and snaps to 0 once it is within one
		// step. Inside FixedUpdate, deltaTime is the fixed step, so at 15 degrees per second and a
		// 0.02 s step the angle moves 0.3 degrees per step.
		if (steer == 0 && frontWheel1.steerAngle != 0f)
		{
			if (Mathf.Abs(frontWheel1.steerAngle) <= steerSpeed * Time.deltaTime)
			{
				frontWheel1.steerAngle = 0f;
			}
			else if (frontWheel1.steerAngle > 0f)
			{
				frontWheel1.steerAngle -= steerSpeed * Time.deltaTime;
			}
			else
			{
				frontWheel1.steerAngle += steerSpeed * Time.deltaTime;
			}
		}
		else
		{
			// This branch also runs when steer is 0 and the angle is already 0, where it adds
			// nothing. Otherwise the angle moves toward the input and is clamped to ±steerMax.
			frontWheel1.steerAngle += steer * steerSpeed * Time.deltaTime;
			if (frontWheel1.steerAngle > steerMax)
			{
				frontWheel1.steerAngle = steerMax;
			}
			if (frontWheel1.steerAngle < -1 * steerMax)
			{
				frontWheel1.steerAngle = -1 * steerMax;
			}
		}
		// Holding w while nearly stopped, with average rpm above 50, nudges the truck and trailer
		// by a small local offset on each step.
		if (!(truck_speed >= 0.1f) && RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThan", my_rpm, 50)) && Input.GetKey("w"))
		{
			base.transform.Translate(new Vector3(0.05f, 0f, 0.03f));
			trailer.Translate(new Vector3(0.05f, 0f, 0.03f));
		}
		// Each Translate below is in local space and is applied to both the trailer and the truck,
		// so the pair shifts together.
		if (Input.GetKey("i"))
		{
			trailer.Translate(new Vector3(1f, 0f, 1f));
			base.transform.Translate(new Vector3(1f, 0f, 1f));
		}
		if (Input.GetKey("j"))
		{
			trailer.Translate(new Vector3(0f, -1f, 1f));
			base.transform.Translate(new Vector3(0f, -1f, 1f));
		}
		if (Input.GetKey("l"))
		{
			trailer.Translate(new Vector3(0f, 1f, 1f));
			base.transform.Translate(new Vector3(0f, 1f, 1f));
		}
		if (Input.GetKey("k"))
		{
			trailer.Translate(new Vector3(-1f, 0f, 1f));
			base.transform.Translate(new Vector3(-1f, 0f, 1f));
		}
		// Holding b replaces the torques set above with motorMax*motorx + 100, so even with no
		// vertical input (motorx 0) the drive wheels get 100.
		if (Input.GetKey("b"))
		{
			rearWheel1.motorTorque = motorMax * motorx + 100;
			rearWheel2.motorTorque = motorMax * motorx + 100;
			tfrontWheel1.motorTorque = motorMax * motorx + 100;
			tfrontWheel2.motorTorque = motorMax * motorx + 100;
			trearWheel1.motorTorque = motorMax * motorx + 100;
			trearWheel2.motorTorque = motorMax * motorx + 100;
			rearWheel1.brakeTorque = brakeMax * brake;
			rearWheel2.brakeTorque = brakeMax * brake;
			tfrontWheel1.brakeTorque = brakeMax * brake;
			tfrontWheel2.brakeTorque = brakeMax * brake;
			trearWheel1.brakeTorque = brakeMax * brake;
			trearWheel2.brakeTorque = brakeMax * brake;
		}
		// Holding s with average rpm below 0.1 slides the pair mostly along local -x.
		if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThan", my_rpm, 0.1f)) && Input.GetKey("s"))
		{
			trailer.Translate(new Vector3(-0.15f, 0f, 0.01f));
			base.transform.Translate(new Vector3(-0.15f, 0f, 0.01f));
		}
		// The f and u keys freeze and release rotation on both rigidbodies.
		if (Input.GetKey("f"))
		{
			base.transform.rigidbody.freezeRotation = true;
			trailer.rigidbody.freezeRotation = true;
		}
		if (Input.GetKey("u"))
		{
			base.transform.rigidbody.freezeRotation = false;
			trailer.rigidbody.freezeRotation = false;
		}
		if (Input.GetKey("h"))
		{
			trailer.Translate(new Vector3(0.15f, 0f, 0f));
			base.transform.Translate(new Vector3(0.15f, 0f, 0f));
		}
		// The m key ends the run through the LoseRaceTime component, in the same way as the crash
		// loss.
		if (Input.GetKey("m"))
		{
			Time.timeScale = 0f;
			RuntimeServices.SetProperty(GetComponent("LoseRaceTime"), "enabled", true);
			base.enabled = false;
		}
		// Copied after every branch above has set frontWheel1, so both front colliders end the
		// step at the same angle.
		frontWheel2.steerAngle = frontWheel1.steerAngle;
		// The visual front wheels take the steering angle as their local y rotation before they
		// are spun.
		Vector3 frontLeftAngles = wheelFL.localEulerAngles;
		frontLeftAngles.y = frontWheel1.steerAngle;
		wheelFL.localEulerAngles = frontLeftAngles;
		Vector3 frontRightAngles = wheelFR.localEulerAngles;
		frontRightAngles.y = frontWheel2.steerAngle;
		wheelFR.localEulerAngles = frontRightAngles;
		// rpm*6 converts revolutions per minute to degrees per second (360/60): 100 rpm turns a
		// mesh 600 degrees per second, or 12 degrees in a 0.02 s step.
		wheelFR.Rotate(0f, frontWheel1.rpm * 6f * Time.deltaTime, 0f);
		wheelFL.Rotate(0f, frontWheel2.rpm * 6f * Time.deltaTime, 0f);
		wheelMR.Rotate(0f, rearWheel1.rpm * 6f * Time.deltaTime, 0f);
		wheelML.Rotate(0f, rearWheel2.rpm * 6f * Time.deltaTime, 0f);
		twheelFR.Rotate(0f, tfrontWheel1.rpm * 6f * Time.deltaTime, 0f);
		twheelFL.Rotate(0f, tfrontWheel2.rpm * 6f * Time.deltaTime, 0f);
		twheelMR.Rotate(0f, trearWheel1.rpm * 6f * Time.deltaTime, 0f);
		twheelML.Rotate(0f, trearWheel2.rpm * 6f * Time.deltaTime, 0f);
	}

	public virtual void OnGUI()
	{
		// Builds text such as "Speed 22MPH, 150RPM, Gear: 3"; the f0 format prints the average rpm
		// with no decimals.
		object hudText = RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.op_Addition(RuntimeServices.op_Addition("Speed ", truck_speed), "MPH, "), RuntimeServices.Invoke(my_rpm, "ToString", new object[1] { "f0" })), "RPM, "), "Gear: "), gear);
		// A 250 by 40 panel set 32 pixels in from the top-right corner; on a screen 1024 pixels
		// wide its left edge is at 742.
		GUILayout.BeginArea(new Rect(Screen.width - 250 - 32, 32f, 250f, 40f), GUI.skin.window);
		UnityRuntimeServices.Invoke(typeof(GUILayout), "Label", new object[1] { hudText }, typeof(MonoBehaviour));
		GUILayout.EndArea();
		// The box is centred horizontally: half the screen width minus half of its 250-pixel
		// width.
		if (!check1 && !check2 && check3)
		{
			GUI.Box(new Rect(Screen.width / 2 - 125, 60f, 250f, 50f), "Go to Powerplant Parking Lot.");
		}
	}
}
