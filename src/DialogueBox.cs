/*
 * Draws a dialogue panel near the bottom of the screen that shows an image beside one page of text
 * at a time, paged with the arrow keys or on-screen arrow buttons. On the "repower_recycleGame"
 * level, a difficulty window is drawn until a choice sets pickLevel. The choice is written into a
 * component found by name. After that, the pages handed to showMessage are displayed until the
 * player steps past the last one.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class DialogueBox : MonoBehaviour
{
	public Texture mainImage;

	public UnityScript.Lang.Array arrayList;

	public bool controllable = true;

	private int boxWidth = Screen.width - 10;

	private int boxHeight = 320;

	private int strLength = 1;

	private int strMinLength;

	private int maxLength;

	public int currentString;

	private GUIStyle guiStyle;

	public bool lockValue = true;

	private String showString;

	private bool show;

	public GUIStyle textStyle;

	public bool pickLevel;

	public virtual void Start()
	{
		// With strLength at 1, maxLength starts at 0, so only page 0 is reachable until
		// showMessage sets the real page count.
		maxLength = strLength - 1;
		currentString = 0;
	}

	public virtual void Update()
	{
		if (currentString < strMinLength)
		{
			lockValue = true;
		}
		if (controllable)
		{
			if (Input.GetKeyUp(KeyCode.LeftArrow))
			{
				moveLeft();
			}
			if (Input.GetKeyUp(KeyCode.RightArrow))
			{
				moveRight();
			}
		}
	}

	public virtual bool showing()
	{
		return show;
	}

	public virtual void moveLeft()
	{
		if (currentString > strMinLength)
		{
			currentString = currentString - 1;
		}
	}

	public virtual void moveRight()
	{
		// With three pages, maxLength is 2, so pressing right on page 2 resets to page 0, hides
		// the box and clears lockValue.
		if (currentString == maxLength)
		{
			currentString = 0;
			show = false;
			lockValue = false;
		}
		else if (currentString < maxLength)
		{
			currentString = currentString + 1;
		}
	}

	public virtual void OnGUI()
	{
		// lockValue is reset to true on every GUI pass, so the false set by moveRight lasts only
		// until the next OnGUI call.
		lockValue = true;
		boxWidth = Screen.width - 20;
		boxHeight = 320;
		int offsetX = 10;
		// The box sits 10 pixels above the bottom edge, so a 1080-pixel-high screen gives an
		// offsetY of 750.
		int offsetY = Screen.height - (boxHeight + 10);
		if (!pickLevel && Application.loadedLevelName == "repower_recycleGame")
		{
			GUILayout.BeginArea(new Rect(offsetX, offsetY, boxWidth, boxHeight));
			GUILayout.BeginVertical("box");
			GUILayout.BeginHorizontal(GUILayout.Height(boxHeight - 100));
			GUILayout.Box(mainImage, GUILayout.Width(256f), GUILayout.Height(256f));
			GUILayout.FlexibleSpace();
			// This branch stops drawing once levels sets pickLevel, so the difficulty window
			// disappears after one choice.
			GUILayout.Window(0, new Rect(offsetX + 284, offsetY + 4, boxWidth, 256f), levels, string.Empty, GUILayout.Width(boxWidth - 300));
			GUILayout.EndHorizontal();
			GUILayout.EndVertical();
			GUILayout.EndArea();
		}
		if (show && pickLevel)
		{
			GUILayout.BeginArea(new Rect(offsetX, offsetY, boxWidth, boxHeight));
			GUILayout.BeginVertical("box");
			GUILayout.BeginHorizontal(GUILayout.Height(boxHeight - 100));
			GUILayout.Box(mainImage, GUILayout.Width(256f), GUILayout.Height(256f));
			GUILayout.FlexibleSpace();
			// The page is an untyped array element, so the Box overload is chosen at run time
			// through a dynamic invoke.
			UnityRuntimeServices.Invoke(typeof(GUILayout), "Box", new object[4]
			{
				arrayList[currentString],
				textStyle,
				GUILayout.Width(800f),
				GUILayout.Height(256f)
			}, typeof(MonoBehaviour));
			GUILayout.EndHorizontal();
			if (controllable)
			{
				GUILayout.BeginHorizontal();
				GUILayout.FlexibleSpace();
				if (GUILayout.Button("<-", GUILayout.ExpandWidth(false), GUILayout.Width(128f)))
				{
					moveLeft();
				}
				if (GUILayout.Button("->", GUILayout.ExpandWidth(false), GUILayout.Width(128f)))
				{
					moveRight();
				}
				GUILayout.EndHorizontal();
			}
			GUILayout.EndVertical();
			GUILayout.EndArea();
		}
	}

	public virtual void levels(int windowId)
	{
		GUILayout.Box("Please select your difficulty");
		if (GUILayout.Button("Easy"))
		{
			// Each difficulty button sets selectedLevel and a level number of 1, 2 or 3 on the
			// found component through late-bound property writes.
			RuntimeServices.SetProperty(GameObject.Find("RecycleController").GetComponent("recycleController"), "selectedLevel", true);
			RuntimeServices.SetProperty(GameObject.Find("RecycleController").GetComponent("recycleController"), "level", 1);
			pickLevel = true;
		}
		if (GUILayout.Button("Medium"))
		{
			RuntimeServices.SetProperty(GameObject.Find("RecycleController").GetComponent("recycleController"), "selectedLevel", true);
			RuntimeServices.SetProperty(GameObject.Find("RecycleController").GetComponent("recycleController"), "level", 2);
			pickLevel = true;
		}
		if (GUILayout.Button("Hard"))
		{
			RuntimeServices.SetProperty(GameObject.Find("RecycleController").GetComponent("recycleController"), "selectedLevel", true);
			RuntimeServices.SetProperty(GameObject.Find("RecycleController").GetComponent("recycleController"), "level", 3);
			pickLevel = true;
		}
	}

	public virtual void showMessage(UnityScript.Lang.Array arr, Texture mImage)
	{
		// Calls made while a message is already showing are ignored, so the pages being read are
		// not replaced.
		if (!show)
		{
			arrayList = arr;
			mainImage = mImage;
			maxLength = arr.length - 1;
			show = true;
		}
	}

	public virtual void Main()
	{
	}
}
