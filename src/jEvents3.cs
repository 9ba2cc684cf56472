/*
 * Builds the checkpoint sequence for the jagController3 drive in the static ll: targets c2 through
 * c11 set one after another on the carBody's jagController3, followed by a final step that loads
 * the "repower_fuelcell" scene. Unlike jEvents2, there are no dialogue or quiz steps, so each
 * entry only changes currentCheckPoint and waits for something outside this file to advance the
 * list.
 */
using System;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;
[Serializable]
public class jEvents3 : MonoBehaviour
{
	public static  LinkedList ll;
	public virtual void Start ()
	{
		ll = new LinkedList();
		// The sequence begins at c2, not c1.
		ll.add(new Func<object>(delegate() { return RuntimeServices.SetProperty(GameObject.Find("carBody").GetComponent("jagController3"), "currentCheckPoint", "c2"); }));
		ll.add(new Func<object>(delegate() { return RuntimeServices.SetProperty(GameObject.Find("carBody").GetComponent("jagController3"), "currentCheckPoint", "c3"); }));
		ll.add(new Func<object>(delegate() { return RuntimeServices.SetProperty(GameObject.Find("carBody").GetComponent("jagController3"), "currentCheckPoint", "c4"); }));
		ll.add(new Func<object>(delegate() { return RuntimeServices.SetProperty(GameObject.Find("carBody").GetComponent("jagController3"), "currentCheckPoint", "c5"); }));
		ll.add(new Func<object>(delegate() { return RuntimeServices.SetProperty(GameObject.Find("carBody").GetComponent("jagController3"), "currentCheckPoint", "c6"); }));
		ll.add(new Func<object>(delegate() { return RuntimeServices.SetProperty(GameObject.Find("carBody").GetComponent("jagController3"), "currentCheckPoint", "c7"); }));
		ll.add(new Func<object>(delegate() { return RuntimeServices.SetProperty(GameObject.Find("carBody").GetComponent("jagController3"), "currentCheckPoint", "c8"); }));
		ll.add(new Func<object>(delegate() { return RuntimeServices.SetProperty(GameObject.Find("carBody").GetComponent("jagController3"), "currentCheckPoint", "c9"); }));
		ll.add(new Func<object>(delegate() { return RuntimeServices.SetProperty(GameObject.Find("carBody").GetComponent("jagController3"), "currentCheckPoint", "c10"); }));
		ll.add(new Func<object>(delegate() { return RuntimeServices.SetProperty(GameObject.Find("carBody").GetComponent("jagController3"), "currentCheckPoint", "c11"); }));
		// Last step: reached only after the c11 step has been advanced, it switches scenes
		// directly.
		ll.add(new Action(delegate() {
			Application.LoadLevel("repower_fuelcell");
		}));
	}
	public virtual void Main ()
	{
	}
}
