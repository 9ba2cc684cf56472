/*
 * Scripts a driving mission as an ordered chain of steps. Start fades the camera in, then fills
 * the static list ll with one action per step. Checkpoint steps put the van's next target name in
 * vanController2.currentCheckPoint and sometimes show a turn prompt; none of them call ll.next()
 * themselves. Dialogue steps freeze the truck and show a message or question through Dialogue.
 * Only once Dialogue.okPressed or Dialogue.answeredQuestion is already set do they clear that flag
 * and call ll.next(). Those flags, Dialogue.showing and Screen.lockCursor are the state the steps
 * share, so their order matters.
 */
using UnityEngine;

public class vanEvents2 : MonoBehaviour {

/// <summary>
/// Static, so every instance shares one list and other code can reach it as vanEvents2.ll; each
/// Start call replaces it with a fresh list.
/// </summary>
public static LinkedList ll;



public void Start (){
	
	
		//camera fade
		GetComponent<CamFader>().fadeIn();
		
		// Created before any step is added; the lambdas below read ll when they run, not when they
		// are added.
		ll = new LinkedList();
		
		// Looked up once here and captured only by the last dialogue step for goLoad; every other
		// step looks carBody up again each time it runs.
		var van = GameObject.Find("carBody").GetComponent<vanController2>();
		
		// The first step waits for nothing: it sets the objective, locks the cursor and moves
		// straight on with ll.next().
		ll.add(new System.Action(() => {
		
			Dialogue.setObjective("Drive to the Power Plant");
			//lock cursor again now
			Screen.lockCursor = true;
			ll.next(); 			
		}));
		
		ll.add(new System.Action(() => {	
			// Checkpoint steps only set the target name and do not advance the list themselves.
			GameObject.Find("carBody").GetComponent<vanController2>().currentCheckPoint = "c1";
		}));
		
				
		ll.add(new System.Action(() => {
			GameObject.Find("carBody").GetComponent<vanController2>().currentCheckPoint = "c2";
			
			// Centres a 332 by 128 box horizontally with its top 332 pixels above the bottom edge;
			// 332/2 is integer division, giving 166. On a 1280x720 screen that is x = 640 - 166 =
			// 474 and y = 720 - 332 = 388.
			Dialogue.Prompt(Screen.width/2 - 332/2 + 0, Screen.height - 332, 332, 128, "Turn right here");			
	
		}));
		
		
				
		//c33
		ll.add(new System.Action(() => {
		
			GameObject.Find("carBody").GetComponent<vanController2>().currentCheckPoint = "c33";
			
			// Dialogue.showing is zeroed only when Dialogue.isShowing is false; the same guard
			// recurs in later checkpoint steps.
			if(!Dialogue.isShowing) Dialogue.showing = 0;
			
		}));
		
		
		
		
		//c3
		ll.add(new System.Action(() => {
		
			GameObject.Find("carBody").GetComponent<vanController2>().currentCheckPoint = "c3";
			
			if(!Dialogue.isShowing) Dialogue.showing = 0;
			
		}));
		
		//c34
		ll.add(new System.Action(() => {
		
			GameObject.Find("carBody").GetComponent<vanController2>().currentCheckPoint = "c34";
			
			if(!Dialogue.isShowing) Dialogue.showing = 0;
			
			Dialogue.Prompt(Screen.width/2 - 332/2 + 0, Screen.height - 332, 332, 128, "Turn left here");					
			
		}));
		
		
		//unlock cursor for question
		ll.add(new System.Action(() => {
		
			// Removes the scene object named c34, if there is one, before the van is locked for
			// the question.
			if(GameObject.Find("c34")) Destroy(GameObject.Find("c34"));

			//lock van
			GameObject.Find("carBody").GetComponent<vanController2>().@lock();
			GameObject.Find("carBody").GetComponent<vanController2>().killTruck();
			
			
			// Two passes: while the question is unanswered, the cursor is unlocked and the
			// question shown. Once answeredQuestion is true, the else branch clears it and
			// Dialogue.showing, relocks the cursor and advances. Clearing the flag keeps the next
			// question step from taking its own first pass as already answered.
			if(!Dialogue.answeredQuestion) {
				//unlock cursor for question
				Screen.lockCursor = false;
				
				Dialogue.showQuestion(
					"What is a form of renewable energy?",
					new string[] {"Diesel Fuel", "Natural Gas", "Solar Power", "Clean Coal"},
					2,
					"mech"
				);
			}else {
				Dialogue.answeredQuestion = false;
				Dialogue.showing = 0;
				
				//lock cursor again now
				Screen.lockCursor = true;
				
				ll.next();
			}			
			
			
		}));
		
	
	
		//c4
		ll.add(new System.Action(() => {
		
			GameObject.Find("carBody").GetComponent<vanController2>().currentCheckPoint = "c4";
			
			if(!Dialogue.isShowing) Dialogue.showing = 0;
			
		}));
		
		//c5
		ll.add(new System.Action(() => {
		
			GameObject.Find("carBody").GetComponent<vanController2>().currentCheckPoint = "c5";
			
			if(!Dialogue.isShowing) Dialogue.showing = 0;
			
		}));
		
		//c6
		ll.add(new System.Action(() => {
		
			GameObject.Find("carBody").GetComponent<vanController2>().currentCheckPoint = "c6";
			
		}));
		
		//c7
		ll.add(new System.Action(() => {
		
			GameObject.Find("carBody").GetComponent<vanController2>().currentCheckPoint = "c7";
			
		}));
		
		
		//c8
		ll.add(new System.Action(() => {
		
			GameObject.Find("carBody").GetComponent<vanController2>().currentCheckPoint = "c8";
			
			Dialogue.Prompt(Screen.width/2 - 332/2 + 0, Screen.height - 332, 332, 128, "Turn left here");				
		}));
		
		
		
		//c9
		ll.add(new System.Action(() => {
		
			GameObject.Find("carBody").GetComponent<vanController2>().currentCheckPoint = "c9";
			
			if(!Dialogue.isShowing) Dialogue.showing = 0;
		}));
		
		
		//question reasons for oil at the power plant
		ll.add(new System.Action(() => {		
		
			//lock van
			GameObject.Find("carBody").GetComponent<vanController2>().@lock();
			
			// Also skipped once vanController2.ans is true. The else branch sets ans, so if this
			// step runs again the question stays hidden even with answeredQuestion reset.
			if(!Dialogue.answeredQuestion && !GameObject.Find("carBody").GetComponent<vanController2>().ans) {
		
				GameObject.Find("carBody").GetComponent<vanController2>().killTruck();
				//unlock cursor for question
				Screen.lockCursor = false;
				
				// The 0 after the options lines up, zero-based, with the first option, which is
				// the answer the next message repeats.
				Dialogue.showQuestion(
					"So why would they have oil at the power plant?",
					new string[] {"The power plant generators run on oil", "They keep extra oil for their employees", "They like to have barbeque's", "They sell oil when the oil station run out"},
					0,
					"mech"
				);
			}else {
				Dialogue.answeredQuestion = false;
				GameObject.Find("carBody").GetComponent<vanController2>().ans = true;
				Dialogue.showing = 0;
				ll.next();
			}	
			
		}));
		
		
		ll.add(new System.Action(() => {	
		
			//kill the truck
			GameObject.Find("carBody").GetComponent<vanController2>().killTruck();
			
			// Same two-pass pattern for messages: show while okPressed is false, then advance and
			// clear okPressed so the next message step starts unconfirmed. killTruck runs on every
			// pass.
			if(!(Dialogue.okPressed)) {
			
				Dialogue.showMessage(
					new string[] {"Oh yeah, that's right. Their generators run on oil, just like the hospital's."},
					"mech"
				);
				
			}else {
				ll.next();
				Dialogue.okPressed = false;
			}
			
		}));		
		
		
		ll.add(new System.Action(() => {
		
			//kill the truck
			GameObject.Find("carBody").GetComponent<vanController2>().killTruck();

			if(!(Dialogue.okPressed)) {
				// Two lines passed in one array, tagged "powerplant" rather than "mech".
				Dialogue.showMessage(
					new string[] {"You guys are looking for oil? Us too, unfortunately.",
					"There's some trouble down at the docks, so our shipment still hasn't arrived yet"},
					"powerplant"
				);
			}else {
				ll.next();
				Dialogue.okPressed = false;
			}
		}));


		ll.add(new System.Action(() => {
		
			//kill the truck
			GameObject.Find("carBody").GetComponent<vanController2>().killTruck();
			
			if(!(Dialogue.okPressed)) {
				Dialogue.showMessage(
					new string[] {"But we really need the oil, the hospital's running out of time."},
					"mech"
				);
			}else {
				ll.next();
				Dialogue.okPressed = false;
			}
		}));
		
		
		ll.add(new System.Action(() => {
		
			
			//kill the truck
			GameObject.Find("carBody").GetComponent<vanController2>().killTruck();
			
			if(!(Dialogue.okPressed)) {
				Dialogue.showMessage(
					new string[] {"All of our cars are out of oil, but if you could go to the docks and see what's wrong, you'd be helping us out big time."},
					"powerplant"
				);
			}else {
				ll.next();
				Dialogue.okPressed = false;
			}
			
		}));
		
		
		ll.add(new System.Action(() => {
		
			//kill the truck
			GameObject.Find("carBody").GetComponent<vanController2>().killTruck();
			
			if(!(Dialogue.okPressed)) {
				Dialogue.showMessage(
					new string[] {"I know where that is. Lets get going"},
					"mech"
				);
			}else {
				// On confirmation the objective switches to the docks, and the cursor, unlocked
				// since the oil question was shown, is locked again for driving.
				Dialogue.setObjective("Drive to the Docks");
				ll.next();
				Dialogue.okPressed = false;		
				
				//lock cursor again now
				Screen.lockCursor = true;	
			}
			
			
		}));
		
		
		//go to the docks!!!
		
		//next checkpoint
		ll.add(new System.Action(() => {
		
			// Second leg: the same checkpoint pattern from c10 through c18, with turn prompts at
			// c12 and c17.
			GameObject.Find("carBody").GetComponent<vanController2>().currentCheckPoint = "c10";
			
			if(!Dialogue.isShowing) Dialogue.showing = 0;
		}));
	
		
		//next checkpoint
		ll.add(new System.Action(() => {
		
			GameObject.Find("carBody").GetComponent<vanController2>().currentCheckPoint = "c11";
			
		}));
		
		
		ll.add(new System.Action(() => {
		
			GameObject.Find("carBody").GetComponent<vanController2>().currentCheckPoint = "c12";
			
			Dialogue.Prompt(Screen.width/2 - 332/2 + 0, Screen.height - 332, 332, 128, "Turn right here");			
		}));

		
		
		ll.add(new System.Action(() => {
		
			GameObject.Find("carBody").GetComponent<vanController2>().currentCheckPoint = "c13";
			
			if(!Dialogue.isShowing) Dialogue.showing = 0;
		}));

		
		//next checkpoint
		ll.add(new System.Action(() => {
		
			GameObject.Find("carBody").GetComponent<vanController2>().currentCheckPoint = "c14";
			
		}));
		
		//next checkpoint
		ll.add(new System.Action(() => {
		
			GameObject.Find("carBody").GetComponent<vanController2>().currentCheckPoint = "c15";
			
		}));
		
		//next checkpoint
		ll.add(new System.Action(() => {
		
			GameObject.Find("carBody").GetComponent<vanController2>().currentCheckPoint = "c16";
			
		}));
		
		
		ll.add(new System.Action(() => {
		
			GameObject.Find("carBody").GetComponent<vanController2>().currentCheckPoint = "c17";
			
			Dialogue.Prompt(Screen.width/2 - 332/2 + 0, Screen.height - 332, 332, 128, "Turn right here");			
		}));
		
		
		//c18
		ll.add(new System.Action(() => {

			GameObject.Find("carBody").GetComponent<vanController2>().currentCheckPoint = "c18";

			if(!Dialogue.isShowing) Dialogue.showing = 0;
		}));
		
		
		//okay message
		ll.add(new System.Action(() => {	
			// Zeroes Dialogue.showing before freeing the cursor for the arrival message. The
			// cursor stays unlocked through the next two steps, since neither of them locks it.
			if(!Dialogue.isShowing) Dialogue.showing = 0;
			//kill the truck
			GameObject.Find("carBody").GetComponent<vanController2>().killTruck();
			
			if(!(Dialogue.okPressed)) {
				
				//unlock cursor for dialogue
				Screen.lockCursor = false;	
				
				Dialogue.showMessage(
					new string[] {"What's going on here?"},
					"mech"
				);
			}else {
				ll.next();
				Dialogue.okPressed = false;
			}		
		}));
		
		ll.add(new System.Action(() => {
		
			//kill the truck
			GameObject.Find("carBody").GetComponent<vanController2>().killTruck();

			if(!(Dialogue.okPressed)) {
				// Four lines passed as one array under the "dock" tag, confirmed by a single
				// okPressed check.
				Dialogue.showMessage(
					new string[] {"The Oil Tanker ran up on the reef!",
					"It spilt oil out of everywhere, and we were only able to get a single oil truck filled up.",
					"Hey, we got our hands full cleaning this mess, can you drive this shipment back to the power plant?",
					"Be careful though, that oil trailer is explosive."},
					"dock"
				);
			}else {
				ll.next();
				Dialogue.okPressed = false;
			}
		}));
		
		
		ll.add(new System.Action(() => {
		
			//lock van
			GameObject.Find("carBody").GetComponent<vanController2>().@lock();
	
			//kill the truck
			GameObject.Find("carBody").GetComponent<vanController2>().killTruck();
			
			
			// No cursor change here, because it is still unlocked from the arrival message. The 1
			// after the options points, zero-based, at the second option.
			if(!(Dialogue.answeredQuestion)) Dialogue.showQuestion(
					"Why is everyone worried about gas supplies and the price of gas?",
					new string[] {"They're just paranoid", "Gas is a fossil fuel that will run out eventually", "No reason, gas will be available forever", "No big deal, gas is a renewable form of energy"},
					1,
					"mech"
				);
				
			else {
				// Clears answeredQuestion and showing before advancing, matching the earlier
				// question steps.
				Dialogue.answeredQuestion = false;
				Dialogue.showing = 0;
				ll.next();
			}			
		}));
		
		ll.add(new System.Action(() => {
		
			//kill the truck
			GameObject.Find("carBody").GetComponent<vanController2>().killTruck();
			
			
			if(!Dialogue.okPressed) {
			
				Dialogue.showMessage(
					new string[] {"I'll drive the van back, just follow me"},
					"mech"
				);
				
			}else {
				ll.next();
				Dialogue.okPressed = false;
				
				//give the van control back
				van.goLoad();
				
				
			}
		}));
		
		// Empty last step: the ll.next() above lands here, and running it does nothing.
		ll.add(new System.Action(() => {}));
		


}
}
