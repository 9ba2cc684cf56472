/*
 * Runs a directions game. Each round it picks one of eight random directions, shows it, waits for
 * a matching axis input, and then moves the workers object toward a target offset in that
 * direction. A wrong key shows a scolding message for three seconds before the next round. Play
 * pauses while Dialogue is showing. After maxProgression moves it shows a win message and later
 * quits, and autoMode skips input and sets 100 rounds.
 */
using System;
using UnityEngine;

[Serializable]
public class solarScript : MonoBehaviour
{
	public float waitTime = 0;
	private GameObject[] course;
	public GameObject[] course1;
	public GameObject[] course2;
	/// <summary>
	/// Move length per round; the slight directions use units/2, which is integer division and
	/// gives 2, not 2.5.
	/// </summary>
	private int units = 5;
	public GameObject workers;
	public int spd = 5;
	/// <summary>
	/// Round phase: 1 picks a direction, 2 waits for input, 3 moves or rejects, and 4 waits after a
	/// wrong answer.
	/// </summary>
	private int step = 1;
	private bool canPlay = true;
	private bool menuOpened;
	private bool giveDirections;
	private float timer;
	private string dir;
	private int progression;
	private int maxProgression;
	
	private bool correctInput;
	
	private bool beMad;
	
	private bool messageShown;
	
	public bool autoMode;
	
	public Vector3 targetDir;
	
	private Vector2 reflectionOffset = new Vector2(0, 0);
	private Texture reflectionTexture;
			


	public void Start() 
	{
		if(autoMode)
		{
			maxProgression = 100;
		}
		else
		{
			// Random.Range with ints excludes the maximum, so a manual game runs 5, 6 or 7 rounds.
			maxProgression = UnityEngine.Random.Range(5, 8); //May want 8 programatically passed in as an arg, currently leaving as a magic number
		}
	}
	
	private float dist;
	
	public void Update ()
	{
		// Play advances only while no Dialogue is showing; OnGUI also reads menuOpened to draw the
		// dialogue.
		menuOpened = Dialogue.isShowing;
		if(canPlay && !menuOpened)
		{
		
		switch(step)
		{
			case 1: //Give a direction
				beMad = false;
				correctInput = false;
				if(progression < maxProgression)
				{
					giveDirections = true;
					timer = Time.time + waitTime;
					// Draws 0 to 7, one value per direction.
					int direction = UnityEngine.Random.Range(0, 8); //May want 8 programatically passed in
					if(direction == 0)
					{
						dir = "up";
						targetDir = workers.transform.position;
						targetDir.z += units;
						dist = Vector3.Distance(workers.transform.position, GameObject.Find("top").transform.position);
						print(dist + "going up");
						// A direction is accepted only if the named edge marker is at least the
						// move length plus 2 away; otherwise step stays 1 and a new direction is
						// drawn next frame. Example: 6 from top rejects up (4 < 5) but allows
						// slightly up (4 >= 2).
						if(dist - 2 >= (units))
							step = 2;
					}
					else if(direction == 1)
					{
						dir = "slightly up";
						targetDir = workers.transform.position;
						targetDir.z += units/2;
						dist = Vector3.Distance(workers.transform.position, GameObject.Find("top").transform.position);
						print(dist + "going slightly up");
						if(dist - 2 >= (units /2))
							step = 2;
					}
					else if(direction == 2)
					{
						dir = "right";
						targetDir = workers.transform.position;
						targetDir.x += units;
						dist = Vector3.Distance(workers.transform.position, GameObject.Find("right").transform.position);
						print(dist + "going right");
						if(dist- 2 >= (units))
							step = 2;
					}
					else if(direction == 3)
					{
						dir = "slightly right";
						targetDir = workers.transform.position;
						targetDir.x += units/2;
						dist = Vector3.Distance(workers.transform.position, GameObject.Find("right").transform.position);
						print(dist + "going slightly right");
						if(dist - 2 >= (units /2))
							step = 2;
					}
					else if(direction == 4)
					{
						dir = "down";
						targetDir = workers.transform.position;
						targetDir.z -= units;
						dist = Vector3.Distance(workers.transform.position, GameObject.Find("bottom").transform.position);
						print(dist + "going down");
						if(dist - 2 >= (units))
							step = 2;
					}
					else if(direction == 5)
					{
						dir = "slightly down";
						targetDir = workers.transform.position;
						targetDir.z -= units/2;
						dist = Vector3.Distance(workers.transform.position, GameObject.Find("bottom").transform.position);
						print(dist + "going slightly down");
						if(dist - 2 >= (units /2))
							step = 2;
					}
					else if(direction == 6)
					{
						dir = "left";
						targetDir = workers.transform.position;
						targetDir.x -= units;
						dist = Vector3.Distance(workers.transform.position, GameObject.Find("left").transform.position);
						print(dist + "going left");
						if(dist - 2 >= (units))
							step = 2;
					}
					else if(direction == 7)
					{
						dir = "slightly left";
						targetDir = workers.transform.position;
						targetDir.x -= units/2;
						dist = Vector3.Distance(workers.transform.position, GameObject.Find("left").transform.position);
						print(dist + "going slightly left");
						if(dist - 2 >= (units /2))
							step = 2;
					}
				}
				else
				{
					// After the last round, the first pass opens the win dialogue; while Dialogue
					// reports showing, the final branch of Update sets messageShown, and a later
					// pass with it closed quits.
					if(!messageShown)
						Dialogue.showString("You win!!");
					else
						Application.Quit();
				}
				
				break;
			
			case 2: //Wait for player input
				
				// Auto mode marks every round correct without waiting for keys.
				if(autoMode)
				{
					giveDirections = false;
					correctInput = true;
					step = 3;
					break;
				}
				
				// A matching axis sign is a correct answer and any other key is wrong; the slight
				// directions take the same input as the full ones.
				switch(dir)
				{
					case "up":
						if(Input.GetAxis("Vertical") > 0)
						{
							giveDirections = false;
							correctInput = true;
							step = 3;
						}
						else if(Input.anyKey)
						{
							giveDirections = false;
							correctInput = false;
							step = 3;
						}
						break;
					
					case "slightly up":
						if(Input.GetAxis("Vertical") > 0)
						{
							giveDirections = false;
							correctInput = true;
							step = 3;
						}
						else if(Input.anyKey)
						{
							giveDirections = false;
							correctInput = false;
							step = 3;
						}
						break;
						
					case "right":
						if(Input.GetAxis("Horizontal") > 0)
						{
							giveDirections = false;
							correctInput = true;
							step = 3;
						}
						else if(Input.anyKey)
						{
							giveDirections = false;
							correctInput = false;
							step = 3;
						}
						break;
					
					case "slightly right":
						if(Input.GetAxis("Horizontal") > 0)
						{
							giveDirections = false;
							correctInput = true;
							step = 3;
						}
						else if(Input.anyKey)
						{
							giveDirections = false;
							correctInput = false;
							step = 3;
						}
						break;
						
					case "down":
						if(Input.GetAxis("Vertical") < 0)
						{
							giveDirections = false;
							correctInput = true;
							step = 3;
						}
						else if(Input.anyKey)
						{
							giveDirections = false;
							correctInput = false;
							step = 3;
						}
						break;
					
					case "slightly down":
						if(Input.GetAxis("Vertical") < 0)
						{
							giveDirections = false;
							correctInput = true;
							step = 3;
						}
						else if(Input.anyKey)
						{
							giveDirections = false;
							correctInput = false;
							step = 3;
						}
						break;
						
					case "left":
						if(Input.GetAxis("Horizontal") < 0)
						{
							giveDirections = false;
							correctInput = true;
							step = 3;
						}
						else if(Input.anyKey)
						{
							giveDirections = false;
							correctInput = false;
							step = 3;
						}
						break;
					
					case "slightly left":
						if(Input.GetAxis("Horizontal") < 0)
						{
							giveDirections = false;
							correctInput = true;
							step = 3;
						}
						else if(Input.anyKey)
						{
							giveDirections = false;
							correctInput = false;
							step = 3;
						}
						break;
				}
				
				break;
			
			case 3: //Check if they chose correctly
				if(correctInput)
				{
					// This runs every frame during the move, so the offset changes by 5 per frame,
					// not once per move.
					if(dir == "up" || dir == "slightly up")
					{
						reflectionOffset.y -= 5;
					}
					if(dir == "down" || dir == "slightly down")
					{
						reflectionOffset.y  += 5;
					}
					if(dir == "left" || dir == "slightly left")
					{
						reflectionOffset.x -= 5;
					}
					if(dir == "right" || dir == "slightly right")
					{
						reflectionOffset.x += 5;
					}
					// Moves spd units per second, so with spd 5 a full move of 5 takes about one
					// second.
					workers.transform.position = Vector3.MoveTowards(workers.transform.position, targetDir, spd * Time.deltaTime);
					
					//When it's close enough
					if(Vector3.Distance(workers.transform.position, targetDir) < 1)
					{
						progression++;
						step = 1;
					}
				}
				else
				{
					// A wrong answer starts a 3-second pause in step 4.
					step = 1;
					timer = Time.time + 3;
					step = 4;
				}
				break;
				
			case 4: //Do a fake waiting
				// beMad stays true through the pause and is cleared by the next step 1.
				if(Time.time > timer)
					step = 1;
				else
					beMad = true;
				break;
			
			default:
				//Nothing is happening
				break;
		}
		
		}
		else if(Dialogue.isShowing)
			messageShown = true;
	}
	
	public void OnGUI()
	{
		if (menuOpened)
			Dialogue.OnGUI();
		
		// Both labels share one rectangle near the lower right, 200 wide and 300 above the bottom
		// edge.
		if(giveDirections)
			GUI.Label(new Rect(Screen.width - 200, Screen.height - 300, 200, 30), "Go " + dir + "!!");
			
		if(beMad)
			GUI.Label(new Rect(Screen.width - 200, Screen.height - 300, 200, 30), "What are you doing!?");
	}
}
