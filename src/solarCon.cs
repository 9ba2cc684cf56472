/*
 * Runs the solar placement step for one node. HydrogenStrat instantiates it and calls setPoint,
 * which copies the node's textures and values. OnGUI first shows the node's data window, then a
 * slider from -90 to 90 that Update turns into panel yaw. Pressing Set Angle sets gameFin. The
 * next Update scores the angle against the node's values, hands the result and control back to
 * HydrogenStrat, spawns solarArray and destroys this object.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class solarCon : MonoBehaviour
{
	public GameObject nodePointer;

	public int[] setVals;

	public bool showData;

	public int solarPage;

	public string[] solarBar;

	public Texture2D[] solarData;

	public Transform panel;

	public float hSliderValue;

	public float lastVal;

	public bool gameFin;

	public int angleDiff;

	public float perDiff;

	public int retVal;

	public GameObject solarArray;

	public solarCon()
	{
		solarBar = new string[2] { "OUTPUT", "ANGLE" };
	}

	public virtual void Start()
	{
		perDiff = 0f;
		gameFin = false;
		showData = true;
		lastVal = 0f;
	}

	public virtual void Update()
	{
		// Rotates only by the change since the last frame, so the panel's yaw follows the slider.
		// For example, moving the slider from 0 to 30 turns the panel 30 degrees once.
		panel.Rotate(0f, hSliderValue - lastVal, 0f);
		lastVal = hSliderValue;
		if (gameFin)
		{
			// Score falls linearly with the angle error relative to the target. For example,
			// target 28 and slider 21 give angleDiff 7 and perDiff 0.25. With a second value of
			// 20, retVal = round(20 - 5) = 15.
			angleDiff = (int)Mathf.Abs(setVals[0] - Mathf.Round(hSliderValue));
			perDiff = UnityBuiltins.parseFloat(angleDiff) / setVals[0];
			retVal = (int)Mathf.Round(UnityBuiltins.parseFloat(setVals[1]) - UnityBuiltins.parseFloat(setVals[1]) * perDiff);
			print(retVal);
			HydrogenStrat hydrogenStrat = (HydrogenStrat)GameObject.Find("stratController").GetComponent(typeof(HydrogenStrat));
			hydrogenStrat.build = false;
			// HydrogenStrat adds Acc to its total only when it is positive. A negative second
			// value such as -20 therefore yields a negative retVal that adds nothing.
			hydrogenStrat.Acc = retVal;
			hydrogenStrat.cam.enabled = true;
			hydrogenStrat.enabled = true;
			Instantiate(solarArray, base.gameObject.transform.position, base.gameObject.transform.rotation);
			Destroy(base.gameObject);
		}
	}

	public virtual void OnGUI()
	{
		if (showData)
		{
			GUI.Box(new Rect(Screen.width / 2 - 400, Screen.height / 2 - 150, 800f, 450f), string.Empty);
			GUILayout.BeginArea(new Rect(Screen.width / 2 - 400, Screen.height / 2 - 150, 800f, 450f));
			GUILayout.BeginVertical(new GUILayoutOption[0]);
			GUILayout.Box(solarData[solarPage], new GUILayoutOption[2]
			{
				GUILayout.Width(780f),
				GUILayout.Height(350f)
			});
			GUILayout.BeginHorizontal(new GUILayoutOption[0]);
			solarPage = GUILayout.Toolbar(solarPage, solarBar, new GUILayoutOption[0]);
			GUILayout.EndHorizontal();
			GUILayout.BeginHorizontal(new GUILayoutOption[0]);
			if (GUILayout.Button("Close Data Window"))
			{
				showData = false;
			}
			GUILayout.EndHorizontal();
			GUILayout.EndVertical();
			GUILayout.EndArea();
		}
		else
		{
			GUI.Box(new Rect(Screen.width - 120, Screen.height / 2 - 150, 100f, 300f), string.Empty);
			GUILayout.BeginArea(new Rect(Screen.width - 120, Screen.height / 2 - 150, 100f, 300f));
			GUILayout.BeginVertical(new GUILayoutOption[0]);
			if (GUILayout.Button("Check Data"))
			{
				showData = true;
			}
			GUILayout.EndVertical();
			GUILayout.EndArea();
			GUI.Box(new Rect(Screen.width / 2 - 175, Screen.height - 90, 350f, 60f), string.Empty);
			GUILayout.BeginArea(new Rect(Screen.width / 2 - 150, Screen.height - 70, 300f, 50f));
			GUILayout.BeginVertical(new GUILayoutOption[0]);
			hSliderValue = GUILayout.HorizontalSlider(hSliderValue, -90f, 90f, new GUILayoutOption[0]);
			GUILayout.BeginHorizontal(new GUILayoutOption[0]);
			GUILayout.Label(string.Empty + Mathf.Round(hSliderValue), new GUILayoutOption[0]);
			if (GUILayout.Button("Set Angle"))
			{
				gameFin = true;
			}
			GUILayout.EndHorizontal();
			GUILayout.EndVertical();
			GUILayout.EndArea();
		}
	}

	/// <summary>
	/// Called right after instantiation, before Start runs. Start does not touch solarData or
	/// setVals, so the copied textures and values survive.
	/// </summary>
	public virtual void setPoint(GameObject pt)
	{
		nodePointer = pt;
		Texture2D[] nodeData = nodePointer.GetComponent<DataNode>().getSolarData();
		solarData = new Texture2D[nodeData.Length];
		for (int i = 0; i < nodeData.Length; i++)
		{
			solarData[i] = nodeData[i];
		}
		int[] nodeVals = null;
		nodeVals = nodePointer.GetComponent<DataNode>().getVals();
		setVals = new int[nodeVals.Length];
		for (int i = 0; i < nodeVals.Length; i++)
		{
			setVals[i] = nodeVals[i];
		}
		solarPage = 0;
	}
}
