/*
 * Destroys its own GameObject when hit by an object named Ball(Clone) or by one named Plane.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class CollisionDestroyer : MonoBehaviour
{
    public GameObject explosion;

    public CollisionDestroyer()
    {
    }

    public virtual void Update()
    {
    }

    public virtual void OnCollisionEnter(Collision collision)
    {
        if (collision.transform.gameObject.name == "Ball(Clone)")
        {
            Destroy(gameObject);
        }

        if (collision.transform.gameObject.name == "Plane")
        {
            Destroy(gameObject);
        }
    }
}
