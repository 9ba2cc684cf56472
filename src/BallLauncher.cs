/*
 * Replaces a ball that hits this object with a new one spawned just ahead of warpOut, launched
 * with forces scaled from the old ball's speed.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class BallLauncher : MonoBehaviour
{
    public GameObject prefab;

    public GameObject warpOut;

    public BallLauncher()
    {
    }

    public virtual void OnCollisionEnter(Collision collision)
    {
        if (collision.transform.gameObject.name == "Ball(Clone)")
        {
            // Read before Destroy so the forward and upward forces can use its z and y components,
            // each times 67.5.
            Vector3 velocity = collision.rigidbody.velocity;
            Destroy(collision.transform.gameObject);
            GameObject ball = (GameObject) Instantiate(prefab, warpOut.transform.position + new Vector3(0, 1, 1), warpOut.transform.rotation);
            ball.rigidbody.AddForce(transform.forward * velocity.z * 7.5f * 9);
            ball.rigidbody.AddForce(transform.up * velocity.y * 7.5f * 9);
            ball.rigidbody.AddTorque(100, 0, 0);
        }
    }
}
