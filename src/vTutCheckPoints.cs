/*
 * Shows and clears tutorial checkpoints in order, driven by a step counter held on another
 * component. Each checkpoint object, named c1 to c4, becomes visible when the step reaches 2, 4, 6
 * or 8 respectively. Entering its trigger hides it, hides the dialogue objective, unlocks the
 * cursor and advances the step by one.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class vTutCheckPoints : MonoBehaviour
{
	/// <summary>
	/// Holds the component named vTutController on the object named carBody, found once in Start;
	/// its step property is read dynamically.
	/// </summary>
	private object v;

	public vTutCheckPoints()
	{
	}

	public virtual void Start()
	{
		v = GameObject.Find("carBody").GetComponent("vTutController");
	}

	public virtual void Update()
	{
		// Only the checkpoint that matches the current even step is shown; at the odd steps in
		// between, nothing changes.
		object step = UnityRuntimeServices.GetProperty(v, "step");
		if (RuntimeServices.EqualityOperator(step, 2))
		{
			if (base.gameObject.name == "c1")
			{
				base.gameObject.renderer.enabled = true;
			}
		}
		else if (RuntimeServices.EqualityOperator(step, 4))
		{
			if (base.gameObject.name == "c2")
			{
				base.gameObject.renderer.enabled = true;
			}
		}
		else if (RuntimeServices.EqualityOperator(step, 6))
		{
			if (base.gameObject.name == "c3")
			{
				base.gameObject.renderer.enabled = true;
			}
		}
		else if (RuntimeServices.EqualityOperator(step, 8))
		{
			if (base.gameObject.name == "c4")
			{
				base.gameObject.renderer.enabled = true;
			}
		}
	}

	public virtual void OnTriggerEnter()
	{
		// Any collider entering counts, since the collider is not checked. After a matching entry
		// the step becomes odd, so a repeated entry finds no match.
		object step = UnityRuntimeServices.GetProperty(v, "step");
		if (RuntimeServices.EqualityOperator(step, 2))
		{
			if (base.gameObject.name == "c1")
			{
				base.gameObject.renderer.enabled = false;
				RuntimeServices.SetProperty(v, "step", RuntimeServices.InvokeBinaryOperator("op_Addition", UnityRuntimeServices.GetProperty(v, "step"), 1));
				Dialogue.showObjective = false;
				Screen.lockCursor = false;
			}
		}
		else if (RuntimeServices.EqualityOperator(step, 4))
		{
			if (base.gameObject.name == "c2")
			{
				base.gameObject.renderer.enabled = false;
				Dialogue.showObjective = false;
				Screen.lockCursor = false;
				RuntimeServices.SetProperty(v, "step", RuntimeServices.InvokeBinaryOperator("op_Addition", UnityRuntimeServices.GetProperty(v, "step"), 1));
			}
		}
		else if (RuntimeServices.EqualityOperator(step, 6))
		{
			if (base.gameObject.name == "c3")
			{
				base.gameObject.renderer.enabled = false;
				Dialogue.showObjective = false;
				Screen.lockCursor = false;
				RuntimeServices.SetProperty(v, "step", RuntimeServices.InvokeBinaryOperator("op_Addition", UnityRuntimeServices.GetProperty(v, "step"), 1));
			}
		}
		else if (RuntimeServices.EqualityOperator(step, 8))
		{
			if (base.gameObject.name == "c4")
			{
				base.gameObject.renderer.enabled = false;
				Dialogue.showObjective = false;
				Screen.lockCursor = false;
				RuntimeServices.SetProperty(v, "step", RuntimeServices.InvokeBinaryOperator("op_Addition", UnityRuntimeServices.GetProperty(v, "step"), 1));
			}
		}
	}
}
