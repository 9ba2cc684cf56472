/*
 * Moves the object up and down by 0.01 units per frame, with height as a step counter: it rises
 * until height passes 250, then sinks until height passes -250.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class VerticalBobber : MonoBehaviour
{
    public bool moveUp;

    public int height;

    public VerticalBobber()
    {
        moveUp = true;
    }

    public virtual void Update()
    {
        if (moveUp)
        {
            transform.Translate(0, 0.01f, 0);
            height = height + 1;
        }

        if (height > 250)
        {
            moveUp = false;
        }

        // Checked after the flip, so on the turning frame the object moves up and back down.
        if (!moveUp)
        {
            transform.Translate(0, -0.01f, 0);
            height = height - 1;
        }

        if (height < -250)
        {
            moveUp = true;
        }
    }
}
