/*
 * Shows a panel of wind images for a selected node and, after a build button is pressed and the
 * Pull component reports fin, passes the chosen value to the strategy controller and replaces
 * itself with a wind array. setPoint must run before OnGUI draws, because OnGUI indexes windData
 * by windPage.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class windCon : MonoBehaviour
{
	public GameObject nodePointer;

	public int[] setVals;

	public bool showData;

	public int windPage;

	public string[] windBar;

	public Texture2D[] windData;

	public int buildChoice;

	public GameObject windArray;

	public Pull gameFin;

	public windCon()
	{
		windBar = new string[4]{ "5-10FT", "10-15FT", "15-20FT", "20-25FT" };
	}

	public virtual void Start()
	{
		showData = true;
		buildChoice = 0;
	}

	public virtual void Update()
	{
		if (buildChoice != 0 && gameFin.fin)
		{
			HydrogenStrat strat = GameObject.Find("stratController").GetComponent<HydrogenStrat>();
			strat.build = false;
			// buildChoice runs from 1 to 4, so subtracting one gives the index; for example, the
			// third button reads setVals[2].
			strat.Acc = setVals[buildChoice - 1];
			strat.cam.enabled = true;
			strat.enabled = true;
			Instantiate(windArray, gameObject.transform.position, gameObject.transform.rotation);
			// Destroying this object after spawning the array stops this handover from running
			// again on later frames.
			Destroy(gameObject);
		}
	}

	public virtual void OnGUI()
	{
		if (showData)
		{
			GUI.Box(new Rect(Screen.width / 2 - 400, Screen.height / 2 - 150, 800, 450), string.Empty);
			GUILayout.BeginArea(new Rect(Screen.width / 2 - 400, Screen.height / 2 - 150, 800, 450));
			GUILayout.BeginVertical();
			GUILayout.Box(windData[windPage], GUILayout.Width(780f), GUILayout.Height(350f));
			GUILayout.BeginHorizontal();
			// The selected tab (0–3) picks the image drawn on the next frame, so windData needs
			// four entries.
			windPage = GUILayout.Toolbar(windPage, windBar);
			GUILayout.EndHorizontal();
			GUILayout.BeginHorizontal();
			if (GUILayout.Button("BUILD"))
			{
				showData = false;
				buildChoice = 1;
			}
			if (GUILayout.Button("BUILD"))
			{
				showData = false;
				buildChoice = 2;
			}
			if (GUILayout.Button("BUILD"))
			{
				showData = false;
				buildChoice = 3;
			}
			if (GUILayout.Button("BUILD"))
			{
				showData = false;
				buildChoice = 4;
			}
			GUILayout.EndHorizontal();
			GUILayout.EndVertical();
			GUILayout.EndArea();
		}
	}

	public virtual void setPoint(GameObject pt)
	{
		nodePointer = pt;
		// Both arrays are copied element by element into new arrays.
		Texture2D[] nodeWindData = (Texture2D[])RuntimeServices.Coerce(nodePointer.GetComponent<DataNode>().getWindData(), typeof(Texture2D[]));
		windData = new Texture2D[nodeWindData.Length];
		for (int i = 0; i < nodeWindData.Length; i++)
		{
			windData[i] = nodeWindData[i];
		}
		int[] nodeVals = (int[])RuntimeServices.Coerce(nodePointer.GetComponent<DataNode>().getVals(), typeof(int[]));
		setVals = new int[nodeVals.Length];
		for (int i = 0; i < nodeVals.Length; i++)
		{
			setVals[i] = nodeVals[i];
		}
		// Each new node opens on its first tab.
		windPage = 0;
	}

	public virtual void Main()
	{
	}
}
