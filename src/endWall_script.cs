/*
 * Any collider entering this trigger calls next on the ll property of MainPlayer's
 * houseController. The object then destroys itself, so it fires once.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class endWall_script : MonoBehaviour
{
    public virtual void OnTriggerEnter()
    {
        UnityRuntimeServices.Invoke(UnityRuntimeServices.GetProperty(GameObject.Find("MainPlayer").GetComponent("houseController"), "ll"), "next", new object[0], typeof(MonoBehaviour));
        Destroy(gameObject);
    }
}
