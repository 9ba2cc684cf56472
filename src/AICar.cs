/*
 * Drives an AI car toward its current waypoint each physics step. The offset to nextWP becomes the
 * rigidbody velocity, clamped per axis to maxMag, and any axis that would change by more than 1
 * from the last applied velocity (magStore) changes by only 0.1. Other components steer it by
 * replacing nextWP and by setting stop, which zeroes the velocity.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class AICar : MonoBehaviour
{
    /// <summary>
    /// Read every step for both position and rotation, so it must be assigned before the first
    /// FixedUpdate.
    /// </summary>
    public Transform nextWP;

    /// <summary>
    /// Velocity applied on the last step that was not stopped; it is kept while stopped, so ramping
    /// resumes from it.
    /// </summary>
    public Vector3 magStore;

    public int maxMag;

    public bool stop;

    public bool trackMag;

    public Vector3 deltaVar;

    public AICar()
    {
        magStore = Vector3.zero;
        maxMag = 25;
    }

    public virtual void FixedUpdate()
    {
        Vector3 velocity = nextWP.transform.position - transform.position;
        if (!stop)
        {
            // Using Time.deltaTime as the Slerp fraction turns the car only part of the way toward
            // the waypoint's rotation each step.
            transform.rotation = Quaternion.Slerp(transform.rotation, nextWP.rotation, Time.deltaTime);
            // With maxMag 25, an offset of (40, -3, -60) becomes (25, -3, -25).
            velocity = new Vector3(Mathf.Clamp(velocity.x, -1 * maxMag, maxMag), Mathf.Clamp(velocity.y, -1 * maxMag, maxMag), Mathf.Clamp(velocity.z, -1 * maxMag, maxMag));

            deltaVar = velocity - magStore;
            // A jump above 1 on an axis becomes a 0.1 step from the last velocity toward the
            // clamped offset: from 0 toward 25 it goes 0.1, 0.2, and so on; from 20 toward 5, 19.9.
            if (!(Mathf.Abs(deltaVar.x) <= 1))
            {
                if (!(deltaVar.x < 0))
                {
                    velocity.x = magStore.x + 0.1f;
                }
                else
                {
                    velocity.x = magStore.x - 0.1f;
                }
            }

            if (!(Mathf.Abs(deltaVar.y) <= 1))
            {
                if (!(deltaVar.y < 0))
                {
                    velocity.y = magStore.y + 0.1f;
                }
                else
                {
                    velocity.y = magStore.y - 0.1f;
                }
            }

            if (!(Mathf.Abs(deltaVar.z) <= 1))
            {
                if (!(deltaVar.z < 0))
                {
                    velocity.z = magStore.z + 0.1f;
                }
                else
                {
                    velocity.z = magStore.z - 0.1f;
                }
            }

            rigidbody.velocity = velocity;
            magStore = velocity;
        }
        else
        {
            rigidbody.velocity = Vector3.zero;
        }

        if (trackMag)
        {
            // Prints the clamped and ramped velocity, or the raw offset when stopped.
            print(velocity.magnitude);
        }
    }
}
