/*
 * Draws a speedometer near the bottom centre of the screen. The dial sits left of centre, and the
 * needle turns around the dial's middle according to vehicle.speed. Each pass works out positions
 * again from the current screen size, so the dial follows any resize.
 */
using System;
using UnityEngine;

[Serializable]
public class VehicleGUI : MonoBehaviour
{
    public virtual void Start()
    {
        mainSkin = Resources.Load("realSkin") as GUISkin;
        tBoxSizex = 300;
        tBoxSizey = 40;
    }

    public virtual void OnGUI()
    {
        GUI.skin = mainSkin;
        dialPos.x = Screen.width / 2 - dialTex.width - 150;
        dialPos.y = Screen.height - dialTex.height + 70;
        tachPos.x = dialPos.x + dialTex.width;
        tachPos.y = dialPos.y;
        speed = vehicle.speed;
        GUI.DrawTexture(new Rect(dialPos.x, dialPos.y, dialTex.width, dialTex.height), dialTex);
        Vector2 pivotPoint = new Vector2(dialPos.x + dialTex.width / 2, dialPos.y + dialTex.height / 2);
        // The GUI matrix is saved before RotateAroundPivot and put back afterwards, so the
        // rotation only affects the needle.
        Matrix4x4 savedMatrix = GUI.matrix;
        float speedPerc = speed / topSpeed;
        // Mathf.Lerp clamps speedPerc to 0..1, so the needle stops at the end angles. For example,
        // speed 50, topSpeed 100, stopAngle -120 and topSpeedAngle 120 give 0 degrees.
        float rotation = Mathf.Lerp(stopAngle, topSpeedAngle, speedPerc);
        GUIUtility.RotateAroundPivot(rotation, pivotPoint);
        // The needle's left edge starts at the pivot and is centred vertically, so it turns around
        // that end.
        GUI.DrawTexture(new Rect(pivotPoint.x, pivotPoint.y - needleTex.height / 2, needleTex.width, needleTex.height), needleTex);
        GUI.matrix = savedMatrix;
    }

    #region Instance fields
    public Texture2D dialTex;

    public Texture2D needleTex;

    public Texture2D tachTex;

    public Texture2D tachNeed;

    private Vector2 dialPos;

    private Vector2 tachPos;

    public float topSpeed;

    public float topRPM;

    public float stopAngle;

    public float topSpeedAngle;

    public float speed;

    public float rpm;

    public ZenrodorTruck vehicle;

    private int tBoxSizex;

    private int tBoxSizey;

    private GUISkin mainSkin;
    #endregion
}
