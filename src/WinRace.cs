/*
 * Plays the winning fanfare on start and covers the whole screen with a win message drawn in the
 * style set in the inspector.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class WinRace : MonoBehaviour
{
	public GUIStyle customGUIStyle;

	public AudioClip winning_fanfare;

	public WinRace()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void Start()
	{
		base.audio.clip = winning_fanfare;
		base.audio.Play();
	}

	public virtual void OnGUI()
	{
		GUI.Box(new Rect(0f, 0f, Screen.width, Screen.height), "You're Winner", customGUIStyle);
	}
}
