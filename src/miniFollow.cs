/*
 * Runs a minimap camera that follows tar from above and draws the map inside a border in the
 * bottom-right corner. Start places the camera 100 units above the target. Update then eases only
 * x and z toward it and keeps the current height.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class miniFollow : MonoBehaviour
{
    public Transform tar;

    public int smooth;

    public Vector3 moveVector;

    public Texture miniMap;

    private Texture miniBorder;

    public miniFollow()
    {
        smooth = 5;
    }

    public virtual void Start()
    {
        miniBorder = (Texture) Resources.Load("other/camera");
        transform.position = new Vector3(tar.position.x, tar.position.y + 100, tar.position.z);
    }

    public virtual void Update()
    {
        moveVector = new Vector3(tar.position.x, transform.position.y, tar.position.z);
        // With smooth 5 at 60 frames per second, the camera closes about 8% of the gap each frame.
        transform.position = Vector3.Lerp(transform.position, moveVector, Time.deltaTime * smooth);
    }

    public virtual void OnGUI()
    {
        // The group is sized to the border loaded in Start and sits 20 pixels from the right and
        // bottom edges; the map is inset and drawn first, so the border overlaps it.
        GUI.BeginGroup(new Rect(Screen.width - miniBorder.width - 20, Screen.height - miniBorder.height - 20, miniBorder.width, miniBorder.height), string.Empty, GUIStyle.none);
        GUI.DrawTexture(new Rect(32, 32, miniBorder.width - 44, miniBorder.height - 42), miniMap, ScaleMode.ScaleAndCrop, false, 0f);
        GUI.DrawTexture(new Rect(0, 0, miniBorder.width, miniBorder.height), miniBorder);
        GUI.EndGroup();
    }

    public virtual void setTarget(Transform newTarget)
    {
        tar = newTarget;
    }
}
