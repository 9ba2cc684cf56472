/*
 * Builds, in Start, the ordered list of scripted steps for this driving level and stores it in the
 * static ll, which jagController copies in its own Start and runs from its Update. Dialogue steps
 * stop the car and show a message or question while Dialogue.okPressed or
 * Dialogue.answeredQuestion is false. Once that flag is set, they clear it and call ll.next().
 * Checkpoint steps only set jagController.currentCheckPoint; the list moves past them when
 * jagPoints sees the car reach that checkpoint and calls jagController.nextStep.
 */
using UnityEngine;
using System;

public class jEvents1 : MonoBehaviour{
	/// <summary>
	/// Static so jagController can fetch the list; jagController.Start copies it, so this Start
	/// must have run first or the copy is null.
	/// </summary>
	public static LinkedList ll;
	public virtual void Start () {
		ll = new LinkedList();
		// Looked up once here and captured by the final dialogue step, which calls goLoad on it.
		jagController vanStatus = GameObject.Find("carBody").GetComponent<jagController>();

		ll.add(
			new Action(() => {
				GameObject.Find("carBody").GetComponent<jagController>().killTruck();
				// Making the car kinematic freezes it for the opening dialogue; the third step
				// turns physics back on.
				GameObject.Find("jag").rigidbody.isKinematic = true;
				if(!Dialogue.okPressed){
					Dialogue.showMessage(new string[]{
						"You made it!",
						"We were a little worried about your driving skills to be honest, "+
						"but you don't seem to have exploded."
					}, "powerplant");
				}else{
					// okPressed is cleared after advancing so the next dialogue step sees false
					// and shows its own message instead of skipping straight past it.
					ll.next();
					Dialogue.okPressed = false;
				}
			})
		);

		ll.add(
			new Action(() => {
				GameObject.Find("carBody").GetComponent<jagController>().killTruck();
				if(!Dialogue.okPressed){
					Dialogue.showMessage(new string[]{
						"I'll be heading back to the Hopital, thanks for your help!"
					}, "mech");
				}else{
					ll.next();
					Dialogue.okPressed = false;
				}
			})
		);
		ll.add(
			new Action(() => {
				GameObject.Find("carBody").GetComponent<jagController>().killTruck();
				if(!Dialogue.okPressed){
					Dialogue.showMessage(new string[]{
						"We'll get the plant up and running again soon, but this oil won't last forever.",
						"We're going to have to come up with some new solutions.",
						"If you have time, can you head over to the Pelsaria building?",
						"They're working on some new technology that could help with our energy problems.",
						"Feel free to borrow one of our Hydrogen fuel cell cars.",
						"These cars run on Hydrogen and don't require any gas at all. This one still "+
						 "has a full tank and should last you a couple days."
					}, "powerplant");
				}else{
					ll.next();
					Dialogue.okPressed = false;

					Dialogue.setObjective("Drive to the Pelsaria Building.");

					// Undoes the isKinematic set in the first step and locks the cursor so the
					// player can drive to the next checkpoints.
					GameObject.Find("jag").rigidbody.isKinematic = false;
					Screen.lockCursor = true;
				}
			})
		);

		// Each of these steps names the checkpoint jagPoints should show and accept; c1 through c5
		// come before the first question.
		ll.add( new Action(() => { GameObject.Find("carBody").GetComponent<jagController>().currentCheckPoint = "c1"; }));
		ll.add( new Action(() => { GameObject.Find("carBody").GetComponent<jagController>().currentCheckPoint = "c2"; }));
		ll.add( new Action(() => { GameObject.Find("carBody").GetComponent<jagController>().currentCheckPoint = "c3"; }));
		ll.add( new Action(() => { GameObject.Find("carBody").GetComponent<jagController>().currentCheckPoint = "c4"; }));
		ll.add( new Action(() => { GameObject.Find("carBody").GetComponent<jagController>().currentCheckPoint = "c5"; }));
		ll.add(
			new Action(() => {
				// Pauses the game with timeScale 0 while the question is shown, and the cursor is
				// unlocked so an answer can be picked.
				if(GameObject.Find("c5")) Destroy(GameObject.Find("c5"));
				Time.timeScale = 0.0f;
				GameObject.Find("carBody").GetComponent<jagController>().killTruck();
				if(!Dialogue.answeredQuestion){
					Screen.lockCursor = false;
					Dialogue.showQuestion("Sustainable energy means:",
						new string[]{
							"We can afford to import energy forever",
							"Fossil fuels will last forever",
							"Energy we can create locally",
							"Cheap gas and oil"
						},
						2, "question");
				}else{
					Dialogue.answeredQuestion = false;
					Dialogue.showing = 0;
					ll.next();
					Screen.lockCursor = true;
				}
			})
		);
		// A separate step restores timeScale to 1 and advances at once, so play resumes right
		// after the question step hands over.
		ll.add(
			new Action(() => {
				Time.timeScale = (1f);
				ll.next();
			})
		);
		// Checkpoints c6 through c12 lead up to the second question.
		ll.add( new Action(() => { GameObject.Find("carBody").GetComponent<jagController>().currentCheckPoint = "c6"; }));
		ll.add( new Action(() => { GameObject.Find("carBody").GetComponent<jagController>().currentCheckPoint = "c7"; }));
		ll.add( new Action(() => { GameObject.Find("carBody").GetComponent<jagController>().currentCheckPoint = "c8"; }));
		ll.add( new Action(() => { GameObject.Find("carBody").GetComponent<jagController>().currentCheckPoint = "c9"; }));
		ll.add( new Action(() => { GameObject.Find("carBody").GetComponent<jagController>().currentCheckPoint = "c10"; }));
		ll.add( new Action(() => { GameObject.Find("carBody").GetComponent<jagController>().currentCheckPoint = "c11"; }));
		ll.add( new Action(() => { GameObject.Find("carBody").GetComponent<jagController>().currentCheckPoint = "c12"; }));
		ll.add(
			new Action(() => {
				if(GameObject.Find("c12")) Destroy(GameObject.Find("c12"));
				Time.timeScale = 0.0f;
				GameObject.Find("carBody").GetComponent<jagController>().killTruck();
				if(!Dialogue.answeredQuestion){
					Dialogue.showQuestion("Photovoltaic technology is:",
						new string[]{
							"Solar power",
							"Wind Power",
							"High Speed Cameras",
							"Wave energy"
						},
						0, "question");
					Screen.lockCursor = false;
				}else{
					Dialogue.answeredQuestion = false;
					Dialogue.showing = 0;
					ll.next();
					Screen.lockCursor = true;
				}
			})
		);
		ll.add(
			new Action(() => {
				Time.timeScale = 1f;
				ll.next();
			})
		);
		// Only two more checkpoints, c13 and c14, come before the closing dialogue.
		ll.add( new Action(() => { GameObject.Find("carBody").GetComponent<jagController>().currentCheckPoint = "c13"; }));
		ll.add( new Action(() => { GameObject.Find("carBody").GetComponent<jagController>().currentCheckPoint = "c14"; }));

		// Closing dialogue: on OK it advances the list, calls goLoad so jagController shows the
		// level-complete feedback, and hides the objective.
		Action d = () => { GameObject.Find("carBody").GetComponent<jagController>().killTruck();

			if(!Dialogue.okPressed){
				Dialogue.showMessage(new string[]{
					"Hello!",
					"Sorry, but no time for cake or plesantries, much too much to do.",
					"Let's get to work! For science!",
					"First you should familiarize yourself with our new Hydrogen Fuel Cell."
				}, "drV");
				Screen.lockCursor = false;
			}else{
				Dialogue.okPressed = false;
				ll.next();
				vanStatus.goLoad();
				Dialogue.showObjective = false;

			}
		};
		ll.add(d);
		ll.add(new Action(() => {
		}));
	}

}
