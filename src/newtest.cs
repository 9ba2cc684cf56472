/*
 * Empty component whose Update runs each frame and does nothing.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class newtest : MonoBehaviour
{
    public newtest()
    {
    }

    public virtual void Update()
    {
    }
}
