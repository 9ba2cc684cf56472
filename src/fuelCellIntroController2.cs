using UnityEngine;

public class fuelCellIntroController2 : MonoBehaviour {
	
	public bool start;
	public Ray ray;
	public Camera cam;
	public GameObject inter;
	public int mask;
	public int dist;
	public RaycastHit hit;
	
	public int[] arr;
	public int disp;
	
	public bool fin;
	public GUIStyle noBGStyle;
	public GUISkin mainSkin;
	public Texture nextButton;
	
	
	private bool nextStage;
	
	// Use this for initialization
	public void Start () 
	{
		noBGStyle = new GUIStyle (GUIStyle.none);
		
		start = true;
		// 8192 is bit 13, so the ray only hits objects on layer 13.
		mask = 8192;
		dist = 200;
		
		arr = new int[3];
		
		arr[0] = 0;
		arr[1] = 0;
		arr[2] = 0;
		
		fin = false;
		
		disp = 0;
		
		mainSkin = (GUISkin) Resources.Load("realSkin");
		nextButton = (Texture) Resources.Load("buttons/Button_Next_off");
	}
	
	// Update is called once per frame
	public void Update () 
	{
		if(Input.GetKeyUp(KeyCode.Escape)) {
			Application.Quit();
		}
		
		// cam has to be set in the inspector because Start never assigns it.
		ray = cam.ScreenPointToRay(Input.mousePosition);
		 
		
		
		// Clicks are only handled in the waiting state 4, so a click cannot interrupt an open
		// dialogue.
		if(disp==4){ //on case 4
			if(Physics.Raycast(ray, out hit, dist, mask)){ //this is for setting up the raycast from mouse to the object hit
				if(Input.GetMouseButtonUp(0)){ //with the left mouse button an on click
					inter = (GameObject)(hit.collider.gameObject); //sets inter to the game onject which we have clicked on
					// Objects on layer 13 with any other name are ignored and disp stays at 4.
					switch(inter.name){ //branches based on the name of the game object
						case "dummyA": //the anode game object
							disp = 1; //set to case 1
							break;
						case "dummyB": //the pem game object
							disp = 2; //set case 2
							break;
						case "dummyC": //the cathode game object
							disp = 3; //set to case 3
							break;
					}
					
				}
				
			}
		}
		
		// disp 5 (Next clicked) also keeps fin from being set again once the answer clears it.
		if(fin || disp == 5){ //once fin is toggled we dont do any of this garbage
			
		} else {
			// Each part has to be viewed at least once; viewing the same part again only raises
			// its count.
			if((arr[0]!=0)&&(arr[1]!=0)&&(arr[2]!=0)) //once all 3 array indexs equal more than 0 we are finished
				fin = true; //fin is toggled
		}
		
		switch(disp) { //the disp driven switch statement
			case 0: //the dispay case of if isnt pressed
				if(!Dialogue.okPressed) { //if the continue button isnt pressed
					Dialogue.showMessage(new string[]{"A hydrogen fuel cell is an efficient and effective device for generating electricity.",
					                                "You will need to understand how fuel cells work in order to assemble fuel cell arrays.",
					                                "Click on each of these Cells to learn more about the components of a fuel cell"},
					                                "tutorial");
				} else {
					disp = 4; //when you press the button we go to the interactive case 4
					Dialogue.okPressed=false; //reset okPressed
				}
				break;
			case 1: //case one for the display of Anode text
				if(!Dialogue.okPressed) {
					Dialogue.showMessage(new string[]{"The Anode is the first stage of the fuel cell.", //dialogue text of case 1
					                                "It contains a platinum catalyst that is used to split Hydrogen into positively charged Hydrogen ions (protons) and negatively charged electrons"},
					                                "tutorial");
				} else {
					disp = 4; //back to case 4
					arr[0]+=1; //incrament the array index by one
					GameObject.Find("AnodeText").renderer.enabled = true;
					Dialogue.okPressed=false;
				}
				break;
			case 2: //as above
				if(!Dialogue.okPressed) {
					Dialogue.showMessage(new string[]{"The Polymer Electrolyte Membrane (PEM) is in the center of the fuel cell.", //case 2 dialogue
					"The membrane only allows positively charged Hydrogen ions (protons) to pass through, while blocking all other atoms."},"tutorial");
				} else {
					disp = 4;
					arr[1]+=1; //increments the index by 1
					GameObject.Find("PEMText").renderer.enabled = true;
				Dialogue.okPressed=false;
				}
				break;
			case 3: //as above //SAME as above
				if(!Dialogue.okPressed) { //yes, it is copy paste
					Dialogue.showMessage(new string[]{"The Cathode is the final stage of the fuel cell.", //just change the index number and dialogue text
					                                "At the cathode, the positively charged Hydrogen ions combine with negatively charged electrons and oxygen to create water."},"tutorial");
				} else {
					disp = 4;
					arr[2]+=1;
					GameObject.Find("CathodeText").renderer.enabled = true;
					Dialogue.okPressed=false;
				}
				break;
			case 4: //the interactive case //NOT copy and paste
				if(fin){
						// Prompt2 is called every frame while in state 4.
						Dialogue.Prompt2("      You have viewed all the Fuel Cell Components.\n      You can Click on any Fuel Cell compoenent to review\n      or Click Next to Proceed");
				} else {
						Dialogue.Prompt2("\n\n      Click on a Fuel Cell compoenent to learn more");
				}
				break;
		}
		
		if(nextStage){//once the next button is clicked
			if(!Dialogue.answeredQuestion) { //we branch 
				Dialogue.showQuestion("The first stage of a Hydrogen Fuel Cell is made of:"
				                      ,new string[]{"Polished Aluminum", "Chromium", "Uranium Alloy", "Platinum Catalyst"},3,"tutorial");
				
				
			} else { //until the question is answered
				// nextStage stays true until the question is answered, and the Next button stays
				// hidden while it is true.
				nextStage = false;
				fin = false;
				Dialogue.answeredQuestion=false;
				
				goLoad(); //load the next level
			}
		}

	}
	
	public void OnGUI () 
	{
		GUI.skin=mainSkin; //applies the skin
		// Called every frame even when no dialogue is showing.
		Dialogue.OnGUI(); //displays the dialogue / question box

		if(fin && !nextStage) { //for next button
			GUILayout.BeginArea(new Rect(Screen.width - nextButton.width-20, Screen.height- nextButton.height-20, nextButton.width, nextButton.height)); //bottom right corner
			if(GUILayout.Button(nextButton, noBGStyle, GUILayout.Width(nextButton.width), GUILayout.Height(nextButton.height))) { //yep, thats a Button not texture, we use it for the transparency background property
				nextStage=true;
				// Setting disp to 5 leaves every case in the switch, which stops the prompt and
				// click handling while the question is open.
				disp = 5;
			}
			GUILayout.EndArea();
		}
	}

	public void goLoad () {
		StartCoroutine(((CamFader)GetComponent(typeof(CamFader))).fadeLoad("repower_fuelcell_introanimate"));
	}

}
