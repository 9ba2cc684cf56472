/*
 * Puts the assigned movie texture on this object's material and starts playing it once at startup.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class movieScript : MonoBehaviour
{
	public MovieTexture movTexture;

	public movieScript()
	{
	}

	public virtual void Start()
	{
		renderer.material.mainTexture = movTexture;
		movTexture.Play();
	}

	public virtual void Update()
	{
	}
}
