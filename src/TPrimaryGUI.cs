/*
 * Holds display settings and the point, money, recycle and bottle counts as strings; Start sets
 * the bar position to 20,20 and overwrites the counts with preset test values, and OnGUI draws
 * nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class TPrimaryGUI : MonoBehaviour
{
	public Texture2D PointBar;
	public Vector2 PointPos;
	public GUIStyle PointFont;
	
	public string comPoints = "0";
	public string money = "0";
	public string recycle = "0";
	public string bottles = "0";
	
	private bool init = false;
	
	public void Start () {
	
		PointPos.x = 20; 
		PointPos.y = 20; 
		

		//Test Time's Up
		
		comPoints = "4672";
		money= "12442";
		recycle = "12";
		bottles = "2";
	}   
	
	public void OnGUI () {
	}
	 
	// Update is called once per frame
	public void LateUpdate () 
	{
		
	}
	
}
