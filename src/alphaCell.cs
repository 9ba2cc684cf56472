using UnityEngine;

public class alphaCell : MonoBehaviour {
	
	public float cellAlpha = 0.50f;
	
	// Update is called once per frame
	public void Update () 
	{
		Color c = renderer.material.color;
		// Writing the alpha every frame keeps it in step with changes made to cellAlpha in the
		// inspector.
		c.a = cellAlpha; //set alpha
		// Reading renderer.material makes a per-object material instance, so only this renderer
		// changes.
		renderer.material.color = c;
	}
}
