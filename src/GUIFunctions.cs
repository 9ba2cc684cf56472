/*
 * Draws the player's score HUD with immediate-mode GUI and manages a wireframe box outline built
 * from 16 LineRenderer objects. drawHUD reads four counters from utils and must run during an
 * OnGUI pass, since it uses GUI calls. drawOutline and deleteOutline share the static isOutlining
 * flag: drawOutline builds lines only while the flag is false, then sets it, and deleteOutline
 * removes them only while it is true, then clears it. A new outline therefore needs deleteOutline
 * first, and the two methods find each other's objects only through the names line0 to line15.
 */
using UnityEngine;

[System.Serializable]
public class GUIFunctions : MonoBehaviour {

	/// <summary>
	/// Static, so all callers share it; it is true from a drawOutline that built lines until the
	/// next deleteOutline.
	/// </summary>
	public static bool isOutlining = false;
	
	public static void drawHUD() {
		// Both assets are loaded by path on every call; if the texture is missing, border is null
		// and the width and height reads below throw.
		Texture2D border = (Texture2D)Resources.Load("other/pointBar");
		Font myFont = (Font)Resources.Load("buttons/avgardm");
		Vector2 textPlace = new Vector2(0,25);
	
		GUIStyle bStyle = new GUIStyle();
		string playerPoints = "0";
		string playerMoney = "0";
		string playerRpoints = "0";
		string playerRcycles = "0";
	
	
		// The "0" defaults are replaced at once, so each GUI pass shows the current counter
		// values.
		playerPoints = utils.getComPoints().ToString();
		playerMoney = utils.getMoney().ToString();
		playerRpoints = utils.getRecyclePoints().ToString();
		playerRcycles = utils.getRecycles().ToString();
	
		bStyle.fontSize = 28;
		bStyle.font = myFont;
		bStyle.normal.textColor = new Color(0.79f, 1f, 0.972f, 1f);
		bStyle.fontStyle = FontStyle.Bold;
		bStyle.alignment = TextAnchor.UpperLeft;
	
		// The group sits 25 pixels below the screen's top-left corner and matches the border
		// texture's size, so the label rects inside it are relative to the texture's corner and
		// clipped to it.
		GUI.BeginGroup(new Rect(textPlace.x, textPlace.y, border.width, border.height));
		GUI.DrawTexture(new Rect(0,0, border.width, border.height), border);
	
		// Top row: points at x 120 and money at x 200, both at size 28.
		GUI.Label(new Rect(120,58, 150,50), utils.getComPoints().ToString(), bStyle);
		GUI.Label(new Rect(200,58, border.width -10, 50), playerMoney, bStyle);
		// Changing the size on the shared style affects only labels drawn after this line.
		bStyle.fontSize = 25;
		// This nested group starts 20 pixels below the texture's middle, so the second row's label
		// rects are measured from there; each BeginGroup is closed by its own EndGroup in reverse
		// order.
		GUI.BeginGroup(new Rect(0,border.height/2 + 20,border.width, border.height/2));
		GUI.Label(new Rect(104,12,120,border.height/2), playerRpoints, bStyle);
		
		GUI.Label(new Rect(178,12,190,border.height/2), playerRcycles, bStyle);
		
		GUI.EndGroup();
	
	
		GUI.EndGroup();
	}
	
	public static void deleteOutline() {
		// Does nothing unless an outline is marked as drawn, so a second call has no effect.
		if (isOutlining) {
			for (int x = 0; x < 16; x++) {
				// The lookup goes by name, so whichever active object is named line0 to line15 is
				// the one removed.
				GameObject line = GameObject.Find("line" + x);
				// Each line's material was made for it in drawOutline, so it goes with the line.
				if (line) Destroy(line.renderer.material);
				Destroy(line);
			}
			isOutlining = false;
		}
	}
	
	public static UnityScript.Lang.Array drawOutline(Vector3 objCenter, Vector3 objSize) {
		// When an outline already exists, nothing is built and the method returns null, so callers
		// must check the result.
		if (!isOutlining) {
			isOutlining = true;
			UnityScript.Lang.Array lines = new UnityScript.Lang.Array();
		    // Each segment gets its own LineRenderer with two vertices, width 0.1, green color and
		    // a new additive material, which deleteOutline destroys.
		    for (int i = 0; i < 16; i++){
		        lines.push(new GameObject("line" + i));
		        ((GameObject)lines[i]).AddComponent<LineRenderer>();
		        ((GameObject)lines[i]).GetComponent<LineRenderer>().SetVertexCount(2);
		        ((GameObject)lines[i]).GetComponent<LineRenderer>().SetWidth(0.1f, 0.1f);
		        ((GameObject)lines[i]).GetComponent<LineRenderer>().material = new Material (Shader.Find("Particles/Additive"));
		        ((GameObject)lines[i]).GetComponent<LineRenderer>().SetColors(Color.green, Color.green);
		    }
			
			// objSize is used as a half-extent: center (0,0,0) with size (1,2,3) gives a box from
			// -1 to 1 in x, -2 to 2 in y and -3 to 3 in z.
			float leftX = objCenter.x - objSize.x;
			float rightX = objCenter.x + objSize.x;
			float upY = objCenter.y + objSize.y;
			float downY = objCenter.y - objSize.y;
			// Front means the smaller z. Segments 0 to 3 trace the front rectangle and 4 to 7 the
			// back one; 8, 10, 12 and 14 join the two faces, while 9, 11, 13 and 15 lie over edges
			// already drawn by 3, 7, 5 and 1.
			float frontZ = objCenter.z - objSize.z;
			float backZ = objCenter.z + objSize.z;
			
				((GameObject)lines[0]).GetComponent<LineRenderer>().SetPosition(0, new Vector3(leftX, downY, frontZ));
				((GameObject)lines[0]).GetComponent<LineRenderer>().SetPosition(1, new Vector3(rightX, downY, frontZ));

				((GameObject)lines[1]).GetComponent<LineRenderer>().SetPosition(0, new Vector3(rightX, downY, frontZ));
				((GameObject)lines[1]).GetComponent<LineRenderer>().SetPosition(1, new Vector3(rightX, upY, frontZ));

				((GameObject)lines[2]).GetComponent<LineRenderer>().SetPosition(0, new Vector3(rightX, upY, frontZ));
				((GameObject)lines[2]).GetComponent<LineRenderer>().SetPosition(1, new Vector3(leftX, upY, frontZ));

				((GameObject)lines[3]).GetComponent<LineRenderer>().SetPosition(0, new Vector3(leftX, upY, frontZ));
				((GameObject)lines[3]).GetComponent<LineRenderer>().SetPosition(1, new Vector3(leftX, downY, frontZ));

				((GameObject)lines[4]).GetComponent<LineRenderer>().SetPosition(0, new Vector3(leftX, downY, backZ));
				((GameObject)lines[4]).GetComponent<LineRenderer>().SetPosition(1, new Vector3(rightX, downY, backZ));

				((GameObject)lines[5]).GetComponent<LineRenderer>().SetPosition(0, new Vector3(rightX, downY, backZ));
				((GameObject)lines[5]).GetComponent<LineRenderer>().SetPosition(1, new Vector3(rightX, upY, backZ));

				((GameObject)lines[6]).GetComponent<LineRenderer>().SetPosition(0, new Vector3(rightX, upY, backZ));
				((GameObject)lines[6]).GetComponent<LineRenderer>().SetPosition(1, new Vector3(leftX, upY, backZ));

				((GameObject)lines[7]).GetComponent<LineRenderer>().SetPosition(0, new Vector3(leftX, upY, backZ));
				((GameObject)lines[7]).GetComponent<LineRenderer>().SetPosition(1, new Vector3(leftX, downY, backZ));

				((GameObject)lines[8]).GetComponent<LineRenderer>().SetPosition(0, new Vector3(leftX, upY, backZ));
				((GameObject)lines[8]).GetComponent<LineRenderer>().SetPosition(1, new Vector3(leftX, upY, frontZ));

				((GameObject)lines[9]).GetComponent<LineRenderer>().SetPosition(0, new Vector3(leftX, upY, frontZ));
				((GameObject)lines[9]).GetComponent<LineRenderer>().SetPosition(1, new Vector3(leftX, downY, frontZ));

				((GameObject)lines[10]).GetComponent<LineRenderer>().SetPosition(0, new Vector3(leftX, downY, frontZ));
				((GameObject)lines[10]).GetComponent<LineRenderer>().SetPosition(1, new Vector3(leftX, downY, backZ));

				((GameObject)lines[11]).GetComponent<LineRenderer>().SetPosition(0, new Vector3(leftX, downY, backZ));
				((GameObject)lines[11]).GetComponent<LineRenderer>().SetPosition(1, new Vector3(leftX, upY, backZ));

				((GameObject)lines[12]).GetComponent<LineRenderer>().SetPosition(0, new Vector3(rightX, upY, frontZ));
				((GameObject)lines[12]).GetComponent<LineRenderer>().SetPosition(1, new Vector3(rightX, upY, backZ));

				((GameObject)lines[13]).GetComponent<LineRenderer>().SetPosition(0, new Vector3(rightX, upY, backZ));
				((GameObject)lines[13]).GetComponent<LineRenderer>().SetPosition(1, new Vector3(rightX, downY, backZ));

				((GameObject)lines[14]).GetComponent<LineRenderer>().SetPosition(0, new Vector3(rightX, downY, backZ));
				((GameObject)lines[14]).GetComponent<LineRenderer>().SetPosition(1, new Vector3(rightX, downY, frontZ));

				((GameObject)lines[15]).GetComponent<LineRenderer>().SetPosition(0, new Vector3(rightX, downY, frontZ));
				((GameObject)lines[15]).GetComponent<LineRenderer>().SetPosition(1, new Vector3(rightX, upY, frontZ));
				
			print("drawn");
			
			// The returned array holds the same GameObjects that deleteOutline later finds by
			// name.
			return lines;
		}
		return null;
	}

}
