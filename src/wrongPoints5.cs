/*
 * Off-route trigger: when the car body enters, it calls respawn, which returns the car to
 * spawnPoint and shows a prompt.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class wrongPoints5 : MonoBehaviour
{
	public wrongPoints5()
	{
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void OnTriggerEnter(Collider collision)
	{
		if (collision.gameObject.name == "carBody")
		{
			UnityRuntimeServices.Invoke(collision.transform.gameObject.GetComponent("jagController5"), "respawn", new object[0], typeof(MonoBehaviour));
		}
	}

	public virtual void Main()
	{
	}
}
