/*
 * Drifts the object side to side on a sine wave while W/S move it forward and back, and resets it
 * to its starting pose on R or on touching a recycleble object. Touching an AI-tagged object hands
 * the camera to CameraSpawn, flags the Pull component and destroys the vane.
 */
using UnityEngine;

public class windVane : MonoBehaviour {
	public float sway;
	public Vector3 startPos;
	public Quaternion startRot;
	public SmoothFollow cam;

	public void Start() {
		startPos = transform.position;
		startRot = transform.rotation;
		cam = (SmoothFollow)GameObject.Find( "Main Camera" ).GetComponent(typeof(SmoothFollow) );
		cam.distance = 10;
	}
	
	public void Update () {
		// Sway is a per-frame distance: a sine peak of 2 units a second times deltaTime, about
		// 0.033 units at 60 fps.
		sway = Mathf.Sin(Time.time) * 2 * Time.deltaTime;

		if (Input.GetKey(KeyCode.W)) transform.Translate(Vector3.forward * Time.deltaTime);
		else if (Input.GetKey(KeyCode.S)) transform.Translate(Vector3.forward * -1 * Time.deltaTime); // backwards

		// V flips and halves the sway, so 0.03 becomes -0.015.
		if (Input.GetKey(KeyCode.V)) sway = -1 * sway / 2;

		transform.Translate(Vector3.right * sway);
		
		if (Input.GetKey(KeyCode.R)) {
			transform.position = startPos;
			transform.rotation = startRot;
		}
	}
	
	public void OnTriggerEnter(Collider col) {
		Pull pullValue = (Pull)GameObject.Find( "Cylinder" ).GetComponent(typeof(Pull) );
		if (col.gameObject.tag == "Respawn") {
			// Destroys the other object's Collider component, not its game object.
			Destroy(col); 
		} else if (col.gameObject.tag == "AI") {
			cam.distance = 10;
			cam.target = GameObject.Find("CameraSpawn").transform;
			pullValue.sequence2 = true;
			pullValue.pulling = false;
			Destroy(gameObject);
			Destroy(this);
		} else if (col.gameObject.tag == "recycleble") {
			print("fail");
			transform.position = startPos;
			transform.rotation = startRot;
		}
	}
}
