/*
 * Draws a testing button in a 300-pixel square area; content must be called during OnGUI.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class Dialogues : MonoBehaviour
{
    public Dialogues()
    {
    }

    public virtual void content()
    {
        GUILayout.BeginArea(new Rect(0, 0, 300, 300));
        GUILayout.Button("testing");
        GUILayout.EndArea();
    }
}
