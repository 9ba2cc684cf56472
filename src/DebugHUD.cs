/*
 * Shows a draggable window labelling the trashAmount of the scene's TrashController. Update reads
 * that value by name each frame, and OnGUI draws it.
 */
using UnityEngine;

[System.Serializable]
public class DebugHUD : UnityEngine.MonoBehaviour {
    public Rect dim = new Rect(10, 10, 120, 50);
    private object trashAmount;
    private string trashAmountLabel;
    private object other;
    public virtual void Start() {
        other = UnityEngine.Object.FindObjectOfType(typeof(TrashController));
        trashAmount = 0;
        trashAmountLabel = "Trash Amount: ";
    }

    public virtual void Update() {
        trashAmount = UnityScript.Lang.UnityRuntimeServices.GetProperty(other, "trashAmount");
    }

    public virtual void OnGUI() {
        // GUI.Window returns the moved rect, so storing it back in dim keeps a drag from one frame
        // to the next.
        dim = GUI.Window(0, dim, new GUI.WindowFunction(contents), "info");
    }

    public virtual void contents(int windowID) {
        // The top 60 pixels of the window, across its whole width, act as the drag handle.
        GUI.DragWindow(new Rect(0, 0, 10000, 60));
        UnityScript.Lang.UnityRuntimeServices.Invoke(typeof(GUI), "Label", new object[] {new Rect(10, 10, dim.width, dim.height), ((string)(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", trashAmountLabel, trashAmount)))}, typeof(MonoBehaviour));
    }

    public virtual void Main() {
    }
}
