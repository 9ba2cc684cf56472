/*
 * Shows this checkpoint in LateUpdate whenever its name equals the current checkpoint of
 * jagController3 on carBody. When carBody enters the trigger while this checkpoint is current, it
 * hides itself and invokes that controller's nextStep.
 */
using UnityEngine;

[System.Serializable]
public class jagPoints3 : MonoBehaviour
{

	public virtual void Start()
	{
	}

	public virtual void LateUpdate()
	{
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(gameObject.name, UnityScript.Lang.UnityRuntimeServices.GetProperty(GameObject.Find("carBody").GetComponent("jagController3"), "currentCheckPoint")))
		{
			gameObject.renderer.enabled = true;
		}
	}

	public virtual void OnTriggerEnter(Collider collision)
	{
		if (collision.gameObject.name == "carBody")
		{
			if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(gameObject.name, UnityScript.Lang.UnityRuntimeServices.GetProperty(collision.transform.gameObject.GetComponent("jagController3"), "currentCheckPoint")))
			{
				gameObject.renderer.enabled = false;
				// If the name is still current afterwards, LateUpdate shows the checkpoint again.
				UnityScript.Lang.UnityRuntimeServices.Invoke(collision.transform.gameObject.GetComponent("jagController3"), "nextStep", new object[0], typeof(MonoBehaviour));
				gameObject.renderer.enabled = false;
			}
		}
	}

	public virtual void Main()
	{
	}
}
