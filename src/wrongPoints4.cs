/*
 * A wrong-way trigger: when carBody enters it, jagController2.respawn returns the car to the last
 * checkpoint reached.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
[Serializable]
public class wrongPoints4 : MonoBehaviour
{
	public virtual void Start ()
	{
	}
	public virtual void Update ()
	{
	}
	public virtual void OnTriggerEnter (Collider collision)
	{
		if (collision.gameObject.name == "carBody")
		{
			UnityRuntimeServices.Invoke(collision.transform.gameObject.GetComponent("jagController2"), "respawn", new System.Object[0], typeof(MonoBehaviour));
		}
	}
	public virtual void Main ()
	{
	}
}
