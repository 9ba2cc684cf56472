/*
 * Runs on each checkpoint marker, whose object name is compared with
 * jagController2.currentCheckPoint. A marker is shown only while it is the current target, except
 * for the name "c15". When carBody enters the current marker, the marker hides, records the car's
 * pose as the respawn point and calls nextStep to advance the shared step list.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;
[Serializable]
public class jagPoints2 : MonoBehaviour
{
	public virtual void Start ()
	{
	}
	public virtual void LateUpdate ()
	{
		// Only shows the marker and never hides it; hiding happens in OnTriggerEnter and in
		// nextStep.
		if (RuntimeServices.EqualityOperator(gameObject.name, UnityRuntimeServices.GetProperty(GameObject.Find("carBody").GetComponent("jagController2"), "currentCheckPoint")) && !(RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(GameObject.Find("carBody").GetComponent("jagController2"), "currentCheckPoint"), "c15")))
		{
			gameObject.renderer.enabled = true;
		}
	}
	public virtual void OnTriggerEnter (Collider collision)
	{
		// Markers other than the current target ignore the car.
		if (collision.gameObject.name == "carBody" && RuntimeServices.EqualityOperator(gameObject.name, UnityRuntimeServices.GetProperty(collision.transform.gameObject.GetComponent("jagController2"), "currentCheckPoint")))
		{
			gameObject.renderer.enabled = false;
			GameObject.Find("spawnPoint").transform.position = GameObject.Find("jag").transform.position;
			GameObject.Find("spawnPoint").transform.rotation = GameObject.Find("jag").transform.rotation;
			UnityRuntimeServices.Invoke(collision.transform.gameObject.GetComponent("jagController2"), "nextStep", new System.Object[0], typeof(MonoBehaviour));
			gameObject.renderer.enabled = false;
		}
	}
	public virtual void Main ()
	{
	}
}
