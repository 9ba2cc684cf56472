/*
 * Treats three particle emitters as one explosion. Start enables them, clears leftover particles
 * and stops emission. The Fire coroutine then turns emission on for 0.3 seconds and off again.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityScript.Lang;
using System.Collections;

[Serializable]
public class ExplodeWipe : MonoBehaviour
{
    public ParticleEmitter Exploder;

    public ParticleEmitter Exploder2;

    public ParticleEmitter Exploder3;

    public ExplodeWipe()
    {
    }

    public virtual void Start()
    {
        Exploder.enabled = true;
        Exploder.ClearParticles();
        Exploder.emit = false;
        Exploder2.enabled = true;
        Exploder2.ClearParticles();
        Exploder2.emit = false;
        Exploder3.enabled = true;
        Exploder3.ClearParticles();
        Exploder3.emit = false;
    }

    public virtual IEnumerator Fire()
    {
        Exploder.emit = true;
        Exploder2.emit = true;
        Exploder3.emit = true;
        // Particles emitted in this window live on after emission stops.
        yield return new WaitForSeconds(0.3f);
        Exploder.emit = false;
        Exploder2.emit = false;
        Exploder3.emit = false;
    }
}
