/*
 * Runs the top-down planning screen. The Solar and Wind buttons reveal one set of node objects and
 * aim node picking at that layer. A click highlights a node and opens a side panel. That panel's
 * buttons only raise flags (selectData, build), which LateUpdate serves in the same frame: it
 * either copies the node's textures into the data window or starts a one-time build. A build
 * spawns a setup prefab, hands it the node, and disables this camera and component. solarCon later
 * re-enables them and reports a result through Acc, which Update adds to enTotal.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class HydrogenStrat : MonoBehaviour
{
	public GUISkin guiskin;

	public bool showSolar;

	public bool showWind;

	/// <summary>
	/// Both arrays are walked with one shared index, so solarNodes needs at least as many assigned
	/// elements as windNodes.
	/// </summary>
	public GameObject[] windNodes;

	public GameObject[] solarNodes;

	public Ray ray;

	public Camera cam;

	public int dist;

	/// <summary>
	/// Ray mask for node picking. Start turns the index into a bit, and the Solar and Wind buttons
	/// switch it to that layer's bit. A value of 0 stops all picking while the data window is open
	/// or a wind build runs.
	/// </summary>
	public int mask;

	public int windMask;

	public int solarMask;

	public RaycastHit hit;

	public GameObject inter;

	public bool selected;

	public bool selectData;

	public Texture2D[] selectWind;

	public Texture2D[] selectSolar;

	public bool showData;

	public int showType;

	public int windPage;

	public string[] windBar;

	public int solarPage;

	public string[] solarBar;

	public bool build;

	public GameObject WindSetup;

	public GameObject SolarSetup;

	/// <summary>
	/// Written by solarCon after a build. Update adds positive values to enTotal once and resets
	/// Acc to 0, so a zero or negative result adds nothing.
	/// </summary>
	public int Acc;

	public int enTotal;

	public HydrogenStrat()
	{
		windNodes = new GameObject[7];
		solarNodes = new GameObject[7];
		dist = 200;
		mask = 13;
		windMask = 14;
		solarMask = 15;
		windBar = new string[4]
		{
			"5-10FT",
			"10-15FT",
			"15-20FT",
			"20-25FT"
		};
		solarBar = new string[2] { "OUTPUT", "ANGLE" };
	}

	public virtual void Start()
	{
		windBar = new string[4];
		windBar = new string[4]
		{
			"5-10FT",
			"10-15FT",
			"15-20FT",
			"20-25FT"
		};
		solarBar = new string[2];
		solarBar = new string[2] { "OUTPUT", "ANGLE" };
		mask = 1 << mask;
		showSolar = false;
		showWind = false;
		// Both node kinds start hidden and colour-coded, blue for wind and red for solar. Update
		// restores the same colours when a highlighted node is deselected.
		for (int i = 0; i < windNodes.Length; i++)
		{
			windNodes[i].renderer.material.color = Color.blue;
			windNodes[i].renderer.enabled = false;
			windNodes[i].GetComponent<DataNode>().setType(1);
			solarNodes[i].renderer.material.color = Color.red;
			solarNodes[i].renderer.enabled = false;
			solarNodes[i].GetComponent<DataNode>().setType(2);
		}
		selected = false;
		selectData = false;
		selectWind = new Texture2D[4];
		selectSolar = new Texture2D[2];
		showData = false;
		Acc = 0;
		enTotal = 0;
		cam.enabled = true;
	}

	public virtual void Update()
	{
		if (Acc > 0)
		{
			enTotal += Acc;
			Acc = 0;
		}
		if (showSolar)
		{
			for (int i = 0; i < windNodes.Length; i++)
			{
				windNodes[i].renderer.enabled = false;
				solarNodes[i].renderer.enabled = true;
			}
		}
		else
		{
			if (showWind)
			{
				for (int j = 0; j < solarNodes.Length; j++)
				{
					windNodes[j].renderer.enabled = true;
					solarNodes[j].renderer.enabled = false;
				}
			}
		}
		ray = cam.ScreenPointToRay(Input.mousePosition);
		// GetMouseButtonUp is true only on the release frame, so one click selects at most one
		// node.
		if (Physics.Raycast(ray, out hit, dist, mask) && Input.GetMouseButtonUp(0))
		{
			print(hit.collider.gameObject.name);
			// Restores the previous node's type colour before the new hit is highlighted yellow.
			if (inter != null)
			{
				int type = inter.GetComponent<DataNode>().getType();
				if (type == 1)
				{
					inter.renderer.material.color = Color.blue;
				}
				else
				{
					if (type == 2)
					{
						inter.renderer.material.color = Color.red;
					}
				}
			}
			inter = hit.collider.gameObject;
			inter.renderer.material.color = Color.yellow;
			selected = true;
		}
	}

	/// <summary>
	/// Runs after Update and OnGUI have set their flags. A pending data request is served first;
	/// otherwise a pending build is handled.
	/// </summary>
	public virtual void LateUpdate()
	{
		if (selectData)
		{
			Texture2D[] data = null;
			int type = inter.GetComponent<DataNode>().getType();
			if (type == 1)
			{
				data = inter.GetComponent<DataNode>().getWindData();
				for (int i = 0; i < data.Length; i++)
				{
					selectWind[i] = data[i];
				}
				windPage = 0;
				showType = 1;
			}
			else
			{
				if (type == 2)
				{
					data = inter.GetComponent<DataNode>().getSolarData();
					for (int i = 0; i < data.Length; i++)
					{
						selectSolar[i] = data[i];
					}
					solarPage = 0;
					showType = 2;
				}
			}
			selectData = false;
			showData = true;
			// Picking stays off while the data window is open. The close buttons in OnGUI restore
			// the wind or solar layer bit.
			mask = 0;
		}
		else
		{
			if (!build)
			{
				return;
			}
			// built is set before building, so a second Build on the same node only clears the
			// build flag.
			if (!inter.GetComponent<DataNode>().getBuilt())
			{
				inter.GetComponent<DataNode>().setBuilt(true);
				int buildType = inter.GetComponent<DataNode>().getType();
				if (buildType == 1)
				{
					buildWind();
				}
				else
				{
					if (buildType == 2)
					{
						buildSolar();
					}
				}
			}
			else
			{
				build = false;
			}
		}
	}

	/// <summary>
	/// Spawns the wind setup at the node's position and rotation and passes it the node. This
	/// camera and component stay off until something re-enables them.
	/// </summary>
	public virtual void buildWind()
	{
		build = false;
		mask = 0;
		clearScreen();
		GameObject setup = (GameObject)Instantiate(WindSetup, inter.transform.position, inter.transform.rotation);
		setup.GetComponent<windCon>().setPoint(inter);
		cam.enabled = false;
		enabled = false;
	}

	/// <summary>
	/// For solar, solarCon.Update re-enables this camera and component once the angle is set.
	/// </summary>
	public virtual void buildSolar()
	{
		clearScreen();
		GameObject setup = (GameObject)Instantiate(SolarSetup, inter.transform.position, inter.transform.rotation);
		setup.GetComponent<solarCon>().setPoint(inter);
		cam.enabled = false;
		enabled = false;
	}

	public virtual void clearScreen()
	{
		showWind = false;
		showSolar = false;
		for (int i = 0; i < windNodes.Length; i++)
		{
			windNodes[i].renderer.enabled = false;
			solarNodes[i].renderer.enabled = false;
		}
	}

	public virtual void OnGUI()
	{
		GUI.Box(new Rect(Screen.width / 2 - 175, Screen.height - 90, 350f, 60f), string.Empty);
		GUILayout.BeginArea(new Rect(Screen.width / 2 - 150, Screen.height - 70, 300f, 50f));
		GUILayout.BeginHorizontal(new GUILayoutOption[0]);
		if (GUILayout.Button("Solar Power"))
		{
			showSolar = true;
			showWind = false;
			selected = false;
			mask = 1 << solarMask;
		}
		if (GUILayout.Button("Wind Power"))
		{
			showSolar = false;
			showWind = true;
			selected = false;
			mask = 1 << windMask;
		}
		GUILayout.EndHorizontal();
		GUILayout.EndArea();
		GUI.Box(new Rect(20f, Screen.height - 150, 150f, 100f), "OUTPUT");
		GUILayout.BeginArea(new Rect(20f, Screen.height - 130, 150f, 90f));
		GUILayout.BeginVertical(new GUILayoutOption[0]);
		GUILayout.Label("kW/hr: " + enTotal, new GUILayoutOption[0]);
		// Integer division; for example, an enTotal of 30 shows 2.
		GUILayout.Label("H2/hr: " + (enTotal / 12), new GUILayoutOption[0]);
		GUILayout.EndVertical();
		GUILayout.EndArea();
		if (selected)
		{
			GUI.Box(new Rect(Screen.width - 120, Screen.height / 2 - 150, 100f, 300f), string.Empty);
			GUILayout.BeginArea(new Rect(Screen.width - 120, Screen.height / 2 - 150, 100f, 300f));
			GUILayout.BeginVertical(new GUILayoutOption[0]);
			if (GUILayout.Button("Check Data"))
			{
				selectData = true;
			}
			if (GUILayout.Button("Build"))
			{
				build = true;
			}
			GUILayout.EndVertical();
			GUILayout.EndArea();
		}
		if (showData)
		{
			GUI.Box(new Rect(Screen.width / 2 - 400, Screen.height / 2 - 150, 800f, 400f), string.Empty);
			GUILayout.BeginArea(new Rect(Screen.width / 2 - 400, Screen.height / 2 - 150, 800f, 400f));
			GUILayout.BeginVertical(new GUILayoutOption[0]);
			if (showType == 1)
			{
				// windPage indexes selectWind, whose four entries match the four windBar labels.
				// LateUpdate resets the page to 0 for each node opened.
				GUILayout.Box(selectWind[windPage], new GUILayoutOption[2]
				{
					GUILayout.Width(780f),
					GUILayout.Height(350f)
				});
				GUILayout.BeginHorizontal(new GUILayoutOption[0]);
				windPage = GUILayout.Toolbar(windPage, windBar, new GUILayoutOption[0]);
				GUILayout.EndHorizontal();
				if (GUILayout.Button("Close Data WIndow"))
				{
					showData = false;
					mask = 1 << windMask;
				}
			}
			else
			{
				if (showType == 2)
				{
					GUILayout.Box(selectSolar[solarPage], new GUILayoutOption[2]
					{
						GUILayout.Width(780f),
						GUILayout.Height(350f)
					});
					solarPage = GUILayout.Toolbar(solarPage, solarBar, new GUILayoutOption[0]);
					if (GUILayout.Button("Close Data WIndow"))
					{
						showData = false;
						mask = 1 << solarMask;
					}
				}
			}
			GUILayout.EndVertical();
			GUILayout.EndArea();
		}
	}
}
