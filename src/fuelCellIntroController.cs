using UnityEngine;
using System.Collections;

public class fuelCellIntroController : MonoBehaviour {
	
	/// <summary>
	/// Stage index 0 to 7; even stages wait for dialogue, odd stages wait for a camera move, and 7
	/// matches no case.
	/// </summary>
	public int disp;
	
	public animateFC stage1;
	public animateFC stage2;
	public animateFC stage3;
	public animateFC stage3a;
	public animateFC stage3b;
	
	public bool moveCam;
	
	public bool fin;
	public GUISkin mainSkin;
	
	public Texture nextButton;
	public GUIStyle noBGStyle;
	
	public bool nextStage;
	// Use this for initialization
	public void Start () 
	{
		// Dialogue is static, so it has to be reset before this scene reads okPressed or
		// answeredQuestion.
		Dialogue.init();

		noBGStyle = new GUIStyle (GUIStyle.none);
		disp = 0; //set integer to 0
		
		stage1.playIt(); //begin the first bit of the animation
		// Plays this object's default clip at start; the named camera clips are played later by
		// disp.
		animation.Play();
		fin = false;
		nextStage = false;
		
		moveCam = false;
		// Once keeps the camera at the last frame of each move instead of snapping back to the
		// start.
		animation.wrapMode = WrapMode.Once; //stops moving the camera from back to 0 once it's done
		nextButton = (Texture) Resources.Load("buttons/Button_Next_off");
		GameObject.Find("Hydrogen").renderer.enabled = true;
	}
	
	// Update is called once per frame
	public void Update () 
	{
		if(Input.GetKeyUp(KeyCode.Escape)){
			Application.Quit();
		} //exit on escape key
		
		switch(disp){ //besically switch case statement to go based off var disp on function calls
			case 0: //if disp is 0 then we are at stage one
				if(!Dialogue.okPressed) //if the dialogue ok isnt pressed we show the pause box
					Dialogue.showMessage(new string[]{"Hydrogen from a specialized hydrogen Tank is slowly released", //dialogue text
					                                "The released hydrogen is then channeled into a fuel cell"},"tutorial"); //also indicate "tutorial" as the sprite
				else {
						Dialogue.okPressed=false; //reset ok status
						disp += 1; //move to next case
						// stopIt lets stage1 play to the end of its clip, after which animateFC
						// destroys its object.
						stage1.stopIt(); //stop the current animation
						GameObject.Find("Hydrogen").renderer.enabled = false;
						moveCam = true; //and move the camera
					}
				break;
			case 1: //if disp is 1 then we are on stage 2
				// moveCam makes the camera clip start only once; on later frames the case waits
				// until isPlaying turns false.
				if(moveCam){ //check to see if the camera has played! (there is no custom function to tell us if the camera is done!!)
					moveCam = false; //set to false so that we dont replay the animation
					animation.Play("CamAnimation"); //play camera animation
				} else if(!animation.isPlaying){ //or if the camera and the animation has played
					disp += 1; //switch to the next case
					stage2.playIt(); //play the next stage 
					GameObject.Find("electron").renderer.enabled = true;
				}
				break;
			case 2: //stage 2
				if(!Dialogue.okPressed) { //this does the same as the one in case one, just different text
					Dialogue.showMessage(new string[]{"As Hydrogen enters the fuel cell and passes through the Anode, the platinum catalyst " +
				                                      "causes the hydrogen to split into positive hydrogen ions and negatively charged electrons. " +
				                                      "The negatively charged electrons flow through a circuit as an electrical current (creating electricity)."},
				                     "tutorial");//dialogue
				} else {
						disp += 1;
						GameObject.Find("electron").renderer.enabled = false;
						Dialogue.okPressed=false;
						moveCam = true;
						stage2.stopIt();
					}
				break;
			case 3: //stage 3
				if(moveCam){ //again same as case one but different camera animation
					moveCam = false; //due to the animation having different names
					// Each camera move uses a clip named "CamAnimation", "CamAnimation 1" or
					// "CamAnimation 2"; a renamed clip skips the move.
					animation.Play("CamAnimation 1"); //this is the only big change for timves when moving the camera
				} else if(!animation.isPlaying){
					disp += 1;
					GameObject.Find("Oxygen").renderer.enabled = true;
					GameObject.Find("Water").renderer.enabled = true;

					stage3.playIt();
				}
				break;
			case 4: //stage 4
				if(!Dialogue.okPressed) { //the NON animation dialogue box
					Dialogue.showMessage(new string[]{"The positive Hydrogen ions pass through the Polymer Electrolyte Membrane in the center of the " +
					                                "fuel cell.",
					 "At the Cathode, the electrons and positively charged hydrogen ions combine with Oxygen, " +
					                                "and together they form water which flows out of the cell."},"tutorial");//two lines of dialogue text
				} else {
						disp+=1;
						Dialogue.okPressed=false;
						moveCam = true;
					}
				break;
			case 5: //case 5 //last animation case
				if(moveCam){ //with it's new animation name
					moveCam = false;
					animation.Play("CamAnimation 2");
				} else if(!animation.isPlaying){ //once the camera stops animating, then we go back and play the last bit
					disp+=1;
				// The coroutine runs alongside Update; stage3b starts 4 seconds after stage3a.
				StartCoroutine(playALL());
				GameObject.Find("Oxygen").renderer.enabled = false;
				GameObject.Find("Water").renderer.enabled = false;
				}
				break;
			case 6: //final case once all animation stuffs is done

				if(!Dialogue.answeredQuestion) { //this shows a question box rather than a normal dialogue box
					Dialogue.showQuestion("What splits off a Hydrogen atom inside a fuel cell to create electrical current?"
					                      ,new string[]{"Oxygen", //question based, and requires an answer to proceed
					 "Negatively charged electron", //multiple choices that can be answered
					 "H2O", "Carbon"},1,"tutorial"); //indication of the "answer" index variable of the string array
					
				} else { //once  you have answered 'negatively charged electron'
					GameObject.Find("Oxygen2").renderer.enabled = true;
					GameObject.Find("electron2").renderer.enabled = true;
					GameObject.Find("Water2").renderer.enabled = true;
					GameObject.Find("Hydrogen").renderer.enabled = true;
					disp += 1;
					Dialogue.answeredQuestion=false; //reset answeredquestion
					// fin makes the Next button appear in OnGUI; disp is 7 at this point, so the
					// switch does nothing from here on.
					fin = true; //move on to make the next button appear
				}
				break;
		}
		
		
		
		if(nextStage){
			
			if(!Dialogue.okPressed) { //here it is
				Dialogue.showMessage(new string[]{"Great, now that you know what a Hydrogen Fuel Cell is, you can use it to power and test out our brand new Trash " +
				                                "Shooter device.", //outro dialogue text
				                                 "The Trash Shooter is designed to quickly and conveniently eliminate litter in our city, and gather recyclables as well. " +
				                                 "Get out there and shoot some trash! For science!"},"drV"); //two lines of text to display
				
			} else { //when you press okay on the dialogue box
				Dialogue.okPressed=false; //reset okpressed

				goLoad();
				// Clearing nextStage stops fadeLoad from being called again on later frames.
				nextStage = false;
			}
			
		}

	}
	
	//this is all the GUI we have here
	public void OnGUI () 
	{
		GUI.skin=mainSkin; //set skin
		
		if(Dialogue.isShowing) { //self explanatory branches
			Dialogue.OnGUI();
		}
		
		if(fin) { //for next button
			// The area sits 20 pixels from the bottom right corner and is the same size as the
			// texture.
			GUILayout.BeginArea(new Rect(Screen.width - nextButton.width-20, Screen.height- nextButton.height-20, nextButton.width, nextButton.height)); //bottom right corner
			if(GUILayout.Button(nextButton, noBGStyle, GUILayout.Width(nextButton.width), GUILayout.Height(nextButton.height))) { //yep, thats a Button not texture, we use it for the transparency background property
				nextStage=true; //proceed once button is clicked
				fin = false;
			}
			GUILayout.EndArea();
		}
	}

	public void goLoad () { //loading into next level
		//this calls the camfader script to fade the screen
		StartCoroutine(((CamFader)GetComponent(typeof(CamFader))).fadeLoad("repower_TrashShooter"));
	}
	
	public IEnumerator playALL () //for the emergence of the final bits
	{
		stage3a.playIt();
		yield return new WaitForSeconds(4);
		stage3b.playIt();
	}
}
