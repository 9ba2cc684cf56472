/*
 * Flies the object's CharacterController each physics step from input: the axes move it along the
 * object's facing, and only Jump or z move it vertically.
 */
using System;
using Boo.Lang.Runtime;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;
using Object= UnityEngine.Object;
using System.Runtime.CompilerServices;
[Serializable]
public class FPSFly : MonoBehaviour {
	
	public float speed = 20f;
	public float jumpSpeed = 8f;
	public float gravity = 20f;
	
	private Vector3 moveDirection = Vector3.zero;
	
	public virtual void Start () {
		
	}
	
	
	public virtual void FixedUpdate () {
		moveDirection = new Vector3 (Input.GetAxis ("Horizontal"), 0, Input.GetAxis ("Vertical"));
		moveDirection = transform.TransformDirection (moveDirection);
		if(Input.GetKey("q")) {
			// q adds a flat 100 to the speed: with speed 20, full input moves 120 units per second
			// instead of 20.
			moveDirection *= speed + 100;
		} else {
			moveDirection *= speed;			
		}
		
		if (Input.GetButton ("Jump")) {
			moveDirection.y = jumpSpeed;		
		}

		// This is checked after Jump, so z wins when both are held.
		if (Input.GetKey ("z")) {
			moveDirection.y = -1* jumpSpeed;
		}

		CharacterController controller = (CharacterController)GetComponent(typeof(CharacterController));
		CollisionFlags flags = controller.Move (moveDirection * Time.deltaTime);
	}
	
	
	public virtual void  Main () {
	}
}
