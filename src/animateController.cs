using UnityEngine;
using System.Collections;

public class animateController : MonoBehaviour {
	
	/// <summary>
	/// Index of the next explanation message, running 0 to 5; each ok press moves it up by one.
	/// </summary>
	public int disp;
	public bool resume;
	public bool allPause;
	public bool nextStage;
	public animateFC e1;
	public animateFC e2;
	public animateFC h1;
	public animateFC h2;
	public animateFC ox;
	public GUISkin mainSkin;

	// Use this for initialization
	public void Start () 
	{
		
		disp = 0; //set play count

		resume = false; //set resume to false
		allPause = false; //set allPause to false
		nextStage = false;

		mainSkin = (GUISkin) Resources.Load("realSkin"); //skin for GUI

	}
	
	// Update is called once per frame
	public void Update () 
	{
		// o (letter o) played intro
		if(Input.GetKeyUp(KeyCode.O)) { //when the o-key is pressed
			playAll(); //play all animations
			resume = true; //set resume to true
		}
		
		// animations have just been paused, that is now handled here
		if(allPause) { //when the animations have paused/are paused
			// Each case shows its message until ok is pressed, then resets okPressed, advances
			// disp and sets resume so the next Update plays the animations again.
			switch (disp) //depending on the disp integer
			{
				case 0: //if disp is 0
					// okPressed must be reset before the next case reads it, otherwise one click
					// would skip several messages.
					if(!Dialogue.okPressed){ //and we havent clicked okay
						Dialogue.showMessage(new string[]{"Hydrogen from a specialized hydrogen Tank is slowly released"},"tutorial"); //show the first message
					} else { //else if we have clicked okay
						Dialogue.okPressed=false; //reset okPressed switch
						disp += 1; //increment disp to proceed to the next message
						resume = true; //resume all animations
						allPause = false; //leave the paused state
					}
					break;
				case 1: //same as the first case
					if(!Dialogue.okPressed){
						Dialogue.showMessage(new string[]{"The released hydrogen is then channeled into a fuel cell"},"tutorial");
					} else {
						disp += 1;
						resume = true;
						allPause = false;
						Dialogue.okPressed=false;
					}
					break;
				case 2: //same as the first case
					if(!Dialogue.okPressed){
						Dialogue.showMessage(new string[]{"As Hydrogen enters the fuel cell and passes through the Anode, the platinum catalyst " +
						                                      "causes the hydrogen to split into positive hydrogen ions and negatively charged electrons. " +
						                                      "The negatively charged electrons flow through a circuit as an electrical current (creating electricity)."},
						                     "tutorial");
					} else {
						disp += 1;
						resume = true;
						allPause = false;
						Dialogue.okPressed=false;
					}
					break;
				case 3: //same as the first case
					if(!Dialogue.okPressed){
						Dialogue.showMessage(new string[]{"The positive Hydrogen ions pass through the Polymer Electrolyte Membrane in the center of the "+
						                                "fuel cell."},"tutorial");
					} else {
						disp += 1;
						resume = true;
						allPause = false;
						Dialogue.okPressed=false;
					}
					break;
				// Shows the same text as case 3, so that message appears twice across two pauses.
				case 4: //same as the first case
					if(!Dialogue.okPressed){
						Dialogue.showMessage(new string[]{"The positive Hydrogen ions pass through the Polymer Electrolyte Membrane in the center of the "+
						                                "fuel cell."},"tutorial");
					} else {
						disp += 1;
						resume = true;
						allPause = false;
						Dialogue.okPressed=false;
					}
					break;
				case 5: //same as the first case
					if(!Dialogue.okPressed){
						Dialogue.showMessage(new string[]{"At the Cathode, the electrons and positively charged hydrogen ions combine with Oxygen, " +
						                                "and together they form water which flows out of the cell."},"tutorial");
					} else {
						// The last message sets nextStage instead of advancing disp, which hands
						// control to the outro dialogue below.
						Dialogue.okPressed=false;
						nextStage = true;
						resume = true;
						allPause = false;
					}
					break;
			}
		}
		
		// While nextStage is true, playAll runs every frame, so the animations cannot be paused
		// again.
		if(nextStage){ //when next stage is toggled
			playAll(); //play all animations
		} else if(resume) { //or just general resume is toggled (playing without pausing)
			playAll(); //play all animations
			resume=false; //turn resume off so we are playing once we have started
		} else if(h1.paused && !allPause){ //this is the if check that will tell us when the fuel cell has ran through
			allPause = true; //this will give us access to the dialogue boxes
			pauseAll(); //stops all animations
		}
		
		if(nextStage) { //this is what we do once our questions have been answered
			if(!Dialogue.okPressed) { //same okPressed check as each of the dialogue sections
				Dialogue.showMessage(new string[]{"Great, now that you know what a Hydrogen Fuel Cell is, you can use it to power and test out our brand new Trash " +
				                                "Shooter device.", //outro dialogue text
				                                 "The Trash Shooter is designed to quickly and conveniently eliminate litter in our city, and gather recyclables as well. " +
				                                 "Get out there and shoot some trash! For science!"},"drV");
			} else { //if you click the ok button
				Dialogue.okPressed=false; //reset the switch to false
				StartCoroutine(goLoad()); //and load the next level scene
				nextStage = false;
			}
		}

	}
	
	public void OnGUI () 
	{
		GUI.skin=mainSkin; //apply the skin to this GUI
		if(Dialogue.isShowing){ //if isShowing is true
			Dialogue.OnGUI(); //display the dialogue box
		}
	}
	
	public void playAll () //play all animations function
	{
		e1.resumeIt(); //resume it using the resumeIt function in the onject itself
		e2.resumeIt();
		h1.resumeIt();
		h2.resumeIt();
		ox.resumeIt();
	}
	
	public void pauseAll () //pause all animations function
	{
		e1.pauseIt(); //pause each one using the pauseIt function in the object
		e2.pauseIt();
		h1.pauseIt();
		h2.pauseIt();
		ox.pauseIt();
	}

	public IEnumerator goLoad () { //this is the function used for the animation fading to black and switching levels
			((CamFader)GetComponent("CamFader")).fadeOut();
			// Waits three seconds so the fade to black can finish before the scene changes.
			yield return new WaitForSeconds(3);
			Application.LoadLevel("repower_TrashShooter");
	}
	
}
