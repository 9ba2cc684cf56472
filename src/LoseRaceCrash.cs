/*
 * Losing screen for a destroyed truck: Start plays the assigned fanfare through the object's
 * AudioSource, and every GUI pass covers the screen with one message box.
 */
using System;
using UnityEngine;

[Serializable]
public class LoseRaceCrash : MonoBehaviour
{
	public GUIStyle customGUIStyle;
	public AudioClip losing_fanfare;
	
	public void Update () {
	}

	public void Start () {
		audio.clip = losing_fanfare;
		audio.Play();
	}
	
	public void OnGUI()
	{
		GUI.Box(new Rect(0,0,Screen.width, Screen.height), "As you hear the truck explode you smell the delightful aroma of your flesh roasting in the flames of death", customGUIStyle);

	}
}
