/*
 * Marks a fuel-cell part with its type and keeps flags, set by trigger contacts, that ad reads to
 * place, move, hold or remove the part.
 */
using System;
using UnityEngine;

[AddComponentMenu("Scripts/FCInteract")]
[Serializable]
public class FCInteract : UnityEngine.MonoBehaviour
{
	public int FCType ;
	public bool snap ;
	public string snapTo ;
	public int pos ;
	public bool recycle ;
	public bool respawn ;
	public bool select ;
	
	public virtual  void Start()
	{
		snap = false;
		recycle = false;
		respawn = false;
		select = false;
	}
	
	public virtual  void Update()
	{
	}
	
	public virtual  int Interact()
	{
		return FCType;
	}
	
	public virtual  void setPos( int arrPos  )
	{
		pos = arrPos;
	}
	
	public virtual  void OnTriggerStay( UnityEngine.Collider hit  )
	{
		// A contact with the object already named in snapTo does not set snap again, so ad
		// clearing snap on pickup holds until a different target is touched.
		if(hit.tag == "interact" && hit.gameObject.name != snapTo)
		{
			snap = true;
			snapTo = hit.gameObject.name;
		}
		else if(hit.tag == "recycle")	recycle = true;
		else if(hit.tag == "spawn")	respawn = true;
	}
	
	public virtual  void OnTriggerExit( UnityEngine.Collider hit  )
	{
		recycle = false;
	}
	
	public virtual  void Main (){}
}
