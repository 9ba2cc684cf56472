/*
 * Scripts a linear driving sequence as an ordered chain of Action steps, built once in Start and
 * stored in the static list ll. Message and question steps are built to run repeatedly. They keep
 * showing dialogue until Dialogue.okPressed or Dialogue.answeredQuestion turns true, then clear
 * that flag and call ll.next(). Checkpoint steps only set vanController.currentCheckPoint on
 * carBody, sometimes with an on-screen prompt, and never advance themselves. A middle stretch
 * hides the HUD, detaches the follow camera, pans carCam between scene markers and later restores
 * all of it. The last step calls goLoad on the van controller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

[System.Serializable]
public class vanEvents1 : MonoBehaviour
{
    /// <summary>
    /// Public and static, so other scripts can reach the step list through the type without holding
    /// a reference to this component.
    /// </summary>
    public static LinkedList ll;

    public virtual void Start()
    {
        // Looked up once and captured by the closures that toggle showHud and call goLoad; the
        // other steps search for carBody again on each call. If carBody is absent when Start runs,
        // this line throws before any step is added.
        var lu = (vanController) GameObject.Find("carBody").GetComponent("vanController");

        // A fresh list on each Start, so steps from an earlier run are discarded.
        ll = new LinkedList();

        // Message pattern used throughout: while okPressed is false the message is shown again.
        // Once it is true the step advances, clears okPressed, relocks the cursor and sets the
        // objective. Clearing the flag keeps the next message step from seeing a stale true and
        // skipping itself.
        ll.add(new Action(() => {
            if (!Dialogue.okPressed)
            {
                Dialogue.showMessage(new string[] {
                "I think we take a right over here.",
                "Or left. Definitely, maybe left."
                }, "hippy");
            }
            else
            {
                ll.next();
                Dialogue.okPressed = false;
                Screen.lockCursor = true;
                Dialogue.setObjective("Drive to the Hospital");
            }
        }));
        // Plain checkpoint steps: each only names the next checkpoint object and does not call
        // ll.next(). Moving past one depends on other code calling ll.next() on the shared list.
        ll.add(new Action(() => ((vanController)GameObject.Find("carBody").GetComponent("vanController")).currentCheckPoint = "c0"));
        ll.add(new Action(() => ((vanController)GameObject.Find("carBody").GetComponent("vanController")).currentCheckPoint = "c1"));
        ll.add(new Action(() => ((vanController)GameObject.Find("carBody").GetComponent("vanController")).currentCheckPoint = "c2"));
        ll.add(new Action(() => ((vanController)GameObject.Find("carBody").GetComponent("vanController")).currentCheckPoint = "c3"));
        // Question step at c3: removes the c3 object if it still exists and calls killTruck and
        // lock on every run. It keeps the question on screen with the cursor free until
        // answeredQuestion becomes true.
        ll.add(new Action(() => {
            if (GameObject.Find("c3")) Destroy(GameObject.Find("c3"));
            ((vanController)GameObject.Find("carBody").GetComponent("vanController")).killTruck();
            ((vanController)GameObject.Find("carBody").GetComponent("vanController")).@lock();
            if (!Dialogue.answeredQuestion)
            {
                Screen.lockCursor = false;
                Dialogue.showQuestion("Where does gasoline come from originally?", new string[] {
                "Honolulu",
                "The Big Island of Hawaii",
                "Shipped in from Mainland US and other Countries",
                "The ocean off Hawaii's coast"
                },
                2, "hippy");
            }
            else
            {
                // Clearing answeredQuestion before advancing matters because every later question
                // step tests the same static flag. ans is set on the controller and showing is
                // reset to 0 before moving on.
                Dialogue.answeredQuestion = false;
                ((vanController)GameObject.Find("carBody").GetComponent("vanController")).ans = true;
                Dialogue.showing = 0;
                ll.next();
                Screen.lockCursor = true;
            }
        }));
        ll.add(new Action(() => ((vanController)GameObject.Find("carBody").GetComponent("vanController")).currentCheckPoint = "c4"));
        ll.add(new Action(() => {
            ((vanController)GameObject.Find("carBody").GetComponent("vanController")).currentCheckPoint = "c55";
            // The prompt box is 332 by 128 and centred horizontally. On a 1280 by 720 screen, x =
            // 640 - 166 = 474 and y = 720 - 332 = 388, so it spans 474 to 806 across and 388 to
            // 516 down. Every later prompt reuses this rectangle.
            Dialogue.Prompt(Screen.width/2-166, Screen.height-332, 332, 128, "Turn left here");
        }));
        // Step after a prompt: resets Dialogue.showing to 0 only when no dialogue is open, so a
        // message still on screen is left alone.
        ll.add(new Action(() => {
            ((vanController)GameObject.Find("carBody").GetComponent("vanController")).currentCheckPoint = "c5";
            if (!Dialogue.isShowing)
                Dialogue.showing = 0;
        }));

        ll.add(new Action(() => {
            ((vanController)GameObject.Find("carBody").GetComponent("vanController")).currentCheckPoint = "c6";
            Dialogue.Prompt(Screen.width/2-166, Screen.height-332, 332, 128, "Turn right here");
        }));

        ll.add(new Action(() => {
            ((vanController)GameObject.Find("carBody").GetComponent("vanController")).currentCheckPoint = "c7";
            if (!Dialogue.isShowing)
                Dialogue.showing = 0;
        }));

        ll.add(new Action(() => {
            ((vanController)GameObject.Find("carBody").GetComponent("vanController")).currentCheckPoint = "c8";
            Dialogue.Prompt(Screen.width/2-166, Screen.height-332, 332, 128, "Turn left here");
        }));

        ll.add(new Action(() => {
            ((vanController)GameObject.Find("carBody").GetComponent("vanController")).currentCheckPoint = "c9";
            if (!Dialogue.isShowing)
                Dialogue.showing = 0;
        }));
        
        ll.add(new Action(() => {
            ((vanController)GameObject.Find("carBody").GetComponent("vanController")).currentCheckPoint = "c10";
            Dialogue.Prompt(Screen.width/2-166, Screen.height-332, 332, 128, "Turn left here");
        }));
        
        ll.add(new Action(() => {
            ((vanController)GameObject.Find("carBody").GetComponent("vanController")).currentCheckPoint = "c11";
            Dialogue.Prompt(Screen.width/2-166, Screen.height-332, 332, 128, "Turn right here");
        }));

        // Power plant message, shown with the cursor unlocked. On OK it also hides the objective,
        // the HUD flag on the controller captured in Start, and the speedometer on carCam,
        // clearing the screen for the camera move that follows.
        ll.add(new Action(() => {
            if (!Dialogue.okPressed)
            {
                Screen.lockCursor = false;
                Dialogue.showMessage(new string[] {
                "Hey, it's the Power Plant! See those smoke stacks way up there?"
                }, "hippy");
            }
            else
            {
                ll.next();
                Dialogue.okPressed = false;
                Dialogue.showObjective = false;
                lu.showHud = false;
                ((Behaviour)GameObject.Find("carCam").GetComponent("speedometer")).enabled = false;

                Screen.lockCursor = true;
            }
        }));
        
        // One-shot cutscene setup: it ends with ll.next(), so it runs a single time. It gives the
        // car body's parent a velocity of 2 along this component's forward direction
        // (transform.forward is unit length). It also stops play and disables SmoothFollow so this
        // script can move carCam itself.
        ll.add(new Action(() => {
            if (GameObject.Find("c11") != null) Destroy(GameObject.Find("c11"));
            ((vanController)GameObject.Find("carBody").GetComponent("vanController")).currentCheckPoint = "c12";
            
            var van = GameObject.Find("van");

            if (!Dialogue.isShowing)
                Dialogue.showing = 0;

            // Copies both position and rotation from the vanMovie marker, so the cutscene starts
            // from the same pose wherever the player stopped.
            van.transform.position = GameObject.Find("vanMovie").transform.position;
            van.transform.rotation = GameObject.Find("vanMovie").transform.rotation;
            GameObject.Find("carBody").transform.parent.gameObject.rigidbody.velocity = Vector3.zero;
            GameObject.Find("carBody").transform.parent.gameObject.rigidbody.velocity = this.transform.forward * 2;
            ((vanController)GameObject.Find("carBody").GetComponent("vanController")).canPlay = false;
            ((Behaviour)GameObject.Find("carCam").GetComponent("SmoothFollow")).enabled = false;
            // Places moveLook 100 units along carCam's own forward axis and aims the camera at it.
            // This keeps the view from jumping when the next step starts sliding moveLook toward
            // lookAtPoint.
            GameObject.Find("moveLook").transform.position = GameObject.Find("carCam").transform.TransformPoint(Vector3.forward*100);
            GameObject.Find("carCam").transform.LookAt(GameObject.Find("moveLook").transform);

            ll.next();
        }));
        // Camera pan: each call moves moveLook up to 60 units per second toward lookAtPoint and
        // carCam up to 20 units per second toward moveTo, re-aiming at moveLook every time. At
        // 0.02 s per frame that is 1.2 and 0.4 units per call, and MoveTowards stops exactly on
        // the target instead of overshooting. The step never advances itself.
        ll.add(new Action(() => {
            ((vanController)GameObject.Find("carBody").GetComponent("vanController")).currentCheckPoint = "c13";
            GameObject.Find("carCam").transform.LookAt(GameObject.Find("moveLook").transform);
            GameObject.Find("moveLook").transform.position = Vector3.MoveTowards(GameObject.Find("moveLook").transform.position, GameObject.Find("lookAtPoint").transform.position, Time.deltaTime*60);
            GameObject.Find("carCam").transform.position = Vector3.MoveTowards(GameObject.Find("carCam").transform.position, GameObject.Find("moveTo").transform.position, Time.deltaTime*20);
            
        }));
        // Second cutscene message, using the same OK pattern; lock is called on every run, before
        // the flag is checked.
        ll.add(new Action(() => {
            
            ((vanController)GameObject.Find("carBody").GetComponent("vanController")).@lock();
            if (!Dialogue.okPressed)
            {
                Screen.lockCursor = false;
                Dialogue.showMessage(new string[] {
                "Strange, there's no smoke coming out of the stacks."
                }, "hippy");
            }
            else
            {
                ll.next();
                Dialogue.okPressed = false;
                Screen.lockCursor = true;
            }
        }));
        // Power plant question: here killTruck is called only while the question is unanswered,
        // unlike the c3 and c21 questions, which call it on every run.
        ll.add(new Action(() => {
            
            ((vanController)GameObject.Find("carBody").GetComponent("vanController")).@lock();
            if (!Dialogue.answeredQuestion)
            {
                ((vanController)GameObject.Find("carBody").GetComponent("vanController")).killTruck();
                Screen.lockCursor = false;
                Dialogue.showQuestion("What do you think they do over at the Electric Power Plant?", new string[] {
                "They grow trees and plants with electricity", 
                "They generate electrical energy",
                "That's where the mayor lives",
                "They use the most electricity"
                }, 1, "hippy");
            }
            else
            {
                Dialogue.answeredQuestion = false;
                ((vanController)GameObject.Find("carBody").GetComponent("vanController")).ans = true;
                Dialogue.showing = 0;
                ll.next();
                Screen.lockCursor = true;
            }
        }));

        // Continues the same pan after unlock. On each call it also sets the car body's parent
        // velocity to 2 along carBody's forward, where the setup step used this component's
        // forward.
        ll.add(new Action(() => {
            ((vanController)GameObject.Find("carBody").GetComponent("vanController")).currentCheckPoint = "c15";
            ((vanController)GameObject.Find("carBody").GetComponent("vanController")).unlock();
            GameObject.Find("carCam").transform.LookAt(GameObject.Find("moveLook").transform);
            GameObject.Find("moveLook").transform.position = Vector3.MoveTowards(GameObject.Find("moveLook").transform.position, GameObject.Find("lookAtPoint").transform.position, Time.deltaTime*60);
            GameObject.Find("carCam").transform.position = Vector3.MoveTowards(GameObject.Find("carCam").transform.position, GameObject.Find("moveTo").transform.position, Time.deltaTime*20);
            GameObject.Find("carBody").transform.parent.gameObject.rigidbody.velocity = GameObject.Find("carBody").transform.forward * 2;
            
        }));
        // Undoes the cutscene changes: restores canPlay, SmoothFollow, the objective, the
        // speedometer and showHud, all of which were turned off earlier in the sequence.
        ll.add(new Action(() => {
            ((vanController)GameObject.Find("carBody").GetComponent("vanController")).currentCheckPoint = "c16";
            ((vanController)GameObject.Find("carBody").GetComponent("vanController")).canPlay = true;
            ((Behaviour)GameObject.Find("carCam").GetComponent("SmoothFollow")).enabled = true;
            Dialogue.showObjective = true;
            ((Behaviour)GameObject.Find("carCam").GetComponent("speedometer")).enabled = true;
            lu.showHud = true;
        }));
        ll.add(new Action(() => {
            ((vanController)GameObject.Find("carBody").GetComponent("vanController")).currentCheckPoint = "c17";
            Dialogue.Prompt(Screen.width/2-166, Screen.height-332, 332, 128, "Turn right here");
        }));
        
        ll.add(new Action(() => {
            ((vanController)GameObject.Find("carBody").GetComponent("vanController")).currentCheckPoint = "c18";
            if (!Dialogue.isShowing)
                Dialogue.showing = 0;
        }));

        ll.add(new Action(() => ((vanController)GameObject.Find("carBody").GetComponent("vanController")).currentCheckPoint = "c19"));
        ll.add(new Action(() => ((vanController)GameObject.Find("carBody").GetComponent("vanController")).currentCheckPoint = "c20"));
        ll.add(new Action(() => ((vanController)GameObject.Find("carBody").GetComponent("vanController")).currentCheckPoint = "c21"));

        // Third question, at c21, following the c3 question flow, with lock and killTruck called
        // on every run.
        ll.add(new Action(() => {
            if (GameObject.Find("c21")) Destroy(GameObject.Find("c21"));
            ((vanController)GameObject.Find("carBody").GetComponent("vanController")).@lock();
            ((vanController)GameObject.Find("carBody").GetComponent("vanController")).killTruck();
            if (!Dialogue.answeredQuestion)
            {
                Screen.lockCursor = false;
                Dialogue.showQuestion("What is used to make common gasoline?", new string[] {
                "Oil from fossil fuels", 
                "Water and wood",
                "Hydrogen gas",
                "Steam and oxygen"
                }, 0, "hippy");
            }
            else
            {
                Dialogue.answeredQuestion = false;
                ((vanController)GameObject.Find("carBody").GetComponent("vanController")).ans = true;
                Dialogue.showing = 0;
                ll.next();
                Screen.lockCursor = true;
            }
        }));

        ll.add(new Action(() => ((vanController)GameObject.Find("carBody").GetComponent("vanController")).currentCheckPoint = "c22"));
        ll.add(new Action(() => ((vanController)GameObject.Find("carBody").GetComponent("vanController")).currentCheckPoint = "c23"));
        ll.add(new Action(() => ((vanController)GameObject.Find("carBody").GetComponent("vanController")).currentCheckPoint = "c24"));
        ll.add(new Action(() => ((vanController)GameObject.Find("carBody").GetComponent("vanController")).currentCheckPoint = "c25"));

        ll.add(new Action(() => {
            ((vanController)GameObject.Find("carBody").GetComponent("vanController")).currentCheckPoint = "c26";
            Dialogue.Prompt(Screen.width/2-166, Screen.height-332, 332, 128, "Turn left here");
        }));

        ll.add(new Action(() => {
            ((vanController)GameObject.Find("carBody").GetComponent("vanController")).currentCheckPoint = "c27";
            if (!Dialogue.isShowing)
                Dialogue.showing = 0;
        }));

        // Arrival conversation: this step and the message steps after it call killTruck on every
        // run. They advance without relocking the cursor, so it stays unlocked through the whole
        // exchange until the tutorial message.
        ll.add(new Action(() => {
            
            ((vanController)GameObject.Find("carBody").GetComponent("vanController")).killTruck();
            if (!Dialogue.okPressed)
            {
                Dialogue.showMessage(new string[] {
                "Thanks neighbor!",
                "Ol' Betty actually made it here, and it looks like the Hospital has electricity too!"
                }, "hippy");
                Screen.lockCursor = false;
            }
            else
            {
                ll.next();
                
                Dialogue.okPressed = false;
            }
        }));
        // Each spoken line is its own step. Because okPressed is cleared right after ll.next(),
        // one OK press advances exactly one step and the next speaker's text appears.
        ll.add(new Action(() => {
            
            ((vanController)GameObject.Find("carBody").GetComponent("vanController")).killTruck();
            if (!Dialogue.okPressed)
            {
                Dialogue.showMessage(new string[] {
                "That we do, but it may not be for long.",
                "There seems to be a problem with our generator."
                }, "nurse");
            }
            else
            {
                ll.next();
                
                Dialogue.okPressed = false;
            }
        }));
        ll.add(new Action(() => {
            
            ((vanController)GameObject.Find("carBody").GetComponent("vanController")).killTruck();
            if (!Dialogue.okPressed)
            {
                Dialogue.showMessage(new string[] {
                "Oh no, just when I thought my karma was improving..."
                }, "hippy");
            }
            else
            {
                ll.next();
                
                Dialogue.okPressed = false;
            }
        }));
        ll.add(new Action(() => {
            
            ((vanController)GameObject.Find("carBody").GetComponent("vanController")).killTruck();
            if (!Dialogue.okPressed)
            {
                Dialogue.showMessage(new string[] {
                "We could really use your help!",
                "The generator is out back."
                }, "nurse");
            }
            else
            {
                ll.next();
                
                Dialogue.okPressed = false;
            }
        }));
        ll.add(new Action(() => {
            
            ((vanController)GameObject.Find("carBody").GetComponent("vanController")).killTruck();
            if (!Dialogue.okPressed)
            {
                Dialogue.showMessage(new string[] {
                "You can use Ol' Betty to find it, I'm going to look for the Doc."
                }, "hippy");
            }
            else
            {
                ll.next();
                
                Dialogue.okPressed = false;
            }
        }));
        // Tutorial message, the one step in this conversation that relocks the cursor on OK, ahead
        // of the drive to find the generator.
        ll.add(new Action(() => {
            
            ((vanController)GameObject.Find("carBody").GetComponent("vanController")).killTruck();
            if (!Dialogue.okPressed)
            {
                Dialogue.showMessage(new string[] {
                "Find the hospital's electric generator."
                }, "tutorial");
            }
            else
            {
                ll.next();
                Dialogue.okPressed = false;
                Screen.lockCursor = true;
            }
        }));
        // Sets c34 as the target and removes the c27 checkpoint object if it still exists. Like
        // other checkpoint steps, it does not advance itself.
        ll.add(new Action(() => {
            ((vanController)GameObject.Find("carBody").GetComponent("vanController")).currentCheckPoint = "c34";
            
            if (GameObject.Find("c27")) Destroy(GameObject.Find("c27"));
        }));
        // Generator question in the mech voice. On an answer the cursor is not relocked, so it
        // stays free for the mech's message that follows.
        ll.add(new Action(() => {
            if (!Dialogue.answeredQuestion)
            {
                Screen.lockCursor = false;
                Dialogue.showQuestion("Yep thats the generator, but this meter here says its almost empty. \n Do you know what this thing is running on?", new string[] {
                "Diesel fuel", 
                "Orange Juice",
                "AA Batteries",
                "Water"
                },
                0, "mech");
            }
            else
            {
                Dialogue.answeredQuestion = false;
                ((vanController)GameObject.Find("carBody").GetComponent("vanController")).ans = true;
                Dialogue.showing = 0;
                ll.next();
            }
        }));
        ll.add(new Action(() => {
            
            ((vanController)GameObject.Find("carBody").GetComponent("vanController")).killTruck();
            if (!Dialogue.okPressed)
            {
                Dialogue.showMessage(new string[] {
                "Oh yeah! We'd better get some gas quick",
                "Hey, you have a van that's still running.",
                "Quick, take me down to the gas station"
                }, "mech");
            }
            else
            {
                ll.next();
                
                Dialogue.okPressed = false;
            }
        }));
        // Final one-shot step: calls goLoad on the controller captured in Start, then ll.next(),
        // after a last killTruck.
        ll.add(new Action(() => {
            ((vanController)GameObject.Find("carBody").GetComponent("vanController")).killTruck();
            lu.goLoad();
            ll.next();
        }));
    }
}
