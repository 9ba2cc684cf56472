/*
 * Draws a crosshair in the middle of the screen while houseCtrl.showCrosshair is set.
 * houseCtrl.crossStyle chooses the texture: 1 uses crosshair, 2 uses crosshair2, and any other
 * value draws nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class cursorBack : MonoBehaviour
{
    public virtual void Update()
    {
        if (houseCtrl.showCrosshair)
            cursor = true;
        else
            cursor = false;
    }

    public virtual void OnGUI()
    {
        // GUI.depth 10 draws this behind GUI elements that use a lower depth.
        GUI.depth = 10;
        if (cursor)
        {
            int style = houseCtrl.crossStyle;
            // Subtracting half the texture size centres it. A 64-pixel texture on a 1920-wide
            // screen starts at x 928.
            if (style == 1)
                GUI.Label(new Rect(Screen.width / 2 - crosshair.width / 2, Screen.height / 2 - crosshair.height / 2, crosshair.width, crosshair.height), crosshair, GUIStyle.none);
            else if (style == 2)
                GUI.Label(new Rect(Screen.width / 2 - crosshair2.width / 2, Screen.height / 2 - crosshair2.height / 2, crosshair2.width, crosshair2.height), crosshair2, GUIStyle.none);
        }
    }

    #region Instance fields
    public houseController houseCtrl;

    private bool cursor;

    public Texture2D crosshair;

    public Texture2D crosshair2;
    #endregion
}
