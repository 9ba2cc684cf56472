/*
 * Shows a short-lived score popup that fades out and then destroys itself. Awake tags each
 * instance "scoreGUI" so Start can count live popups and stack the new one below and in front of
 * older ones.
 */
using System;
using UnityEngine;

[Serializable]
public class ShowScore : MonoBehaviour
{
    public ShowScore()
    {
        alpha = 1;
        d = 0.05f;
        pX = Screen.width / 2 - 150;
        pY = Screen.height / 2 - 100;
    }

    public virtual void Awake()
    {
        gameObject.tag = "scoreGUI";
    }

    public virtual void Start()
    {
        GameObject[] scoreArray = GameObject.FindGameObjectsWithTag("scoreGUI");
        // The count includes this popup, since Awake ran first. With two popups, pY moves down 10
        // pixels and dp becomes -2, so it draws above the earlier one.
        pY = pY + scoreArray.Length * 5;
        dp = 0 - scoreArray.Length;
    }

    public virtual void LateUpdate()
    {
        // With alpha starting at 1 and d at 0.05, the popup lasts about 20 frames.
        alpha -= d;
        // A points value of zero leaves tex unset, so nothing is drawn.
        if (points > 0)
            tex = texture1;
        if (points < 0)
            tex = texture2;
        if (!(alpha > 0))
            Destroy(gameObject);
    }

    public virtual void OnGUI()
    {
        GUI.depth = dp;
        Color guiColor = GUI.color;
        guiColor.a = alpha;
        GUI.color = guiColor;
        // The texture is drawn at half its width and height.
        if (tex != null)
            GUI.Label(new Rect(pX, pY, tex.width / 2, tex.height / 2), tex);
    }

    #region Instance fields
    private float alpha;

    private float d;

    public int points;

    public Texture texture1;

    public Texture texture2;

    private Texture tex;

    private int pX;

    private int pY;

    private int dp;
    #endregion
}
