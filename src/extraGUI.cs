/*
 * Shows a difficulty menu until the player picks one, then writes the choice into the
 * recycleController on the RecycleController object every frame.
 */
using UnityEngine;

public class extraGUI : MonoBehaviour
{	
	private bool selectedLevel;
	private GameObject gO;
	private int level = 1;

	
	public void Start()
	{
		gO = GameObject.Find("RecycleController");
		// If the controller already has a level selected at start, the menu is skipped and the
		// controller's level is overwritten by this class's default of 1.
		selectedLevel = gO.GetComponent<recycleController>().selectedLevel;
	}
	
	public void Update()
	{
	
		if(selectedLevel == true)
		{
			gO.GetComponent<recycleController>().selectedLevel = true;
			gO.GetComponent<recycleController>().level = level;
		
		}
	}
	public void OnGUI()
	{
		
		// Each button maps to a level: Easy 1, Medium 2, Hard 3; after a click, the menu
		// disappears from the next GUI pass.
		if(selectedLevel == false)
		{
			GUILayout.BeginArea (new Rect(Screen.width/2-150,Screen.height/2-150,320,320));
			GUILayout.Box("Please select your difficulty");
				if (GUILayout.Button ("Easy"))
				{
					selectedLevel = true;
					level = 1;
					print("clicked");
				}
				if (GUILayout.Button ("Medium"))
				{
					selectedLevel = true;
					level = 2;
					print("clicked");
				}
				if (GUILayout.Button ("Hard"))
				{
					selectedLevel = true;
					level = 3;
					print("clicked");
				}
			GUILayout.EndArea();
		}
	}
}
