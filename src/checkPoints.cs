/*
 * Shows this checkpoint while its name matches carBody's vanController.currentCheckPoint, except
 * c13 and c15. When carBody touches it, it hides the checkpoint, copies the van's pose to
 * spawnPoint and advances that controller.
 */
using UnityEngine;

[System.Serializable]
public class checkPoints : MonoBehaviour {
	public void Start () {
	}

	public void LateUpdate () {
		if(gameObject.name == GameObject.Find("carBody").GetComponent<vanController>().currentCheckPoint && GameObject.Find("carBody").GetComponent<vanController>().currentCheckPoint != "c13" && GameObject.Find("carBody").GetComponent<vanController>().currentCheckPoint != "c15"){
			gameObject.renderer.enabled = true;
		}
	}
	
	public void OnTriggerEnter (Collider collision) {
		if(collision.gameObject.name == "carBody" && gameObject.name == collision.transform.gameObject.GetComponent<vanController>().currentCheckPoint){
			gameObject.renderer.enabled = false;
			
			// Done before nextStep, so spawnPoint holds the pose at the checkpoint just reached.
			GameObject.Find("spawnPoint").transform.position = GameObject.Find("van").transform.position;
			GameObject.Find("spawnPoint").transform.rotation = GameObject.Find("van").transform.rotation;
			
			
			collision.transform.gameObject.GetComponent<vanController>().nextStep();
			gameObject.renderer.enabled = false;
		}
	}
}
