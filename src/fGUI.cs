/*
 * Draws a points panel: the PointBar texture at PointPos with points and money on top and recycle
 * and bottle counts below, all strings set from outside. Beside it comes a "Cells:" label and one
 * "x" per completed cell, read each frame from the ad component on GC.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang.Runtime;

[Serializable]
public class fGUI : MonoBehaviour
{
	public Texture2D PointBar ;
	public Vector2 PointPos ;
	public GUIStyle PointFont ;
	public string comPoints = ("0");
	public string money = ("0");
	public string recycle = ("0");
	public string bottles = ("0");
	bool init ;
	public GameObject GC ;
	
	public virtual  void Start()
	{
		PointPos.x = 20;
		PointPos.y = 20;
	}
	
	public virtual  void OnGUI()
	{
		// The top row uses size 35 bold and the lower row size 25; both changes are written into
		// the shared PointFont.
		PointFont.fontSize = 35;
		PointFont.fontStyle = FontStyle.Bold;
		GUI.BeginGroup(new Rect(PointPos.x, PointPos.y, PointBar.width, PointBar.height));
		GUI.DrawTexture(new Rect(0, 0, PointBar.width, PointBar.height), PointBar);
		GUI.Label(new Rect(0, 15, 150, 50), comPoints, PointFont);
		GUI.Label(new Rect(0, 15, PointBar.width - 10, 50), money, PointFont);
		PointFont.fontSize = 25;
		// Inner group coordinates are relative to the panel, so the lower row starts 20 pixels
		// below the panel's middle.
		GUI.BeginGroup(new Rect(0, PointBar.height / 2 + 20, PointBar.width, PointBar.height / 2));
		GUI.Label(new Rect(0, 0, 120, PointBar.height / 2), recycle, PointFont);
		GUI.Label(new Rect(0, 0, 190, PointBar.height / 2), bottles, PointFont);
		GUI.EndGroup();
		GUI.EndGroup();
		GUI.Label(new Rect(PointPos.x + PointBar.width + 32, PointPos.y, 64, 30), "Cells: ");
		// Each cell mark sits 10 pixels right of the previous one, starting 96 pixels past the
		// panel's right edge; e.g. 3 completed cells give marks at 96, 106 and 116.
		for(int i = 0; RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThan", i, UnityRuntimeServices.GetProperty(GC.GetComponent("ad"), "completedCells"))); i++)	GUI.Label(new Rect(PointPos.x + PointBar.width + 32 + 64 + i * 10, PointPos.y, 10, 30), "x");
	}
	
	public virtual  void LateUpdate()
	{
	}
	
	public virtual  void Main (){}
}
