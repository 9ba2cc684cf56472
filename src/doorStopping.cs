/*
 * When the object named "house_08 [living_door]" enters this trigger, calls next on the ll
 * property of MainPlayer's houseController. It then destroys itself, so this happens only once.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class doorStopping : MonoBehaviour
{
    public virtual void OnTriggerEnter(Collider other)
    {
        if (other.transform.gameObject.name == "house_08 [living_door]")
        {
            print("--ENTERED--");
            UnityRuntimeServices.Invoke(UnityRuntimeServices.GetProperty(GameObject.Find("MainPlayer").GetComponent("houseController"), "ll"), "next", new object[0], typeof(MonoBehaviour));
            Destroy(gameObject);
        }
    }
}
