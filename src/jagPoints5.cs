/*
 * Checkpoint marker that shows itself while it is the car's current checkpoint. When the car body
 * enters it, the marker saves a respawn point and advances the sequence.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class jagPoints5 : MonoBehaviour
{
	public jagPoints5()
	{
	}

	public virtual void Start()
	{
	}

	public virtual void LateUpdate()
	{
		if (RuntimeServices.EqualityOperator(gameObject.name, UnityRuntimeServices.GetProperty(GameObject.Find("carBody").GetComponent("jagController5"), "currentCheckPoint")))
		{
			gameObject.renderer.enabled = true;
		}
	}

	public virtual void OnTriggerEnter(Collider collision)
	{
		if (collision.gameObject.name == "carBody")
		{
			// Entries into any other checkpoint are ignored, so checkpoints count only in order.
			// Moving spawnPoint to the car makes respawn return here.
			if (RuntimeServices.EqualityOperator(gameObject.name, UnityRuntimeServices.GetProperty(collision.transform.gameObject.GetComponent("jagController5"), "currentCheckPoint")))
			{
				gameObject.renderer.enabled = false;
				GameObject.Find("spawnPoint").transform.position = GameObject.Find("car").transform.position;
				GameObject.Find("spawnPoint").transform.rotation = GameObject.Find("car").transform.rotation;
				UnityRuntimeServices.Invoke(collision.transform.gameObject.GetComponent("jagController5"), "nextStep", new object[0], typeof(MonoBehaviour));
				gameObject.renderer.enabled = false;
			}
		}
	}

	public virtual void Main()
	{
	}
}
