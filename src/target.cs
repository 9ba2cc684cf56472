/*
 * Sorts items that enter a bin's trigger. Bin types 1, 2 and 3 take only objects tagged plastic,
 * aluminum or glass, destroying them and adding 10 money; a wrong item stays and is only logged.
 * Any other binType sets gotHit on the controller found in Start.
 */
using UnityEngine;

[System.Serializable]
public class target : UnityEngine.MonoBehaviour {
	public  int binType = 1;
	private recycleController rc;
	public virtual void Start () {
		rc = ((recycleController)(GameObject.Find("RecycleController").GetComponent("recycleController")));
	}

	public virtual void OnTriggerEnter (object other) {
		// Reads other.transform.gameObject through runtime property lookup, so other must have a
		// transform.
		GameObject obj = ((GameObject)(Boo.Lang.Runtime.RuntimeServices.Coerce(UnityScript.Lang.UnityRuntimeServices.GetProperty(UnityScript.Lang.UnityRuntimeServices.GetProperty(other, "transform"), "gameObject"), typeof(GameObject))));
		if (binType == 1) {
			if (obj.tag == "plastic") {
				MonoBehaviour.print("good in plastic");
				Destroy(obj);
				utils.addMoney(10);
			} else {
				MonoBehaviour.print("wrong in plastic");
			}
		} else if (binType == 2) {
			if (obj.tag == "aluminum") {
				utils.addMoney(10);
				Destroy(obj);
			} else {
				MonoBehaviour.print("wrong in aluminum");
			}
		} else if (binType == 3) {
			if (obj.tag == "glass") {
				utils.addMoney(10);
				Destroy(obj);
			} else {
				MonoBehaviour.print("wrong in glass");
			}
		} else {
			MonoBehaviour.print("in in any");
			rc.gotHit = true;
		}
	}

	public virtual void Main () {
	}
}
