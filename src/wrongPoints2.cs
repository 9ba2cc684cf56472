/*
 * Out-of-bounds trigger for vanController2, whose respawn returns the van to the last checkpoint's
 * spawn point and queues a message.
 */
using System;
using UnityEngine;
using Boo.Lang;

[System.Serializable]
public class wrongPoints2 : MonoBehaviour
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
            collision.transform.gameObject.GetComponent<vanController2>().respawn();
        }
    }

    public virtual void Main()
    {
    }
}
