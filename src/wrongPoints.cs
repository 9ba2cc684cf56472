/*
 * Out-of-bounds trigger: when the object named carBody enters, it asks that object's vanController
 * component to respawn.
 */
using System;
using UnityEngine;
using Boo.Lang;

[System.Serializable]
public class wrongPoints : MonoBehaviour
{
    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }

    public virtual void OnTriggerEnter(UnityEngine.Collider collision)
    {
        if (collision.gameObject.name == "carBody")
        {
            collision.transform.gameObject.GetComponent<vanController>().respawn();
        }
    }

    public virtual void Main()
    {
    }
}
