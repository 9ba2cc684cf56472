/*
 * Builds the step sequence for the hydrogen-delivery drive and stores it in the static ll, which
 * jagController2 copies in its own Start, runs every Update and advances through nextStep or the
 * steps' own ll.next calls. The steps are: an opening briefing, checkpoint targets c1 to c5, a
 * quiz, targets c6 to c10, a second quiz, target c11, then the level-complete hand-off. Any step
 * that waits on Dialogue flags re-checks them on each call and only moves on once the flag is set.
 * Start here must run before jagController2.Start, or the controller copies a null list.
 */
using System;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;
[Serializable]
public class jEvents2 : MonoBehaviour
{
	public static  LinkedList ll;
	public virtual void Start ()
	{
		// Clears any leftover OK press so the first step's briefing is not skipped at once.
		Dialogue.okPressed = false;
		ll = new LinkedList();
		// Looked up once and used only by the last step; the other steps find the controller again
		// each time they run.
		var jag = GameObject.Find("carBody").GetComponent("jagController2");
		// Stops the car and keeps showing the briefing until OK is pressed; it then advances,
		// clears okPressed so later steps don't see the same press, and sets the objective.
		ll.add(new Action(delegate() {
			UnityRuntimeServices.Invoke(GameObject.Find("carBody").GetComponent("jagController2"), "killTruck", new System.Object[0], typeof(MonoBehaviour));
			if (!Dialogue.okPressed)
			{
				Dialogue.showMessage(new UnityScript.Lang.Array(new System.Object[]{"Worked like a dream!", "The fuel cell is spent though, so you\'ll have to harvest some more hydrogen. We\'ve designated some land near the ocean when we plan to set-up a hydrogen farm. I\'m sure you could be of assistance over there.", "In fact, why aren\'t you on your way already!?"}), "drV");
				return;
			}
			else
			{
				ll.next();
				Dialogue.okPressed = false;
				Dialogue.setObjective("Drive to Hydrogen Facility");
				Screen.lockCursor = true;
				return;
			}
		}));
		// Each of these steps only names the next marker; jagPoints2 shows the marker whose name
		// matches, and driving into it calls nextStep, which hides it and advances.
		ll.add(new Func<object>(delegate() { return RuntimeServices.SetProperty(GameObject.Find("carBody").GetComponent("jagController2"), "currentCheckPoint", "c1"); }));
		ll.add(new Func<object>(delegate() { return RuntimeServices.SetProperty(GameObject.Find("carBody").GetComponent("jagController2"), "currentCheckPoint", "c2"); }));
		ll.add(new Func<object>(delegate() { return RuntimeServices.SetProperty(GameObject.Find("carBody").GetComponent("jagController2"), "currentCheckPoint", "c3"); }));
		ll.add(new Func<object>(delegate() { return RuntimeServices.SetProperty(GameObject.Find("carBody").GetComponent("jagController2"), "currentCheckPoint", "c4"); }));
		ll.add(new Func<object>(delegate() { return RuntimeServices.SetProperty(GameObject.Find("carBody").GetComponent("jagController2"), "currentCheckPoint", "c5"); }));
		// Quiz step: removes the c5 marker, freezes time and halts the car, then repeats the
		// question until answeredQuestion is set.
		ll.add(new Action(delegate() {
			if (GameObject.Find("c5"))
			{
				UnityEngine.Object.Destroy(GameObject.Find("c5"));
			}
			// The freeze lasts only while a dialogue is open, because jagController2.Update calls
			// unlock, which sets timeScale back to 1, whenever no dialogue is showing.
			Time.timeScale = 0;
			UnityRuntimeServices.Invoke(GameObject.Find("carBody").GetComponent("jagController2"), "killTruck", new System.Object[0], typeof(MonoBehaviour));
			if (!Dialogue.answeredQuestion)
			{
				Dialogue.showQuestion("Wind turbines convert energy from:", new UnityScript.Lang.Array(new System.Object[]{"The sun", "Steam from gas-fired power plants", "The ocean", "The wind"}), 3, "question");
				Screen.lockCursor = false;
				return;
			}
			else
			{
				// Resets the flag so the next quiz step starts out unanswered.
				Dialogue.answeredQuestion = false;
				Dialogue.showing = 0;
				Screen.lockCursor = true;
				ll.next();
				return;
			}
		}));
		// No ll.next here, so the step stays current until the car reaches c6 and nextStep
		// advances it.
		ll.add(new Action(delegate() {
			RuntimeServices.SetProperty(GameObject.Find("carBody").GetComponent("jagController2"), "currentCheckPoint", "c6");
			Dialogue.Prompt("Turn left here");
		}));
		ll.add(new Action(delegate() {
			RuntimeServices.SetProperty(GameObject.Find("carBody").GetComponent("jagController2"), "currentCheckPoint", "c7");
			if (!Dialogue.isShowing)
			{
				Dialogue.showing = 0;
			}
		}));
		ll.add(new Func<object>(delegate() { return RuntimeServices.SetProperty(GameObject.Find("carBody").GetComponent("jagController2"), "currentCheckPoint", "c8"); }));
		ll.add(new Func<object>(delegate() { return RuntimeServices.SetProperty(GameObject.Find("carBody").GetComponent("jagController2"), "currentCheckPoint", "c9"); }));
		ll.add(new Func<object>(delegate() { return RuntimeServices.SetProperty(GameObject.Find("carBody").GetComponent("jagController2"), "currentCheckPoint", "c10"); }));
		// Second quiz step, the same pattern as the first, guarding the c10 marker.
		ll.add(new Action(delegate() {
			if (GameObject.Find("c10"))
			{
				UnityEngine.Object.Destroy(GameObject.Find("c10"));
			}
			Time.timeScale = 0;
			UnityRuntimeServices.Invoke(GameObject.Find("carBody").GetComponent("jagController2"), "killTruck", new System.Object[0], typeof(MonoBehaviour));
			if (!Dialogue.answeredQuestion)
			{
				Screen.lockCursor = false;
				Dialogue.showQuestion("What kind of exhaust comes out of a Hydrogen Fuel Cell?", new UnityScript.Lang.Array(new System.Object[]{"CO2 Gas", "Harmful smoke", "Poison", "Pure water"}), 3, "question");
				return;
			}
			else
			{
				Dialogue.answeredQuestion = false;
				Dialogue.showing = 0;
				ll.next();
				Screen.lockCursor = true;
				return;
			}
		}));
		ll.add(new Func<object>(delegate() { return RuntimeServices.SetProperty(GameObject.Find("carBody").GetComponent("jagController2"), "currentCheckPoint", "c11"); }));
		// Calls goLoad, which sets nextStage so jagController2.Update shows the level-complete
		// feedback, then steps past this entry so it is not repeated.
		ll.add(new Action(delegate() {
			UnityRuntimeServices.Invoke(jag, "goLoad", new System.Object[0], typeof(MonoBehaviour));
			ll.next();
		}));
	}
	public virtual void Main ()
	{
	}
}
