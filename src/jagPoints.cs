/*
 * Marks one checkpoint, showing it each LateUpdate while its object name matches the car's
 * currentCheckPoint. When the car enters it as the current checkpoint, it hides, moves spawnPoint
 * to the car for later respawns, and advances the steps through nextStep.
 */
using UnityEngine;

public class jagPoints : MonoBehaviour {
	

	public virtual void Start () {

	}
	
	// Update is called once per frame
	public virtual void LateUpdate () {
		if(name == GameObject.Find("carBody").GetComponent<jagController>().currentCheckPoint){
			renderer.enabled = true;
		}
	}
	public virtual void OnTriggerEnter(Collider collision){
		if(collision.gameObject.name == "carBody"){
			if(name == collision.transform.gameObject.GetComponent<jagController>().currentCheckPoint){
				renderer.enabled = false;
				GameObject.Find("spawnPoint").transform.position = GameObject.Find("jag").transform.position;
				GameObject.Find("spawnPoint").transform.rotation = GameObject.Find("jag").transform.rotation;
				collision.transform.gameObject.GetComponent<jagController>().nextStep();
				renderer.enabled = false;
			}
		}
	}
}
