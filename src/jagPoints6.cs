/*
 * Shows this object while its name matches the controller's current checkpoint; when carBody
 * enters it as the current one, it hides it, saves the car's pose into spawnPoint and calls
 * nextStep to advance the event chain.
 */
using UnityEngine;

[System.Serializable]
public class jagPoints6 : MonoBehaviour {
	public void Start () {
		
	}
		
	public void LateUpdate() {
		if(gameObject.name == GameObject.Find("carBody").GetComponent<jagController6>().currentCheckPoint) {
			gameObject.renderer.enabled = true;
		}
	}
	
	public void OnTriggerEnter(Collider collision) {
		if(collision.gameObject.name == "carBody" && gameObject.name == collision.transform.gameObject.GetComponent<jagController6>().currentCheckPoint) {
			gameObject.renderer.enabled = false;
			GameObject.Find("spawnPoint").transform.position = GameObject.Find("car").transform.position;
			GameObject.Find("spawnPoint").transform.rotation = GameObject.Find("car").transform.rotation;
			collision.transform.gameObject.GetComponent<jagController6>().nextStep();
			gameObject.renderer.enabled = false;
		}
	}
}
