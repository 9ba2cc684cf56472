/*
 * Builds the level's scripted sequence as one static list of steps, in play order: dialogue gates,
 * checkpoint assignments and quiz questions. jagController5 copies this list in its own Start and
 * calls run() on it every Update, so this Start must run first. A checkpoint step only sets
 * currentCheckPoint, and the list moves past it when jagPoints5 sees the car reach that checkpoint
 * and calls nextStep. Dialogue and quiz steps check Dialogue flags each time they run and call
 * next() themselves once the player has responded.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class jEvents5 : MonoBehaviour
{
	/// <summary>
	/// Shared with jagController5 through this static field and rebuilt on every Start.
	/// </summary>
	public static LinkedList ll;

	public jEvents5()
	{
	}

	public virtual void Start()
	{
		ll = new LinkedList();
		// Looked up once here and captured only by the goLoad step; the other steps search for
		// carBody again each time they run.
		Component controller = GameObject.Find("carBody").GetComponent("jagController5");
		ll.add(new Action(delegate {
			Screen.lockCursor = false;
			UnityRuntimeServices.Invoke(GameObject.Find("carBody").GetComponent("jagController5"), "killTruck", new object[0], typeof(MonoBehaviour));
			// Repeats until the player clicks OK. On OK it advances, clears the flag so the next
			// gate starts unpressed, and locks the cursor again.
			if (Dialogue.okPressed)
			{
				ll.next();
				Dialogue.okPressed = false;
				Screen.lockCursor = true;
			}
			else
			{
				Dialogue.showMessage(new string[] { "Excellent, the information is gathering", "Quickly now, on to the power plant! There are fuel cells to be made!" }, "drV");
			}
		}));
		// Checkpoints c1 through c5 each just name the marker the car must reach next.
		ll.add(new Func<object>(delegate {
			return RuntimeServices.SetProperty(GameObject.Find("carBody").GetComponent("jagController5"), "currentCheckPoint", "c1");
		}));
		ll.add(new Func<object>(delegate {
			return RuntimeServices.SetProperty(GameObject.Find("carBody").GetComponent("jagController5"), "currentCheckPoint", "c2");
		}));
		ll.add(new Func<object>(delegate {
			return RuntimeServices.SetProperty(GameObject.Find("carBody").GetComponent("jagController5"), "currentCheckPoint", "c3");
		}));
		ll.add(new Func<object>(delegate {
			return RuntimeServices.SetProperty(GameObject.Find("carBody").GetComponent("jagController5"), "currentCheckPoint", "c4");
		}));
		ll.add(new Func<object>(delegate {
			return RuntimeServices.SetProperty(GameObject.Find("carBody").GetComponent("jagController5"), "currentCheckPoint", "c5");
		}));
		// Quiz gate after c5 removes the c5 marker, freezes time and the truck, and asks again
		// until Dialogue.answeredQuestion is set. Resetting showing to 0 clears one of the
		// conditions OnGUI checks before drawing the dialogue.
		ll.add(new Action(delegate {
			if (GameObject.Find("c5"))
			{
				UnityEngine.Object.Destroy(GameObject.Find("c5"));
			}
			Time.timeScale = 0;
			UnityRuntimeServices.Invoke(GameObject.Find("carBody").GetComponent("jagController5"), "killTruck", new object[0], typeof(MonoBehaviour));
			Screen.lockCursor = false;
			if (Dialogue.answeredQuestion)
			{
				Dialogue.answeredQuestion = false;
				Dialogue.showing = 0;
				ll.next();
				Screen.lockCursor = true;
			}
			else
			{
				Dialogue.showQuestion("Why should Hawaii develop renewable energy?", new string[] { "To create sustainable energy production", "To keep making oil", "Don't need to � oil imports will last forever", "It's cheaper but it will hurt the environment more" }, 0, "question");
			}
		}));
		ll.add(new Func<object>(delegate {
			return RuntimeServices.SetProperty(GameObject.Find("carBody").GetComponent("jagController5"), "currentCheckPoint", "c6");
		}));
		ll.add(new Func<object>(delegate {
			return RuntimeServices.SetProperty(GameObject.Find("carBody").GetComponent("jagController5"), "currentCheckPoint", "c7");
		}));
		ll.add(new Func<object>(delegate {
			return RuntimeServices.SetProperty(GameObject.Find("carBody").GetComponent("jagController5"), "currentCheckPoint", "c8");
		}));
		ll.add(new Func<object>(delegate {
			return RuntimeServices.SetProperty(GameObject.Find("carBody").GetComponent("jagController5"), "currentCheckPoint", "c9");
		}));
		ll.add(new Action(delegate {
			if (GameObject.Find("c9"))
			{
				UnityEngine.Object.Destroy(GameObject.Find("c9"));
			}
			Time.timeScale = 0;
			Screen.lockCursor = false;
			UnityRuntimeServices.Invoke(GameObject.Find("carBody").GetComponent("jagController5"), "killTruck", new object[0], typeof(MonoBehaviour));
			if (Dialogue.answeredQuestion)
			{
				Dialogue.answeredQuestion = false;
				Dialogue.showing = 0;
				ll.next();
				Screen.lockCursor = true;
			}
			else
			{
				// The third argument, 2, is the index of "Watt" among the choices.
				Dialogue.showQuestion("What is the basic unit for measuring electrical energy?", new string[] { "Calorie", "British Thermal Unit (BTU)", "Watt", "Celsius" }, 2, "question");
			}
		}));
		ll.add(new Func<object>(delegate {
			return RuntimeServices.SetProperty(GameObject.Find("carBody").GetComponent("jagController5"), "currentCheckPoint", "c10");
		}));
		ll.add(new Func<object>(delegate {
			return RuntimeServices.SetProperty(GameObject.Find("carBody").GetComponent("jagController5"), "currentCheckPoint", "c11");
		}));
		ll.add(new Action(delegate {
			UnityRuntimeServices.Invoke(GameObject.Find("carBody").GetComponent("jagController5"), "killTruck", new object[0], typeof(MonoBehaviour));
			Screen.lockCursor = false;
			if (Dialogue.okPressed)
			{
				ll.next();
				Dialogue.okPressed = false;
			}
			else
			{
				Dialogue.showMessage(new string[] { "Hey guys, welcome back!", "We got these fuel cell parts, but don't know how to put them together", "Could you maybe help us out?" }, "powerplant");
			}
		}));
		// Starts the controller's level-complete prompt and advances at once, without waiting for
		// input.
		ll.add(new Action(delegate {
			UnityRuntimeServices.Invoke(controller, "goLoad", new object[0], typeof(MonoBehaviour));
			ll.next();
		}));
		// Step with no action, reached after the goLoad step advances the list.
		ll.add(new Action(delegate
		{
		}));
	}

	public virtual void Main()
	{
	}
}
