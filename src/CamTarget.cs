/*
 * Moves the object back and forth along world z at 10 units per second, reversing at each end of
 * the Steps count, until stopped is set.
 */
using UnityEngine;
using System;

[Serializable]
public class CamTarget : MonoBehaviour
{
	private bool forw;
	public int Steps;
	public bool stopped;

	public CamTarget() => forw = true;

	public virtual void Start ()
	{
		stopped = false;
	}
	
	public virtual void Update ()
	{
		if(stopped == false)
    	{
			if(forw == true)
			{
				float z = transform.position.z + Time.deltaTime * 10;
				Vector3 newpos = transform.position;
				newpos.z = z;
				transform.position = newpos;
				Steps += 1;
					
				// Steps counts frames, not distance, so the distance covered each way depends on
				// frame rate: at 60 fps, 601 frames is about 100 units.
				if(Steps > 600)
					forw = false;
			}
			else
			{
				float z = transform.position.z - Time.deltaTime * 10;
				Vector3 newpos = transform.position;
				newpos.z = z;
				transform.position = newpos;
				Steps -= 1;
					
				if(Steps < 0)
					forw = true;
			}
		}
	}
}
