/*
 * Losing screen for a timeout: Start plays the assigned fanfare, and every GUI pass covers the
 * whole screen with a message box.
 */
using System;
using UnityEngine;

[Serializable]
public class LoseRaceTime : MonoBehaviour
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
		GUI.Box(new Rect(0,0,Screen.width, Screen.height), "TIME RAN OUT!", customGUIStyle);

	}
}
