/*
 * Moves this object with WASD and, when it touches an object tagged AI while the Pull component on
 * "Cylinder" reports pulling, spawns a vane, hands the camera to it and retires itself.
 */
using UnityEngine;

public class pushCube : MonoBehaviour {

	public SmoothFollow cam;
	public GameObject vane;
	public Transform spawnPoint;

    public void Start() {
        cam = (SmoothFollow)GameObject.Find( "Main Camera" ).GetComponent(typeof(SmoothFollow) );
    }
	
	public void Update () {
		if (Input.GetKey(KeyCode.W)) {
			// W and S are checked in one chain, so W wins when both are held; each moves 2 units a
			// second along local forward.
			transform.Translate(Vector3.forward*Time.deltaTime*2);
		} else if (Input.GetKey(KeyCode.S)) {
			transform.Translate(Vector3.forward*Time.deltaTime*-2);
		}
		
		if (Input.GetKey(KeyCode.D)) {
			transform.Translate(Vector3.right*Time.deltaTime*2);
		} else if (Input.GetKey(KeyCode.A)) {
			transform.Translate(Vector3.right*Time.deltaTime*-2);
		}
	}

	public void OnTriggerEnter(Collider col) {
		if (col.gameObject.tag == "AI") {
			Pull pullValue = (Pull)GameObject.Find( "Cylinder" ).GetComponent(typeof(Pull) );
			if(pullValue.getPull()==true){
				print("Locked");
				// The vane field is reassigned to the spawned copy, so later uses refer to the
				// instance.
				vane = (GameObject)Instantiate(vane, spawnPoint.position, spawnPoint.rotation);
				vane.transform.Rotate(0,180,0);
				cam.target = vane.transform;
				pullValue.sequence1 = false;
				pullValue.pulling = false;
				// Removes only this component; the cube itself stays in the scene.
				Object.Destroy(this);
			} else {
				print("not pulling");
			}
		}

	}

}
