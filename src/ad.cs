/*
 * Runs the fuel-cell assembly game. Parts spawn at pos on a timer and move along a belt; the
 * player drags one with the mouse and drops it on a Need1 to Need3 target, which puts a fresh part
 * of that type in the matching slot. When the three slots hold types 1, 2 and 3 in order,
 * LateUpdate counts a cell and animates the parts into a whole cell. Play ends at maxCells or when
 * easyTimer finishes; goLoad then hands Update to a dialogue sequence by step that awards a bonus
 * and loads the next scene. Outline and fGUI read this component's fields.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang.Runtime;
using Array = UnityScript.Lang.Array;

[Serializable]
public class ad : MonoBehaviour
{
	public Camera gameCamera 	;
	public Transform marker ;
	public int dist = 100 ;
	/// <summary>
	/// mask and selectMask start as layer numbers and Start turns them into bit masks, e.g. 8
	/// becomes 1 &lt;&lt; 8 = 256.
	/// </summary>
	public int mask = (8) ;
	public int selectMask = (9) ;
	public Transform pos ;
	public GameObject pGUI ;
	public Transform hold1 ;
	public Transform hold2 ;
	public Transform hold3 ;
	/// <summary>
	/// Three slots with indexes 0 to 2 matching Need1 to Need3 and hold1 to hold3; a null or
	/// destroyed entry counts as empty.
	/// </summary>
	public GameObject[] LayArr ;
	/// <summary>
	/// shuffle only pushes to this list; destroyed parts stay in it and are skipped by the null
	/// check in ConveyerBelt.
	/// </summary>
	public Array startArr = ( new Array() );
	/// <summary>
	/// Spacing between finished cells: spawnWholeCell puts cell n at x = initialX + (n - 1) * 4.
	/// </summary>
	float wholeCellWidth = (4);
	public Transform[] posArr ;
	public Transform[] holdArr ;
	public Transform spawnPoint ;
	public int spawnPos ;
	public GameObject CellType1 ;
	public GameObject CellType2 ;
	public GameObject CellType3 ;
	public GameObject CellType4 ;
	public GameObject wholeCell ;
	public Material eMaterial ;
	public bool select ;
	GameObject selected ;
	FCInteract inter ;
	int interType ;
	GameObject PreCell ;
	float initialX = (-20);
	Vector3 initialLocation ;
	bool gameOver ;
	float spawnTimer ;
	float spawnInterval = (0.5f);
	int moveSpeed = (15);
	public Ray ray ;
	public int completedCells ;
	public int maxCells = (27);
	public int finishedCells ;
	GameObject[] cArray ;
	string lvl ;
	bool nextStage ;
	public object ding ;
	object gameStart ;
	/// <summary>
	/// Ending stage: 0 and 2 show a message, 1 gives the bonus and loads lvl.
	/// </summary>
	int step ;
	
	/// <summary>
	/// Built here because a C# field initializer cannot read another instance field such as
	/// initialX.
	/// </summary>
	public ad()
	{
		initialLocation = new Vector3(initialX, 0, 13.5f);
	}
	
	public virtual  void Start()
	{
		gameStart = false;
		ding = Resources.Load("ZapperHit") ;
		holdArr = new Transform[3]{hold1, hold2, hold3};
		select = false;
		mask = (1) << mask;
		selectMask = (1) << selectMask;
		spawnTimer = Time.time + spawnInterval;
		// One part spawns right away; after that Update spawns one each time spawnTimer is
		// reached.
		shuffle();
		if(!Dialogue.okPressed)	Dialogue.showMessage(new Array(new string[]{"You'll need to match the correct parts of the Hydrogen fuel cell to make fuel cells."}), "drV");
		// Chooses which scene the bonus step loads at the end.
		if(utils.lastLoaded == "repower_openWorld") lvl = "repower_openWorld" ;
		else lvl = "repower_driving6" ;
	}
	
	public virtual  void  OnGUI (){
		GUIFunctions.drawHUD();
		 	if(Dialogue.isShowing || Dialogue.showObjective)	Dialogue.OnGUI();
	}
	
	public virtual  void  Update (){
		if(Input.GetKeyUp(KeyCode.Escape))	Application.Quit() ;
		 		if(Input.GetKeyUp(KeyCode.F5))
		{
			Screen.lockCursor = false;
			goLoad();
		}
		Dialogue.setObjective("Completed Cells: " + finishedCells + "/7");
		// nextStage is set only by goLoad. In each case a dialogue shows until OK is pressed, then
		// the sequence moves on: 0 goes to 1, 2 goes back to 1, and 1 awards 20 points and 15
		// money and asks CamFader to fade-load lvl.
		if(nextStage)
		{
			switch(step)
			{
				case 0 :
					if(!Dialogue.okPressed && finishedCells == 7)	Dialogue.showMessage(new Array(new string[]{"Great!! Our Hydrogen fuel cell facility is complete!!", "Now that we have the fuel cells built, we need Hydrogen for fuel.", "Quickly! Back to the Hydrogen Production Facility! There is little time for dallying or lollygagging."}), "drV");
					else if(!Dialogue.okPressed)	Dialogue.showMessage(new Array(new string[]{"Great!! Our Hydrogen fuel cell facility is nearly complete. I'll take it from here.", "Now that we have the fuel cells built, we need Hydrogen for fuel.", "Quickly! Back to the Hydrogen Production Facility! There is little time for dallying or lollygagging."}), "drV");
					else 
					{
						step += 1;
					}
					break;
				case 1 :
					if(!Dialogue.okPressed)	Dialogue.showFeedback("Level Bonus", 20, 15);
					else
					{
						utils.addComPoints(20);
						utils.addMoney(15);
						Dialogue.okPressed = false;
						UnityRuntimeServices.Invoke(GetComponent("CamFader"), "fadeLoad", new object[]{lvl}, typeof(MonoBehaviour));
					}
					break;
				case 2 :
					if(!Dialogue.okPressed)	Dialogue.showMessage(new Array(new string[]{"Thanks for helping us out. It's always a pleasure working with you","Here's a little something for your troubles."}),"powerplant");
					else step = 1;
					break;
			}
		}
		// An OK press before nextStage marks the game as started and starts the 90-second
		// easyTimer.
		if(Dialogue.okPressed && !nextStage)
		{
			gameStart = true;
			UnityRuntimeServices.Invoke(GetComponent("easyTimer"), "startTimer", new object[]{90, true}, typeof(MonoBehaviour));
		}
		if(completedCells >= maxCells || RuntimeServices.ToBool(RuntimeServices.Invoke(GetComponent("easyTimer"), "isFinished", new object[0])))
		{
			UnityRuntimeServices.Invoke(GetComponent("easyTimer"), "finOff", new object[0], typeof(MonoBehaviour));
			gameOver = true;
		}
		if(gameOver && !nextStage)
		{
			// The end sequence waits until finishedCells equals completedCells; the open-world
			// return shows the thank-you stage 2 first, any other level starts at stage 0.
			if(finishedCells == completedCells)
			{
				Screen.showCursor = true;
				if(lvl == "repower_openWorld") step = 2;
				else step = 0;
				gameOver = false;
				goLoad();
			}
		}
		else Dialogue.okPressed = false;
		if(!gameOver)
		{
			RaycastHit c = new RaycastHit();
			// Spawns once the current time reaches spawnTimer; e.g. with spawnTimer 10.5, a part
			// spawns at 10.52 and the next one is due at 11.02.
			if(!(Time.time < spawnTimer))
			{
				spawnTimer = Time.time + spawnInterval;
				shuffle();
			}
			// A Need marker is hidden while its slot holds a part; Unity's bool conversion treats
			// a destroyed object as false.
			if((bool)LayArr[0])	GameObject.Find("Need1").renderer.enabled = false;
			else GameObject.Find("Need1").renderer.enabled = true;
			if((bool)LayArr[1])	GameObject.Find("Need2").renderer.enabled = false;
			else GameObject.Find("Need2").renderer.enabled = true;
			if((bool)LayArr[2])	GameObject.Find("Need3").renderer.enabled = false;
			else GameObject.Find("Need3").renderer.enabled = true;
			// With nothing held, the cursor shows, the marker is parked at y = 100, and a left
			// click on a mask-layer collider carrying FCInteract picks it up once gameStart is
			// true.
			if(!select)
			{
				Screen.showCursor = true;
				this.marker.position = new Vector3(0, 100, 0);
				ray = gameCamera.ScreenPointToRay(Input.mousePosition);
				if(Physics.Raycast(ray, out c, dist, mask) && RuntimeServices.ToBool(gameStart) && Input.GetMouseButtonDown(0) && RuntimeServices.ToBool(RuntimeServices.Invoke(c.collider.gameObject, "GetComponent", new object[]{"FCInteract"})))
				{
					select = true;
					inter = (FCInteract) RuntimeServices.Coerce(c.collider.gameObject.GetComponent(typeof(FCInteract)), typeof(FCInteract));
					interType = inter.Interact();
					selected = (GameObject) RuntimeServices.Coerce(c.collider.gameObject, typeof(GameObject));
					RuntimeServices.SetProperty(selected.GetComponent("FCInteract"), "select", true);
					// Clearing snap means a drop only counts if a new target is touched during
					// this drag.
					if((bool)RuntimeServices.GetProperty(selected.GetComponent("FCInteract"), "snap"))	RuntimeServices.SetProperty(selected.GetComponent("FCInteract"), "snap", false);
				}
			}
			else
			{
				Screen.showCursor = false;
				// The held part follows the mouse axes in world X and Z, and the marker floats 6
				// units above it.
				selected.transform.Translate(new Vector3(Input.GetAxis("Mouse X"), 0, Input.GetAxis("Mouse Y")), Space.World);
				this.marker.position = new Vector3(selected.transform.position.x, selected.transform.position.y + 6, selected.transform.position.z);
				if(Input.GetMouseButtonUp(0))
				{
					// On release with snap set, interType picks the prefab and snapTo picks the
					// slot; a snapTo other than Need1 to Need3 leaves slot 0, and an interType
					// outside 1 to 4 keeps whatever PreCell last held. Without snap the dragged
					// part is only destroyed.
					if((bool)RuntimeServices.GetProperty(selected.GetComponent("FCInteract"), "snap"))
					{
						select = false;
						switch(interType)
						{
							case 1 :
								PreCell = CellType1;
								break;
							case 2 :
								PreCell = CellType2;
								break;
							case 3 :
								PreCell = CellType3;
								break;
							case 4 :
								PreCell = CellType4;
								break;
							default :
								print("WTF?" + interType);
								break;
						}
						string snapTo = (string) RuntimeServices.Coerce(RuntimeServices.GetProperty(selected.GetComponent("FCInteract"), "snapTo"), typeof(string));
						int slot = default(int);
						switch(snapTo)
						{
							case "Need1" :
								slot = 0;
								break;
							case "Need2" :
								slot = 1;
								break;
							case "Need3" :
								slot = 2;
								break;
							default :
								break;
						}
						// Any part already in the slot is replaced by a new instance placed at
						// that slot's hold position.
						if(LayArr[slot] != null)
						{
							Destroy(LayArr[slot]);
						}
						LayArr[slot] = (GameObject) Instantiate(PreCell);
						LayArr[slot].transform.position = holdArr[slot].transform.position;
						select = false;
						Destroy(selected);
					}
					else
					{
						select = false;
						Destroy(selected);
					}
				}
			}
			// Copies startArr into a typed array each frame so ConveyerBelt can take GameObject[].
			GameObject[] tArr = new GameObject[startArr.length];
			for(int i = 0; i < startArr.length; i++)	tArr[i] = (GameObject) RuntimeServices.Coerce(startArr[i], typeof(GameObject));
			ConveyerBelt(tArr);
		}
	}
	
	/// <summary>
	/// Spins the marker at 100 degrees per second. A win counts a cell, plays the ding, adds 5
	/// money and destroys the slot parts; once destroyed they compare equal to null, so checkWin is
	/// false again on later frames.
	/// </summary>
	public virtual  void  LateUpdate (){
		marker.Rotate(0, Time.deltaTime * 100, 0);
		if(checkWin())
		{
			completedCells += 1;
			GetComponent<AudioSource>().PlayOneShot((AudioClip) RuntimeServices.Coerce(ding, typeof(AudioClip)));
			utils.addMoney(5);
			Destroy(LayArr[0]);
			Destroy(LayArr[1]);
			Destroy(LayArr[2]);
			print("spawning whole cell: " + completedCells);
			spawnWholeCell();
		}
	}
	
	/// <summary>
	/// True only when no slot is empty and the slots hold types 1, 2 and 3 in that order; e.g.
	/// types 1, 3, 2 give false, and a type 4 part never wins.
	/// </summary>
	public virtual  bool checkWin()
	{
		return (getEmptyCell(LayArr) < 0 ? (!(RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(LayArr[0].GetComponent("FCInteract"), "FCType"), 1) && RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(LayArr[1].GetComponent("FCInteract"), "FCType"), 2) && RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(LayArr[2].GetComponent("FCInteract"), "FCType"), 3)) ? 0 : 1) : 0)!=0;
	}
	
	/// <summary>
	/// Returns the index of the first null or destroyed entry, or -1 when all are filled; e.g. [a,
	/// null, b] gives 1.
	/// </summary>
	public virtual  int getEmptyCell( GameObject[] arr  )
	{
		var i = 0;
		for (; i < Extensions.get_length(arr); i++)
		{
			if(arr[i] == null)
			{
				return i;
			}
		}
		return -1;
	}
	
	/// <summary>
	/// Moves each part not being held along world +X at moveSpeed units per second, e.g. 15 units
	/// in one second, and destroys parts whose respawn flag was set by a "spawn" trigger.
	/// </summary>
	public virtual  void ConveyerBelt( GameObject[] arr  )
	{
		for(int i = 0; i < Extensions.get_length(arr); i++)
		{
			if(arr[i] != null && !(bool)RuntimeServices.GetProperty(arr[i].GetComponent("FCInteract"), "select"))
			{
				arr[i].transform.Translate(new Vector3(Time.deltaTime * moveSpeed, 0, 0), Space.World);
				if((bool)RuntimeServices.GetProperty(arr[i].GetComponent("FCInteract"), "respawn"))
				{
					Destroy(arr[i]);
				}
			}
		}
	}
	
	/// <summary>
	/// Same random choice as shuffle but returns the instance instead of storing it. Range(0, 4)
	/// gives 0 to 3, so types 1 to 3 spawn turned 90 degrees about Y and type 4 at 0.
	/// </summary>
	public virtual  GameObject spawnRandom()
	{
		int i = UnityEngine.Random.Range(0, 4);
		int rot = 0;
		switch(i)
		{
			case 0 :
				PreCell = CellType1;
				rot = 90;
				break;
			case 1 :
				PreCell = CellType2;
				rot = 90;
				break;
			case 2 :
				PreCell = CellType3;
				rot = 90;
				break;
			case 3 :
				PreCell = CellType4;
				break;
			default :
				print("GFD");
				break;
		}
		// pos is turned first because Instantiate copies its rotation.
		pos.eulerAngles = new Vector3(0, rot, 0);
		return (GameObject) Instantiate(PreCell, new Vector3(pos.position.x, pos.position.y, pos.position.z), new Quaternion(pos.rotation.x, pos.rotation.y, pos.rotation.z, pos.rotation.w));
	}
	
	/// <summary>
	/// Picks a random part as spawnRandom does and pushes it onto startArr, where ConveyerBelt
	/// moves it.
	/// </summary>
	public virtual  void shuffle()
	{
		int i;
		int rot = 0;
		i = UnityEngine.Random.Range(0, 4);
		switch(i)
		{
			case 0 :
				PreCell = CellType1;
				rot = 90;
				break;
			case 1 :
				PreCell = CellType2;
				rot = 90;
				break;
			case 2 :
				PreCell = CellType3;
				rot = 90;
				break;
			case 3 :
				PreCell = CellType4;
				break;
			default :
				print("GFD");
				break;
		}
		pos.eulerAngles = new Vector3(0, rot, 0);
		startArr.push(Instantiate(PreCell, new Vector3(pos.position.x, pos.position.y, pos.position.z), new Quaternion(pos.rotation.x, pos.rotation.y, pos.rotation.z, pos.rotation.w)));
	}
	
	/// <summary>
	/// Spawns copies of parts 1 to 3 at the hold positions and a whole cell at the next column,
	/// then gives each part an animate component that moves it at 75 toward the whole cell,
	/// stopping within 1 unit.
	/// </summary>
	public virtual  void spawnWholeCell()
	{
		var part1 = (GameObject) Instantiate(CellType1, hold1.transform.position, CellType1.transform.rotation);
		var part2 = (GameObject) Instantiate(CellType2, hold2.transform.position, CellType2.transform.rotation);
		var part3 = (GameObject) Instantiate(CellType3, hold3.transform.position, CellType3.transform.rotation);
		// LateUpdate has already counted the new cell, so the first cell sits at x = -20 and the
		// third at -20 + 2 * 4 = -12.
		initialLocation.x = initialX + (completedCells - 1) * wholeCellWidth;
		// wholeCell now refers to the new instance, so the next call copies this instance.
		wholeCell = (GameObject) Instantiate(wholeCell, initialLocation, Quaternion.identity);
		// Disabling FCInteract stops trigger events from changing flags on parts that are only
		// being animated.
		RuntimeServices.SetProperty(part1.GetComponent("FCInteract"), "enabled", false);
		RuntimeServices.SetProperty(part2.GetComponent("FCInteract"), "enabled", false);
		RuntimeServices.SetProperty(part3.GetComponent("FCInteract"), "enabled", false);
		part1.AddComponent(typeof(animate));
		part2.AddComponent(typeof(animate));
		part3.AddComponent(typeof(animate));
		RuntimeServices.SetProperty(part1.GetComponent(typeof(animate)), "moveSpeed", 75);
		RuntimeServices.SetProperty(part2.GetComponent(typeof(animate)), "moveSpeed", 75);
		RuntimeServices.SetProperty(part3.GetComponent(typeof(animate)), "moveSpeed", 75);
		RuntimeServices.SetProperty(part1.GetComponent(typeof(animate)), "endDistance", 1);
		RuntimeServices.SetProperty(part2.GetComponent(typeof(animate)), "endDistance", 1);
		RuntimeServices.SetProperty(part3.GetComponent(typeof(animate)), "endDistance", 1);
		RuntimeServices.SetProperty(part1.GetComponent(typeof(animate)), "targetLocation", initialLocation);
		RuntimeServices.SetProperty(part2.GetComponent(typeof(animate)), "targetLocation", initialLocation);
		RuntimeServices.SetProperty(part3.GetComponent(typeof(animate)), "targetLocation", initialLocation);
		RuntimeServices.SetProperty(part1.GetComponent(typeof(animate)), "eMaterial", eMaterial);
		RuntimeServices.SetProperty(part2.GetComponent(typeof(animate)), "eMaterial", eMaterial);
		RuntimeServices.SetProperty(part3.GetComponent(typeof(animate)), "eMaterial", eMaterial);
		RuntimeServices.SetProperty(part1.GetComponent(typeof(animate)), "wholeObject", wholeCell);
		RuntimeServices.SetProperty(part2.GetComponent(typeof(animate)), "wholeObject", wholeCell);
		RuntimeServices.SetProperty(part3.GetComponent(typeof(animate)), "wholeObject", wholeCell);
	}
	
	/// <summary>
	/// Resets Dialogue and sets nextStage, which turns on the step sequence in Update and stops the
	/// OK check that starts the timer.
	/// </summary>
	public virtual  void goLoad()
	{
		Dialogue.init();
		nextStage = true;
	}
	
	public virtual  void Main (){}
}
