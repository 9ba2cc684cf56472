/*
 * Builds a level of the recycling game. makeLevel clears every object tagged bin, then copies the
 * recycleBin2 and recycleBin3 prefabs held by the recycleController on this object. It sets their
 * target binType to 2 and 3, places them, and writes the wind fields on that controller. Start
 * must run before makeLevel, because Start caches that controller in rc.
 */
using UnityEngine;

[System.Serializable]
public class levels : UnityEngine.MonoBehaviour {
	private GameObject[] gO;
	public virtual void Start () {
		// The component is looked up by type name; makeLevel reads prefabs from it and writes wind
		// settings back through runtime property calls.
		rc = gameObject.GetComponent("recycleController");
	}

	private object rc;
	public virtual void exists () {
		MonoBehaviour.print("Levels exists");
	}

	/// <summary>
	/// Only lvl 1, 2 and 3 build bins; any other value clears the old bins and leaves none.
	/// </summary>
	public virtual void makeLevel (int lvl) {
		// Unity defers Destroy to the end of the frame, so a tag search later in the same frame
		// can still return these bins. Only objects tagged bin are cleared, so the prefabs need
		// that tag for a later call to remove the copies made here.
		gO = GameObject.FindGameObjectsWithTag("bin");
		foreach (GameObject g in gO) {
			Destroy(g);
		}
		GameObject temp;
		GameObject recycleBin;
		GameObject recycleBin2;
		GameObject recycleBin3;
		if (lvl == 1) {
			recycleBin2 = ((GameObject)(Instantiate(((GameObject)(Boo.Lang.Runtime.RuntimeServices.Coerce(UnityScript.Lang.UnityRuntimeServices.GetProperty(rc, "recycleBin2"), typeof(GameObject)))))));
			// Only the first target found on the copy or its children gets binType 2, which target
			// treats as the aluminum bin.
			Boo.Lang.Runtime.RuntimeServices.SetProperty(recycleBin2.GetComponentInChildren(typeof(target)), "binType", 2);
			recycleBin2.transform.position = new Vector3(920.1741f, 10.43977f, 933.4402f);
			recycleBin2.transform.localScale = new Vector3(0.035f, 0.02f, 0.025f);
			recycleBin2.transform.eulerAngles = new Vector3(0, 0, 0);
			recycleBin3 = ((GameObject)(Instantiate(((GameObject)(Boo.Lang.Runtime.RuntimeServices.Coerce(UnityScript.Lang.UnityRuntimeServices.GetProperty(rc, "recycleBin3"), typeof(GameObject)))))));
			Boo.Lang.Runtime.RuntimeServices.SetProperty(recycleBin3.GetComponentInChildren(typeof(target)), "binType", 3);
			recycleBin3.transform.position = new Vector3(918.0494f, 10.43977f, 933.4402f);
			recycleBin3.transform.eulerAngles = new Vector3(0, 0, 0);
			recycleBin3.transform.localScale = new Vector3(0.035f, 0.02f, 0.025f);
			// Level 1 turns wind off and leaves minWind and maxWind as they were.
			Boo.Lang.Runtime.RuntimeServices.SetProperty(rc, "applyWind", false);
		} else if (lvl == 2) {
			recycleBin2 = ((GameObject)(Instantiate(((GameObject)(Boo.Lang.Runtime.RuntimeServices.Coerce(UnityScript.Lang.UnityRuntimeServices.GetProperty(rc, "recycleBin2"), typeof(GameObject)))))));
			Boo.Lang.Runtime.RuntimeServices.SetProperty(recycleBin2.GetComponentInChildren(typeof(target)), "binType", 2);
			recycleBin2.transform.position = new Vector3(920.1741f, 10.43977f, 933.4402f);
			recycleBin2.transform.eulerAngles = new Vector3(0, 0, 0);
			recycleBin2.transform.localScale = new Vector3(0.035f, 0.02f, 0.025f);
			recycleBin3 = ((GameObject)(Instantiate(((GameObject)(Boo.Lang.Runtime.RuntimeServices.Coerce(UnityScript.Lang.UnityRuntimeServices.GetProperty(rc, "recycleBin3"), typeof(GameObject)))))));
			Boo.Lang.Runtime.RuntimeServices.SetProperty(recycleBin3.GetComponentInChildren(typeof(target)), "binType", 3);
			recycleBin3.transform.position = new Vector3(918.0494f, 10.43977f, 933.4402f);
			recycleBin3.transform.eulerAngles = new Vector3(0, 0, 0);
			recycleBin3.transform.localScale = new Vector3(0.035f, 0.02f, 0.025f);
			// Level 2 keeps the level 1 bin layout and adds wind in the range 0 to 10.
			Boo.Lang.Runtime.RuntimeServices.SetProperty(rc, "minWind", 0);
			Boo.Lang.Runtime.RuntimeServices.SetProperty(rc, "maxWind", 10);
			Boo.Lang.Runtime.RuntimeServices.SetProperty(rc, "applyWind", true);
		} else if (lvl == 3) {
			recycleBin2 = ((GameObject)(Instantiate(((GameObject)(Boo.Lang.Runtime.RuntimeServices.Coerce(UnityScript.Lang.UnityRuntimeServices.GetProperty(rc, "recycleBin2"), typeof(GameObject)))))));
			Boo.Lang.Runtime.RuntimeServices.SetProperty(recycleBin2.GetComponentInChildren(typeof(target)), "binType", 2);
			// Level 3 moves both bins to a new spot 13.485 apart along z, turns the glass bin 270
			// degrees about y, and sets wind between 3 and 15.
			recycleBin2.transform.position = new Vector3(1580.665f, 32.60774f, 1535.275f);
			recycleBin2.transform.localScale = new Vector3(0.035f, 0.02f, 0.025f);
			recycleBin2.transform.eulerAngles = new Vector3(0, 0, 0);
			recycleBin3 = ((GameObject)(Instantiate(((GameObject)(Boo.Lang.Runtime.RuntimeServices.Coerce(UnityScript.Lang.UnityRuntimeServices.GetProperty(rc, "recycleBin3"), typeof(GameObject)))))));
			Boo.Lang.Runtime.RuntimeServices.SetProperty(recycleBin3.GetComponentInChildren(typeof(target)), "binType", 3);
			recycleBin3.transform.position = new Vector3(1580.665f, 32.60774f, 1521.79f);
			recycleBin3.transform.eulerAngles = new Vector3(0, 270, 0);
			recycleBin3.transform.localScale = new Vector3(0.035f, 0.02f, 0.025f);
			Boo.Lang.Runtime.RuntimeServices.SetProperty(rc, "applyWind", true);
			Boo.Lang.Runtime.RuntimeServices.SetProperty(rc, "minWind", 3);
			Boo.Lang.Runtime.RuntimeServices.SetProperty(rc, "maxWind", 15);
		}
	}

	public virtual void Main () {
	}
}
