/*
 * Looks up fixed numbers for a map node from the names of its assigned textures. HydrogenStrat
 * later reads them through the getters. Start picks the wind or solar branch, fills the data
 * arrays and vals, and clears built. HydrogenStrat sets the node's type and built flag from
 * outside. solarCon copies getSolarData and getVals when a solar build begins on this node.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class DataNode : MonoBehaviour
{
	/// <summary>
	/// Set only through setType. HydrogenStrat uses 1 for wind nodes and 2 for solar nodes, and
	/// Start here never changes it.
	/// </summary>
	public int nodeType;

	public Texture2D windImg1;

	public Texture2D windImg2;

	public Texture2D windImg3;

	public Texture2D windImg4;

	public Texture2D solarImg1;

	public Texture2D solarImg2;

	public Texture2D[] windData;

	public Texture2D[] solarData;

	/// <summary>
	/// Wind nodes get one value per wind texture (four). Solar nodes get two: index 0 from
	/// solarImg1's name and index 1 from solarImg2's name, which may be negative.
	/// </summary>
	public int[] vals;

	/// <summary>
	/// Cleared in Start. HydrogenStrat sets it true when a build starts on this node, so later
	/// Build requests on the same node are ignored.
	/// </summary>
	public bool built;

	public DataNode()
	{
	}

	public virtual void Start()
	{
		built = false;
		// A node counts as wind when windImg1 is assigned. Otherwise it takes the solar branch,
		// which reads the names of both solarImg1 and solarImg2.
		if (windImg1 != null)
		{
			windData = new Texture2D[4];
			windData[0] = windImg1;
			windData[1] = windImg2;
			windData[2] = windImg3;
			windData[3] = windImg4;
			vals = new int[4];
			for (int i = 0; i < vals.Length; i++)
			{
				// Matching is by exact texture name. A name not in this table leaves the entry at
				// the array default of 0.
				string windGraphName = windData[i].name;
				if (windGraphName == "windgraph1")
				{
					vals[i] = 15;
				}
				else
				{
					if (windGraphName == "windgraph2")
					{
						vals[i] = 18;
					}
					else
					{
						if (windGraphName == "windgraph3")
						{
							vals[i] = 26;
						}
						else
						{
							if (windGraphName == "windgraph4")
							{
								vals[i] = 23;
							}
							else
							{
								if (windGraphName == "windgraph5")
								{
									vals[i] = 23;
								}
								else
								{
									if (windGraphName == "windgraph6")
									{
										vals[i] = 28;
									}
									else
									{
										if (windGraphName == "windgraph7")
										{
											vals[i] = 24;
										}
										else
										{
											if (windGraphName == "windgraph8")
											{
												vals[i] = 24;
											}
											else
											{
												if (windGraphName == "windgraph9")
												{
													vals[i] = 24;
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}
		else
		{
			vals = new int[2];
			string solarGraphName = solarImg1.name;
			if (solarGraphName == "solargraph1")
			{
				vals[0] = 28;
			}
			else
			{
				if (solarGraphName == "solargraph2")
				{
					vals[0] = 18;
				}
				else
				{
					if (solarGraphName == "solargraph3")
					{
						vals[0] = 15;
					}
					else
					{
						if (solarGraphName == "solargraph4")
						{
							vals[0] = 28;
						}
						else
						{
							if (solarGraphName == "solargraph5")
							{
								vals[0] = 23;
							}
							else
							{
								if (solarGraphName == "solargraph6")
								{
									vals[0] = 26;
								}
								else
								{
									if (solarGraphName == "solargraph7")
									{
										vals[0] = 26;
									}
									else
									{
										if (solarGraphName == "solargraph8")
										{
											vals[0] = 18;
										}
										else
										{
											if (solarGraphName == "solargraph9")
											{
												vals[0] = 25;
											}
											else
											{
												if (solarGraphName == "solargraph10")
												{
													vals[0] = 20;
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
			// The second solar value comes from this separate table. For example, bellcurve3 gives
			// -60 and bellcurve1 gives 0.
			string bellCurveName = solarImg2.name;
			if (bellCurveName == "bellcurve1")
			{
				vals[1] = 0;
			}
			else
			{
				if (bellCurveName == "bellcurve2")
				{
					vals[1] = -20;
				}
				else
				{
					if (bellCurveName == "bellcurve3")
					{
						vals[1] = -60;
					}
					else
					{
						if (bellCurveName == "bellcurve4")
						{
							vals[1] = 20;
						}
						else
						{
							if (bellCurveName == "bellcurve5")
							{
								vals[1] = 60;
							}
						}
					}
				}
			}
			solarData = new Texture2D[2];
			solarData[0] = solarImg1;
			solarData[1] = solarImg2;
		}
	}

	public virtual void setType(int inType)
	{
		nodeType = inType;
	}

	public virtual int getType()
	{
		return nodeType;
	}

	public virtual Texture2D[] getWindData()
	{
		return windData;
	}

	public virtual Texture2D[] getSolarData()
	{
		return solarData;
	}

	public virtual int[] getVals()
	{
		return vals;
	}

	public virtual bool getBuilt()
	{
		return built;
	}

	public virtual void setBuilt(bool inb)
	{
		built = inb;
	}
}
