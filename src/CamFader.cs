/*
 * Draws a full-screen texture whose alpha moves on each OnGUI call toward opaque or transparent,
 * giving scene fades, with an optional centred LOADING label. fadeIn and fadeOut only set the
 * direction. runFade and fadeLoad are coroutines that start a fade-out, and fadeLoad loads the
 * named level after two seconds.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class CamFader : MonoBehaviour
{
    public Texture2D fadeOutTexture;

    public float fadeSpeed;

    public int boxHeight;

    public int boxWidth;

    public int drawDepth;

    private float alpha;

    private int fadeDir;

    private bool showLoad;

    private GUISkin mainSkin;

    public CamFader()
    {
        fadeSpeed = 1.5f;
        drawDepth = -10;
        alpha = 1f;
        fadeDir = -1;
    }

    public virtual void OnGUI()
    {
        GUI.skin = mainSkin;
        // At fadeSpeed 1, set in Start, a full fade takes about one second; OnGUI can run several
        // times a frame, which speeds it up.
        alpha += fadeDir * fadeSpeed * Time.deltaTime;
        alpha = Mathf.Clamp01(alpha);
        Color color = GUI.color;
        color.a = alpha;
        GUI.color = color;
        GUI.depth = drawDepth;
        GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), fadeOutTexture);
        if (showLoad)
        {
            // Centres the box: with boxWidth 103 and boxHeight 25 on an 800 by 600 screen, the
            // group starts at (349, 288).
            GUI.BeginGroup(new Rect(Screen.width / 2 - boxWidth / 2, Screen.height / 2 - boxHeight / 2, boxWidth, boxHeight));
            GUI.Label(new Rect(0, 0, boxWidth, boxHeight), "LOADING...");
            GUI.EndGroup();
        }
    }

    public virtual void fadeIn()
    {
        fadeDir = -1;
    }

    public virtual void fadeOut()
    {
        fadeDir = 1;
    }

    public virtual void Start()
    {
        // Start overrides the constructor values and begins fully opaque, so each scene fades in.
        alpha = 1;
        mainSkin = (GUISkin) Resources.Load("realSkin");
        boxHeight = 25;
        boxWidth = 103;
        fadeSpeed = 1;
        fadeIn();
    }

    public virtual void Update()
    {
    }

    public virtual IEnumerator runFade()
    {
        fadeOut();
        yield return new WaitForSeconds(2);
    }

    public virtual IEnumerator fadeLoad(string lvl)
    {
        fadeOut();
        showLoad = true;
        yield return new WaitForSeconds(2);
        Application.LoadLevel(lvl);
    }
}
