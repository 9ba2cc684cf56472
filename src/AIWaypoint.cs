/*
 * When an AI-tagged collider enters this trigger, hands its AICar this waypoint's successor, so
 * waypoints chain into a route.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class AIWaypoint : MonoBehaviour
{
    public Transform nextWP;

    public AIWaypoint()
    {
    }

    public virtual void OnTriggerEnter(Collider hit)
    {
        if (hit.tag == "AI")
        {
            AICar car = (AICar) hit.GetComponent(typeof(AICar));
            car.nextWP = nextWP;
        }
    }
}
