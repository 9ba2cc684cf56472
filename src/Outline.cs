/*
 * Swaps this object's shader to a toon outline while a ray hits it, and restores the saved shader
 * once it no longer does. Start copies the ray, layer mask and distance from the ad component on
 * the object named "Main Camera". Ray is a struct, so the copy keeps the value it had at that
 * moment.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang.Runtime;
using Extensions = UnityScript.Lang.Extensions;

[Serializable]
public class Outline : UnityEngine.MonoBehaviour
{
	private UnityEngine.Shader baseShader ;
	private UnityEngine.Color baseColor ;
	private UnityEngine.Texture baseTexture ;
	public UnityEngine.Shader outlineShader ;
	public bool outline ;
	private bool switchMaterial ;
	public Ray ray ;
	public int mask ;
	public int selectMask ;
	public int dist ;
	public RaycastHit hit ;
	
	/// <summary>
	/// Saves the renderer's current shader and main texture so Update can put them back when the
	/// outline is removed.
	/// </summary>
	public virtual  void Start()
	{
		// The component disables itself here, so Update runs only after another script enables it
		// again.
		enabled = false;
		ray = (Ray) UnityRuntimeServices.GetProperty(GameObject.Find("Main Camera").GetComponent("ad"), "ray");
		mask = RuntimeServices.UnboxInt32(UnityRuntimeServices.GetProperty(GameObject.Find("Main Camera").GetComponent("ad"), "mask"));
		selectMask = RuntimeServices.UnboxInt32(UnityRuntimeServices.GetProperty(GameObject.Find("Main Camera").GetComponent("ad"), "selectMask"));
		dist = RuntimeServices.UnboxInt32(UnityRuntimeServices.GetProperty(GameObject.Find("Main Camera").GetComponent("ad"), "dist"));
		baseShader = gameObject.renderer.material.shader;
		baseTexture = (Texture) RuntimeServices.Coerce(gameObject.renderer.material.mainTexture, typeof(Texture));
		outlineShader = Shader.Find("Toon/Basic Outline");
	}
	
	public virtual  void Update()
	{
		// The outline is put on this object while the ray hits it, and removed once it does not.
		if(UnityEngine.Physics.Raycast(ray, out hit, dist, mask) && hit.collider.gameObject == gameObject)
		{
			// The outline flag makes the swap happen once when the hit begins, not on every frame.
			if(!outline)
			{
				outline = true;
				hit.collider.gameObject.renderer.material.shader = outlineShader;
				hit.collider.gameObject.renderer.material.mainTexture = baseTexture;
			}
		}
		else if(outline)
		{
			outline = false;
			gameObject.renderer.material.shader = baseShader;
			gameObject.renderer.material.mainTexture = baseTexture;
		}
	}
	
	public virtual  void Main (){}
}
