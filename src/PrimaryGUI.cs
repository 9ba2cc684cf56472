/*
 * Draws the HUD on every GUI pass by calling GUIFunctions.drawHUD; Start only places PointPos at
 * (20, 20), and the other fields are not read here.
 */
using System;
using UnityEngine;

[Serializable]
public class PrimaryGUI : MonoBehaviour
{
    public virtual void Start()
    {
        PointPos.x = 20;
        PointPos.y = 20;
    }

    public virtual void OnGUI()
    {
        GUIFunctions.drawHUD();
    }

    #region Instance fields
    public Texture2D PointBar;

    public Vector2 PointPos;

    public GUIStyle PointFont;

    public string comPoints = "0";

    public string money = "0";

    public string recycle = "0";

    public string bottles = "0";

    private bool init;
    #endregion
}
