/*
 * Builds once at start the ordered chain of actions that jagController6 copies and runs every
 * frame: an intro message, checkpoint targets c10 down to c1 and then c11, two paused quiz
 * questions, and a final call to goLoad. Steps that only set currentCheckPoint never call next
 * themselves; they advance through nextStep, which a checkpoint trigger calls when the car enters
 * the current checkpoint. Dialogue steps advance themselves once Dialogue reports OK or an answer.
 */
using UnityEngine;

[System.Serializable]
public class jEvents6 : MonoBehaviour {
	/// <summary>
	/// Static so jagController6.Start can copy it, which works only if this Start has already run.
	/// </summary>
	public static LinkedList ll;
	
	public void Start () { 
		// Found once and used only by the goLoad step; the other steps look carBody up again each
		// time.
		var py = GameObject.Find("carBody").GetComponent<jagController6>();
	
		ll = new LinkedList();
		
		ll.add((System.Action)(() => {
			GameObject.Find("carBody").GetComponent<jagController6>().killTruck();
			// Shows the intro and stops the car until OK is pressed; the flag is cleared after
			// advancing so later OK checks start unset.
			if(!Dialogue.okPressed) {
				Dialogue.showMessage(new string[] {"Excellent work with those Fuel Cells", "Now we need to produce Hydrogen to put into the fuel cells, so that we can start generating electricity from them.", "Back to the Hydrogen Production Facility!"}, "drV");
			} else {
				ll.next();
				Dialogue.okPressed = false;
				Screen.lockCursor = true;
			}
		}));
		
		ll.add((System.Action)(() => {
			GameObject.Find("carBody").GetComponent<jagController6>().currentCheckPoint = "c10";
		}));
		
		ll.add((System.Action)(() => {
			GameObject.Find("carBody").GetComponent<jagController6>().currentCheckPoint = "c9";
		}));
		
		ll.add((System.Action)(() => {
			GameObject.Find("carBody").GetComponent<jagController6>().currentCheckPoint = "c8";
		}));
		
		ll.add((System.Action)(() => {
			// Destroys the reached checkpoint and sets timeScale to 0, pausing gameplay while the
			// cursor is freed to answer.
			if(GameObject.Find("c8")) {
				Destroy(GameObject.Find("c8"));
			}
			
			Time.timeScale = 0;
			
			Screen.lockCursor = false;
			
			
			GameObject.Find("carBody").GetComponent<jagController6>().killTruck();
			if(!Dialogue.answeredQuestion) {
				Dialogue.showQuestion("With wind energy, how much does wind cost?", new string[] {"$20 per hour", "$10 per gallon", "$15 per liter", "Free"}, 3, "question");
				
			} else {
				// Clearing these lets the later question at c4 start fresh instead of being
				// skipped.
				Dialogue.answeredQuestion = false;
				Dialogue.showing = 0;
				ll.next();
				Screen.lockCursor = true;
			}
		}));
		
		ll.add((System.Action)(() => {
			// A separate step undoes the question's pause before advancing.
			Time.timeScale = 1;
			ll.next();
		}));
	
		ll.add((System.Action)(() => {
			GameObject.Find("carBody").GetComponent<jagController6>().currentCheckPoint = "c7";
		}));
		
		ll.add((System.Action)(() => {
			GameObject.Find("carBody").GetComponent<jagController6>().currentCheckPoint = "c6";
		}));
		
		ll.add((System.Action)(() => {
			GameObject.Find("carBody").GetComponent<jagController6>().currentCheckPoint = "c5";
		}));
		
		ll.add((System.Action)(() => {
			GameObject.Find("carBody").GetComponent<jagController6>().currentCheckPoint = "c4";
		}));
		
		ll.add((System.Action)(() => {
			if(GameObject.Find("c4")) {
				Destroy(GameObject.Find("c4"));
			}
			
			Time.timeScale = 0;
			
			Screen.lockCursor = false;
			
			
			GameObject.Find("carBody").GetComponent<jagController6>().killTruck();
			if(!Dialogue.answeredQuestion) {
				Dialogue.showQuestion("What type of energy is wind?", new string[] {"Kinetic energy (energy of motion)", "Potential Energy (stored energy)", "Thermal Energy (internal vibration energy)", "Nuclear Energy (energy stored in the nucleus of an atom)"}, 0, "question");
				
			} else {
				Dialogue.answeredQuestion = false;
				Dialogue.showing = 0;
				ll.next();
				Screen.lockCursor = true;
			}
		}));
		
		ll.add((System.Action)(() => {
			Time.timeScale = 1;
			ll.next();
		}));
	
		ll.add((System.Action)(() => {
			GameObject.Find("carBody").GetComponent<jagController6>().currentCheckPoint = "c3";
		}));
		
		ll.add((System.Action)(() => {
			GameObject.Find("carBody").GetComponent<jagController6>().currentCheckPoint = "c2";
		}));
		
		ll.add((System.Action)(() => {
			GameObject.Find("carBody").GetComponent<jagController6>().currentCheckPoint = "c1";
		}));
		
		ll.add((System.Action)(() => {
			GameObject.Find("carBody").GetComponent<jagController6>().currentCheckPoint = "c11";
		}));
		
		ll.add((System.Action)(() => {
			// Raises the controller's nextStage so its Update shows the level-complete feedback.
			py.goLoad();
			Screen.lockCursor = false;
			ll.next();
		}));
		
		ll.add((System.Action)(() => {
		}));
	}
}
