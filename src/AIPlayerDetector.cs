/*
 * Halts the linked AICar while a collider tagged Player or AI enters this trigger, and lets it
 * move again when such a collider leaves.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class AIPlayerDetector : MonoBehaviour
{
    public AICar vehicle;

    public AIPlayerDetector()
    {
    }

    public virtual void OnTriggerEnter(Collider hit)
    {
        if (hit.tag == "Player" || hit.tag == "AI")
        {
            vehicle.stop = true;
        }
    }

    public virtual void OnTriggerExit(Collider hit)
    {
        if (hit.tag == "Player" || hit.tag == "AI")
        {
            vehicle.stop = false;
        }
    }
}
