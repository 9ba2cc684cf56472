/*
 * Each physics step, casts a ray from the screen centre. While E is held and the ray hits the
 * chosen layer within 2 units, it enables HydrogenStrat on stratController and destroys this
 * object.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class FPSInteract : MonoBehaviour
{
	public Camera cam;

	public int layerMask;

	public GameObject spawnPrefab;

	public Transform spawnPoint;

	private Ray ray;

	private RaycastHit hit;

	public GameObject stratCon;

	public FPSInteract()
	{
		layerMask = 13;
	}

	public virtual void Start()
	{
		// Turns the layer index (13 by default) into the single-bit mask Physics.Raycast expects;
		// for example, 13 becomes 8192.
		layerMask = 1 << layerMask;
	}

	public virtual void FixedUpdate()
	{
		ray = cam.ScreenPointToRay(new Vector3(Screen.width / 2, Screen.height / 2, 1));
		if (Physics.Raycast(ray, out hit, 2f, layerMask) && Input.GetKey(KeyCode.E))
		{
			((HydrogenStrat)GameObject.Find("stratController").GetComponent(typeof(HydrogenStrat))).enabled = true;
			Destroy(gameObject);
		}
		Debug.DrawRay(ray.origin, ray.direction, Color.red);
	}
}
