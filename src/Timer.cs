using System;
using UnityEngine;

[Serializable]
public class Timer : MonoBehaviour
{
	//internally used
	public object startTime;
	public GUIStyle customGuiStyle;
	public int roundedRestSeconds;
	//display to the UI
	public int displaySeconds;
	public int displayMinutes;
	
	//You may assign these in Inspector
	public float countDownSeconds = 60;
	
	/// <summary>
	/// startTime is boxed as object, so it must hold a float for the cast in OnGUI.
	/// </summary>
	public void Awake()
	{
	//Got the current Time
	startTime = Time.time;
	}
	
	public void OnGUI()
	{
	//calculating the passed time since the start time 
	float guiTime = Time.time - (float)startTime;
	//casting in floats
	float restSeconds = countDownSeconds - guiTime;
		// With timeScale at 0, Time.time stops advancing, so restSeconds stays at or below 0. Both
		// components must sit on this object or the string lookups return null.
		if(restSeconds <= 0)
		{
		Time.timeScale = 0.0f;
		((Behaviour)GetComponent("LoseRaceTime")).enabled = true;
		((Behaviour)GetComponent("Truck")).enabled = false;
			}
	// Rounding up means 59.2 seconds shows as 01:00 and 61.5 shows as 01:02.
	roundedRestSeconds = Mathf.CeilToInt(restSeconds);
	displaySeconds = roundedRestSeconds % 60;
	displayMinutes = roundedRestSeconds/60;
	
	GUI.Label (new Rect ((Screen.width/4), Screen.height/4, Screen.width/4, Screen.height/8), String.Format("{0:00}:{1:00}", displayMinutes, displaySeconds), customGuiStyle);
	}
}
