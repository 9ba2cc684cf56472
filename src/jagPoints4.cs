/*
 * Re-enables this checkpoint's renderer after each frame's updates while its name matches
 * jagController4's currentCheckPoint on carBody. If carBody enters the trigger while it matches,
 * the checkpoint hides and invokes nextStep on that controller.
 */
using UnityEngine;

[System.Serializable]
public class jagPoints4 : MonoBehaviour
{

	public virtual void Start()
	{
	}

	public virtual void LateUpdate()
	{
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(gameObject.name, UnityScript.Lang.UnityRuntimeServices.GetProperty(GameObject.Find("carBody").GetComponent("jagController4"), "currentCheckPoint")))
		{
			gameObject.renderer.enabled = true;
		}
	}

	public virtual void OnTriggerEnter(Collider collision)
	{
		if (collision.gameObject.name == "carBody")
		{
			if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(gameObject.name, UnityScript.Lang.UnityRuntimeServices.GetProperty(collision.transform.gameObject.GetComponent("jagController4"), "currentCheckPoint")))
			{
				gameObject.renderer.enabled = false;
				// If nextStep leaves this name current, the checkpoint reappears on the next
				// LateUpdate.
				UnityScript.Lang.UnityRuntimeServices.Invoke(collision.transform.gameObject.GetComponent("jagController4"), "nextStep", new object[0], typeof(MonoBehaviour));
				gameObject.renderer.enabled = false;
			}
		}
	}

	public virtual void Main()
	{
	}
}
