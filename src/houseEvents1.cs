/*
 * Builds a scripted tutorial in Start as a list of parameterless closures stored in the static
 * field ll. Each closure is one step that checks a condition on every call. Most steps call
 * ll.next() once their condition holds; until then they only re-apply screen, dialogue or
 * crosshair state. The steps share the captured locals player, controller, hit, the loaded
 * textures and sounds, and the doorLocked flag. They coordinate with the dialogue through the
 * static Dialogue.okPressed and Dialogue.answeredQuestion flags, and each step clears the flag it
 * waited on. The last step and Update's F5 key both end in goLoad, which asks the CamFader on this
 * object to fade-load another scene.
 */
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class houseEvents1 : MonoBehaviour
{
    /// <summary>
    /// Static, so one list is shared by every instance of this component. Start replaces it with a
    /// fresh list before adding steps, and the closures refer to it by this name to call next().
    /// </summary>
    public static LinkedList ll;

    public houseEvents1()
    {
    }

    public virtual void Start()
    {
        // Everything the steps need is fetched once here and captured by the closures. If no
        // object named MainPlayer exists, player is null and the GetComponent call below throws a
        // NullReferenceException before any step is added.
        GameObject player = GameObject.Find("MainPlayer");
        // One RaycastHit is shared by every raycasting step. Each closure captures this same
        // variable and Physics.Raycast overwrites it through out, so a step reads it only after
        // its own successful raycast in the same call.
        RaycastHit hit = default(RaycastHit);
        // Held as object, so every property read, write and method call on the controller goes
        // through RuntimeServices or UnityRuntimeServices by name. A misspelled member name such
        // as timer or crossStyle is not caught at compile time and only fails when that step runs.
        object controller = player.GetComponent("houseController");
        // Assets are loaded once as Object and cast to Texture or AudioClip where a step uses
        // them.
        Object mouseTexture = Resources.Load("tut/Mouse2");
        Object leftClickTexture = Resources.Load("tut/Mouse_left");
        Object rightClickTexture = Resources.Load("tut/Mouse_right");
        Object rightArrowTexture = Resources.Load("tut/Keyboard_arrows_right");
        Object leftArrowTexture = Resources.Load("tut/Keyboard_arrows_left");
        Object downArrowTexture = Resources.Load("tut/Keyboard_arrows_down");
        Object upArrowTexture = Resources.Load("Keyboard_arrows_up");
        Object hornSound = Resources.Load("hornHonk");
        Object zapSound = Resources.Load("ZapperHit");
        // Captured local shared by the door step and the door-opening step. Clicking the second
        // door sets it, acknowledging the locked-door message clears it, and the door-opening step
        // clears it again on completion.
        bool doorLocked = false;
        ll = new LinkedList();
        ll.add(new CompilerGenerated.Callable(() =>
        {
            // These setup lines sit inside the step rather than before it, so they are re-applied
            // on every call until the timer check passes. The carBody hidden here is shown again
            // when the player is sent out front.
            Screen.showCursor = false;
            GameObject.Find("carBody").renderer.enabled = false;
            UnityRuntimeServices.Invoke(controller, "lock", new object[0], typeof(MonoBehaviour));
            RuntimeServices.SetProperty(player.GetComponent("FPSWalker"), "enabled", false);
            // Time.time is compared with controller.timer through op_GreaterThan because timer's
            // type is only known at runtime. When the current time passes timer, killElectricity
            // runs and timer is pushed 2 seconds ahead for the next step to wait out. For example,
            // passing at Time.time 10.5 sets timer to 12.5, and the next step's identical check
            // first succeeds after 12.5.
            if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThan", Time.time, UnityRuntimeServices.GetProperty(controller, "timer"))))
            {
                UnityRuntimeServices.Invoke(controller, "killElectricity", new object[0], typeof(MonoBehaviour));
                RuntimeServices.SetProperty(controller, "timer", Time.time + 2f);
                ll.next();
            }
        }));
        ll.add(new CompilerGenerated.Callable(() =>
        {
            // Keeps lock and the disabled walker in force while the two-second delay from the
            // previous step runs out.
            UnityRuntimeServices.Invoke(controller, "lock", new object[0], typeof(MonoBehaviour));
            RuntimeServices.SetProperty(player.GetComponent("FPSWalker"), "enabled", false);
            if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThan", Time.time, UnityRuntimeServices.GetProperty(controller, "timer"))))
            {
                // Locking and then unlocking in the same call leaves the cursor unlocked when this
                // step moves on.
                Screen.lockCursor = true;
                Screen.lockCursor = false;
                ll.next();
            }
        }));
        ll.add(new CompilerGenerated.Callable(() =>
        {
            RuntimeServices.SetProperty(player.GetComponent("FPSWalker"), "enabled", false);
            // Dialogue step pattern: while okPressed is false, showMessage is called again on
            // every call. Once okPressed is true, the flag is cleared before next() so the
            // following dialogue step does not see a leftover true and pass straight through.
            if (!Dialogue.okPressed)
            {
                Screen.showCursor = true;
                Dialogue.showMessage(new string[1] { "The power seems to have turned off." }, "tutorial");
            }
            else
            {
                Dialogue.okPressed = false;
                ll.next();
            }
        }));
        ll.add(new CompilerGenerated.Callable(() =>
        {
            RuntimeServices.SetProperty(player.GetComponent("FPSWalker"), "enabled", false);
            if (!Dialogue.okPressed)
            {
                // Unlike the step before, this one returns early, so the setup after OK (cursor
                // lock, objective, showHud) runs only on the call that sees okPressed.
                Dialogue.showMessage(new string[1] { "Look around to see if it is off in the rest of the house." }, "tutorial", (Texture)mouseTexture);
                return;
            }
            Screen.lockCursor = true;
            Dialogue.okPressed = false;
            Dialogue.setObjective("Look left and right");
            RuntimeServices.SetProperty(controller, "showHud", true);
            ll.next();
        }));
        ll.add(new CompilerGenerated.Callable(() =>
        {
            RuntimeServices.SetProperty(player.GetComponent("FPSWalker"), "enabled", false);
            // The ray goes through the centre of the screen. Screen.width / 2 is integer division,
            // so a 1025x768 screen gives the point (512, 384, 0).
            Ray ray = Camera.main.ScreenPointToRay(new Vector3(Screen.width / 2, Screen.height / 2));
            if (Physics.Raycast(ray, out hit))
            {
                // The two checks are independent and the flags live on the controller. The player
                // can therefore look at left and right in either order, across any number of
                // calls, and each flag stays true once set.
                if (hit.transform.gameObject.name == "left")
                {
                    RuntimeServices.SetProperty(controller, "lookedLeft", true);
                }
                if (hit.transform.gameObject.name == "right")
                {
                    RuntimeServices.SetProperty(controller, "lookedRight", true);
                }
            }
            if (RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(controller, "lookedRight")) && RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(controller, "lookedLeft")))
            {
                // next() is called first, but the rest of this block still runs in the same call:
                // the two marker objects are destroyed, the cursor is freed and the zap sound
                // plays.
                ll.next();
                Object.Destroy(GameObject.Find("right"));
                Object.Destroy(GameObject.Find("left"));
                Screen.lockCursor = false;
                Screen.showCursor = true;
                Dialogue.showObjective = false;
                audio.PlayOneShot((AudioClip)zapSound);
            }
        }));
        // Feedback steps show the score popup until OK is pressed, then add the same number of
        // points shown and clear okPressed, as the dialogue steps do.
        ll.add(new CompilerGenerated.Callable(() =>
        {
            if (!Dialogue.okPressed)
            {
                Dialogue.showFeedback("Good Job!", 1, 0);
                return;
            }
            utils.addComPoints(1);
            Dialogue.okPressed = false;
            ll.next();
        }));
        ll.add(new CompilerGenerated.Callable(() =>
        {
            RuntimeServices.SetProperty(player.GetComponent("FPSWalker"), "enabled", false);
            if (!Dialogue.okPressed)
            {
                Dialogue.showMessage(new string[1] { "Well, it looks like the electricity is off in the rest of the house." }, "tutorial");
                return;
            }
            ll.next();
            Dialogue.okPressed = false;
        }));
        ll.add(new CompilerGenerated.Callable(() =>
        {
            // Waits on answeredQuestion rather than okPressed. The question is shown on every call
            // while neither the controller's menuOpened nor answeredQuestion is true. If
            // menuOpened is true, the step moves on without an answer, and answeredQuestion is
            // cleared either way.
            if (!RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(controller, "menuOpened")) && !Dialogue.answeredQuestion)
            {
                Dialogue.showQuestion("Where do the TV and other appliances get their electricity?", new string[4] { "Light Switches", "Electrical Outlets", "Cable TV Outlet", "The Refrigerator" }, 1, "none");
                return;
            }
            ll.next();
            Dialogue.answeredQuestion = false;
        }));
        ll.add(new CompilerGenerated.Callable(() =>
        {
            if (!Dialogue.okPressed)
            {
                Dialogue.showMessage(new string[1] { "Good!! Lets take a look around." }, "tutorial");
                return;
            }
            ll.next();
            Dialogue.okPressed = false;
        }));
        ll.add(new CompilerGenerated.Callable(() =>
        {
            if (!Dialogue.okPressed)
            {
                Dialogue.showMessage(new string[1] { "Press the Up arrow key to move forward." }, "tutorial", (Texture)upArrowTexture);
                return;
            }
            // The objective and cursor lock are applied once, on the call that sees OK. The
            // following movement step hides the objective again when the key is released.
            Dialogue.setObjective("Press the Up Arrow");
            Screen.lockCursor = true;
            ll.next();
            Dialogue.okPressed = false;
        }));
        ll.add(new CompilerGenerated.Callable(() =>
        {
            // Movement step pattern: speed is forced to 0 on every call and raised to 6 only on
            // calls where W or Up is held. The step completes on the frame that key is released,
            // not when it is pressed, so holding the key keeps the step open.
            RuntimeServices.SetProperty(player.GetComponent("FPSWalker"), "speed", 0);
            if (Input.GetKey(KeyCode.W) || Input.GetKey(KeyCode.UpArrow))
            {
                RuntimeServices.SetProperty(player.GetComponent("FPSWalker"), "speed", 6);
            }
            if (Input.GetKeyUp(KeyCode.W) || Input.GetKeyUp(KeyCode.UpArrow))
            {
                Screen.lockCursor = false;
                Dialogue.showObjective = false;
                audio.PlayOneShot((AudioClip)zapSound);
                ll.next();
            }
        }));
        ll.add(new CompilerGenerated.Callable(() =>
        {
            if (!Dialogue.okPressed)
            {
                Dialogue.showFeedback("Good Job!", 1, 0);
                return;
            }
            utils.addComPoints(1);
            Dialogue.okPressed = false;
            ll.next();
        }));
        ll.add(new CompilerGenerated.Callable(() =>
        {
            if (!Dialogue.okPressed)
            {
                Dialogue.showMessage(new string[1] { "Now press the down arrow key to move backwards." }, "tutorial", (Texture)downArrowTexture);
                return;
            }
            Dialogue.setObjective("Press the Down Arrow");
            Screen.lockCursor = true;
            ll.next();
            Dialogue.okPressed = false;
        }));
        ll.add(new CompilerGenerated.Callable(() =>
        {
            RuntimeServices.SetProperty(player.GetComponent("FPSWalker"), "speed", 0);
            if (Input.GetKey(KeyCode.S) || Input.GetKey(KeyCode.DownArrow))
            {
                RuntimeServices.SetProperty(player.GetComponent("FPSWalker"), "speed", 6);
            }
            if (Input.GetKeyUp(KeyCode.S) || Input.GetKeyUp(KeyCode.DownArrow))
            {
                Screen.lockCursor = false;
                Dialogue.showObjective = false;
                audio.PlayOneShot((AudioClip)zapSound);
                ll.next();
            }
        }));
        ll.add(new CompilerGenerated.Callable(() =>
        {
            if (!Dialogue.okPressed)
            {
                Dialogue.showFeedback("Good Job!", 1, 0);
                return;
            }
            utils.addComPoints(1);
            Dialogue.okPressed = false;
            ll.next();
        }));
        ll.add(new CompilerGenerated.Callable(() =>
        {
            if (!Dialogue.okPressed)
            {
                Dialogue.showMessage(new string[1] { "Press the left arrow key to step to the left." }, "tutorial", (Texture)leftArrowTexture);
                return;
            }
            ll.next();
            Dialogue.setObjective("Press the Left Arrow Key");
            Screen.lockCursor = true;
            Dialogue.okPressed = false;
        }));
        ll.add(new CompilerGenerated.Callable(() =>
        {
            RuntimeServices.SetProperty(player.GetComponent("FPSWalker"), "speed", 0);
            if (Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.LeftArrow))
            {
                RuntimeServices.SetProperty(player.GetComponent("FPSWalker"), "speed", 6);
            }
            if (Input.GetKeyUp(KeyCode.A) || Input.GetKeyUp(KeyCode.LeftArrow))
            {
                Screen.lockCursor = false;
                audio.PlayOneShot((AudioClip)zapSound);
                Dialogue.showObjective = false;
                ll.next();
            }
        }));
        ll.add(new CompilerGenerated.Callable(() =>
        {
            if (!Dialogue.okPressed)
            {
                Dialogue.showFeedback("Good Job!", 1, 0);
                return;
            }
            utils.addComPoints(1);
            Dialogue.okPressed = false;
            ll.next();
        }));
        ll.add(new CompilerGenerated.Callable(() =>
        {
            if (!Dialogue.okPressed)
            {
                Dialogue.showMessage(new string[1] { "Press the right arrow key to step to the right." }, "tutorial", (Texture)rightArrowTexture);
                return;
            }
            ll.next();
            Screen.lockCursor = true;
            Dialogue.okPressed = false;
            Dialogue.setObjective("Press the Right Arrow Key");
        }));
        ll.add(new CompilerGenerated.Callable(() =>
        {
            RuntimeServices.SetProperty(player.GetComponent("FPSWalker"), "speed", 0);
            if (Input.GetKey(KeyCode.D) || Input.GetKey(KeyCode.RightArrow))
            {
                RuntimeServices.SetProperty(player.GetComponent("FPSWalker"), "speed", 6);
            }
            if (Input.GetKeyUp(KeyCode.D) || Input.GetKeyUp(KeyCode.RightArrow))
            {
                Screen.lockCursor = false;
                audio.PlayOneShot((AudioClip)zapSound);
                Dialogue.showObjective = false;
                ll.next();
            }
        }));
        ll.add(new CompilerGenerated.Callable(() =>
        {
            if (!Dialogue.okPressed)
            {
                Dialogue.showFeedback("Good Job!", 1, 0);
                return;
            }
            utils.addComPoints(1);
            Dialogue.okPressed = false;
            ll.next();
        }));
        ll.add(new CompilerGenerated.Callable(() =>
        {
            // The crosshair and its style 1 are set on every call of this message step, so both
            // are in place before later steps switch crossStyle between 1 and 2.
            RuntimeServices.SetProperty(controller, "showCrosshair", true);
            RuntimeServices.SetProperty(controller, "crossStyle", 1);
            if (!Dialogue.okPressed)
            {
                Dialogue.showMessage(new string[2] { "If you ever need to exit RE Power, Press the \"Esc\" key.", "Now lets Check the electrical outlet to see if the TV is plugged in. " }, "tutorial");
                return;
            }
            ll.next();
            Screen.lockCursor = true;
            Dialogue.okPressed = false;
            Dialogue.setObjective("Look at electrical outlet");
        }));
        ll.add(new CompilerGenerated.Callable(() =>
        {
            // From here the walker is enabled at speed 6 on every call, instead of the one-key
            // speed gating of the movement steps.
            RuntimeServices.SetProperty(player.GetComponent("FPSWalker"), "enabled", true);
            RuntimeServices.SetProperty(player.GetComponent("FPSWalker"), "speed", 6);
            Ray ray = Camera.main.ScreenPointToRay(new Vector3(Screen.width / 2, Screen.height / 2));
            // Either plug completes the step. The name test runs only after a successful raycast,
            // and no click is required, only looking at the plug.
            if (Physics.Raycast(ray, out hit) && (hit.transform.gameObject.name == "house_08 [living_tv_plug]" || hit.transform.gameObject.name == "house_08 [kitchen_microwave_plug]"))
            {
                ll.next();
                audio.PlayOneShot((AudioClip)zapSound);
                Dialogue.showObjective = false;
                Screen.lockCursor = false;
            }
        }));
        ll.add(new CompilerGenerated.Callable(() =>
        {
            if (!Dialogue.okPressed)
            {
                Dialogue.showFeedback("Good Job!", 3, 0);
                return;
            }
            utils.addComPoints(3);
            Dialogue.okPressed = false;
            ll.next();
        }));
        ll.add(new CompilerGenerated.Callable(() =>
        {
            if (!Dialogue.okPressed)
            {
                Dialogue.showMessage(new string[1] { "The TV is still plugged in." }, "tutorial");
                return;
            }
            ll.next();
            Dialogue.okPressed = false;
        }));
        ll.add(new CompilerGenerated.Callable(() =>
        {
            if (!Dialogue.okPressed)
            {
                Dialogue.showMessage(new string[1] { "Check to see if you can turn the lights back on. \n Look at an object and left click on it." }, "tutorial", (Texture)leftClickTexture);
                return;
            }
            ll.next();
            Screen.lockCursor = true;
            Dialogue.okPressed = false;
            Dialogue.setObjective("Use the light switch");
        }));
        ll.add(new CompilerGenerated.Callable(() =>
        {
            RuntimeServices.SetProperty(player.GetComponent("FPSWalker"), "speed", 6);
            Ray ray = Camera.main.ScreenPointToRay(new Vector3(Screen.width / 2, Screen.height / 2));
            // Any of six named switch or plate objects counts. crossStyle is set on every call: 2
            // while the centre ray hits one of them, 1 when it hits something else or nothing, so
            // the style follows the view frame by frame.
            if (Physics.Raycast(ray, out hit))
            {
                string name = hit.transform.gameObject.name;
                bool onSwitch = name == "house_08 [living_lightswitch_plate]" || name == "house_08 [living_lightswitch]" || name == "house_08 [dining_lightswitch_plate]" || name == "house_08 [dining_lightswitch]" || name == "house_08 [kitchen_lightswitch_plate]" || name == "house_08 [kitchen_lightswitch]";
                if (onSwitch)
                {
                    RuntimeServices.SetProperty(controller, "crossStyle", 2);
                }
                else
                {
                    RuntimeServices.SetProperty(controller, "crossStyle", 1);
                }
                // Pressing E or the left mouse button completes the step only while onSwitch is
                // true; clicking anything else leaves the step open.
                if ((Input.GetKeyDown(KeyCode.E) || Input.GetMouseButtonDown(0)) && onSwitch)
                {
                    audio.PlayOneShot((AudioClip)zapSound);
                    Dialogue.showObjective = false;
                    ll.next();
                    Screen.lockCursor = false;
                    // Resets the style to 1 after completion, so the style 2 set earlier in this
                    // same call does not carry into the feedback step.
                    RuntimeServices.SetProperty(controller, "crossStyle", 1);
                }
            }
            else
            {
                RuntimeServices.SetProperty(controller, "crossStyle", 1);
            }
            // Runs on every call after the raycast branch, so the walker stays enabled for the
            // whole step.
            RuntimeServices.SetProperty(player.GetComponent("FPSWalker"), "enabled", true);
        }));
        ll.add(new CompilerGenerated.Callable(() =>
        {
            if (!Dialogue.okPressed)
            {
                Dialogue.showFeedback("Good Job!", 5, 0);
                return;
            }
            utils.addComPoints(5);
            Dialogue.okPressed = false;
            ll.next();
        }));
        ll.add(new CompilerGenerated.Callable(() =>
        {
            if (!Dialogue.okPressed)
            {
                Dialogue.showMessage(new string[1] { "That didn't work.  \n Lets go outside to see if the house is receiving electricity. \n Find the electricity meter attached to your house outside. " }, "tutorial");
                return;
            }
            ll.next();
            Screen.lockCursor = true;
            Dialogue.okPressed = false;
            Dialogue.setObjective("Find the electricity meter outside");
            // Starts the easyTimer on MainPlayer with the arguments 30 and false. The next step
            // polls its isFinished to decide when to show a hint.
            UnityRuntimeServices.Invoke(GameObject.Find("MainPlayer").GetComponent("easyTimer"), "startTimer", new object[2] { 30, false }, typeof(MonoBehaviour));
        }));
        // Three parts run on each call. The if/else-if gives the locked-door message precedence
        // over the timer hint while doorLocked is true. The raycast part below runs either way, so
        // crosshair styling and door clicks keep working while a message is up.
        ll.add(new CompilerGenerated.Callable(() =>
        {
            if (doorLocked)
            {
                Screen.lockCursor = false;
                if (!Dialogue.okPressed)
                {
                    Dialogue.showMessage(new string[2] { "Looks like this door is locked.", "Lets try a different door." }, "tutorial");
                }
                else
                {
                    Dialogue.okPressed = false;
                    doorLocked = false;
                    Screen.lockCursor = true;
                }
            }
            else if (RuntimeServices.ToBool(RuntimeServices.Invoke(GameObject.Find("MainPlayer").GetComponent("easyTimer"), "isFinished", new object[0])))
            {
                // Reached only when doorLocked is false and the timer reports finished. The hint
                // stays until OK, and after that finOff is called on the timer.
                Screen.lockCursor = false;
                if (!Dialogue.okPressed)
                {
                    Dialogue.showMessage(new string[2] { "The electicity meter is located outside.", "Lets try going outside and looking around the house.\nHINT: It is attached somewhere on the outside of the house" }, "tutorial");
                }
                else
                {
                    Dialogue.okPressed = false;
                    Screen.lockCursor = true;
                    UnityRuntimeServices.Invoke(GameObject.Find("MainPlayer").GetComponent("easyTimer"), "finOff", new object[0], typeof(MonoBehaviour));
                }
            }
            RuntimeServices.SetProperty(player.GetComponent("FPSWalker"), "enabled", true);
            Ray ray = Camera.main.ScreenPointToRay(new Vector3(Screen.width / 2, Screen.height / 2));
            if (Physics.Raycast(ray, out hit))
            {
                // Both doors get style 2. Only the living door advances the step; the other sets
                // doorLocked and unlocks the cursor, as the locked-door branch above also does.
                if (hit.transform.gameObject.name == "house_08 [living_door]" || hit.transform.gameObject.name == "house_alone_02 [house_doors]")
                {
                    RuntimeServices.SetProperty(controller, "crossStyle", 2);
                }
                else
                {
                    RuntimeServices.SetProperty(controller, "crossStyle", 1);
                }
                if (Input.GetKeyDown(KeyCode.E) || Input.GetMouseButtonDown(0))
                {
                    if (hit.transform.gameObject.name == "house_08 [living_door]")
                    {
                        RuntimeServices.SetProperty(controller, "crossStyle", 1);
                        ll.next();
                        // This small rotation (Vector3.up scaled by deltaTime, in degrees) is a
                        // one-off nudge on the completing click; the next step does the opening
                        // itself.
                        hit.transform.Rotate(Vector3.up * Time.deltaTime, Space.Self);
                    }
                    else if (hit.transform.gameObject.name == "house_alone_02 [house_doors]")
                    {
                        doorLocked = true;
                        Screen.lockCursor = false;
                    }
                }
            }
            else
            {
                RuntimeServices.SetProperty(controller, "crossStyle", 1);
            }
        }));
        ll.add(new CompilerGenerated.Callable(() =>
        {
            // Each call rotates the living door about its local -forward axis by 100 * deltaTime
            // degrees, which is 100 degrees per second, or 2 degrees a frame at 50 frames per
            // second. The step ends on the first call where the door's rotation is within 17
            // degrees of to.
            Quaternion to = new Quaternion(0f, -0.7f, -0.7f, 0f);
            GameObject.Find("house_08 [living_door]").transform.Rotate(-Vector3.forward * Time.deltaTime * 100f, Space.Self);
            if (!(Quaternion.Angle(GameObject.Find("house_08 [living_door]").transform.rotation, to) >= 17f))
            {
                UnityRuntimeServices.Invoke(controller, "playNoise", new object[0], typeof(MonoBehaviour));
                UnityRuntimeServices.Invoke(controller, "killInnerLights", new object[0], typeof(MonoBehaviour));
                doorLocked = false;
                // The timer restarts here, so the hint in the next step is timed from when the
                // door finishes opening, not from the earlier start.
                UnityRuntimeServices.Invoke(GameObject.Find("MainPlayer").GetComponent("easyTimer"), "startTimer", new object[2] { 30, false }, typeof(MonoBehaviour));
                ll.next();
            }
        }));
        ll.add(new CompilerGenerated.Callable(() =>
        {
            // Timer hint for the meter search, with the same shape as the door step's hint but no
            // locked-door branch; it runs before the raycast on every call.
            if (RuntimeServices.ToBool(RuntimeServices.Invoke(GameObject.Find("MainPlayer").GetComponent("easyTimer"), "isFinished", new object[0])))
            {
                Screen.lockCursor = false;
                if (!Dialogue.okPressed)
                {
                    Dialogue.showMessage(new string[2] { "The electicity meter is located along the side of the house.", "Lets try looking around the back. " }, "tutorial");
                }
                else
                {
                    Dialogue.okPressed = false;
                    Screen.lockCursor = true;
                    UnityRuntimeServices.Invoke(GameObject.Find("MainPlayer").GetComponent("easyTimer"), "finOff", new object[0], typeof(MonoBehaviour));
                }
            }
            // The door is found by name on every call here and in the previous step. If that
            // object is renamed in the scene, Find returns null and these lines throw.
            GameObject.Find("house_08 [living_door]").renderer.material.color = Color.white;
            if (Physics.Raycast(Camera.main.ScreenPointToRay(new Vector3(Screen.width / 2, Screen.height / 2)), out hit))
            {
                // Only the left mouse button completes this step, while the switch and door steps
                // also accept E. The style is 2 while electricity_box is hit and 1 otherwise.
                if (hit.transform.gameObject.name == "house_alone_02 [electricity_box]")
                {
                    RuntimeServices.SetProperty(controller, "crossStyle", 2);
                    if (Input.GetMouseButtonDown(0))
                    {
                        Screen.lockCursor = false;
                        audio.PlayOneShot((AudioClip)zapSound);
                        Dialogue.showObjective = false;
                        ll.next();
                        RuntimeServices.SetProperty(controller, "crossStyle", 1);
                    }
                }
                else
                {
                    RuntimeServices.SetProperty(controller, "crossStyle", 1);
                }
            }
            else
            {
                RuntimeServices.SetProperty(controller, "crossStyle", 1);
            }
        }));
        ll.add(new CompilerGenerated.Callable(() =>
        {
            if (!Dialogue.okPressed)
            {
                Dialogue.showFeedback("Found It!", 5, 0);
                return;
            }
            utils.addComPoints(5);
            Dialogue.okPressed = false;
            ll.next();
        }));
        ll.add(new CompilerGenerated.Callable(() =>
        {
            // Same question pattern as the earlier one, with "question" instead of "none" as the
            // last argument; menuOpened again lets the step pass without an answer.
            if (!RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(controller, "menuOpened")) && !Dialogue.answeredQuestion)
            {
                Dialogue.showQuestion("What does the Electricity Meter do?", new string[4] { "Generates electricity for your house", "Measures the amount of \n electrical energy your house uses", "Measure electric energy of lightning storms", "Keeps track of how many phone calls you get" }, 1, "question");
                return;
            }
            ll.next();
            Dialogue.answeredQuestion = false;
        }));
        ll.add(new CompilerGenerated.Callable(() =>
        {
            if (!Dialogue.okPressed)
            {
                Dialogue.showMessage(new string[3] { "That's right, the electric company uses this meter to keep track of how much power you use. This lets them know how much money you have to pay for your electricity bill.", "The meter seems to have stopped running.", "Lets check the power line to make sure it is still connected to the house." }, "tutorial");
                return;
            }
            ll.next();
            Screen.lockCursor = true;
            Dialogue.okPressed = false;
            Dialogue.setObjective("Look above the meter");
        }));
        ll.add(new CompilerGenerated.Callable(() =>
        {
            // Completes as soon as the centre ray hits the object named look_up; no click is
            // needed.
            if (Physics.Raycast(Camera.main.ScreenPointToRay(new Vector3(Screen.width / 2, Screen.height / 2)), out hit) && hit.transform.gameObject.name == "look_up")
            {
                Screen.lockCursor = false;
                Dialogue.showObjective = false;
                audio.PlayOneShot((AudioClip)zapSound);
                ll.next();
            }
        }));
        ll.add(new CompilerGenerated.Callable(() =>
        {
            if (!Dialogue.okPressed)
            {
                Dialogue.showFeedback("There it is!", 5, 0);
                return;
            }
            utils.addComPoints(5);
            Dialogue.okPressed = false;
            ll.next();
        }));
        ll.add(new CompilerGenerated.Callable(() =>
        {
            if (!Dialogue.okPressed)
            {
                Dialogue.showMessage(new string[1] { "Yes, the house is still connected to the neighborhood power lines." }, "tutorial");
                return;
            }
            ll.next();
            // The horn plays once, on the call that sees OK, before the next message sends the
            // player out front.
            audio.PlayOneShot((AudioClip)hornSound);
            Dialogue.okPressed = false;
        }));
        ll.add(new CompilerGenerated.Callable(() =>
        {
            if (!Dialogue.okPressed)
            {
                Dialogue.showMessage(new string[1] { "It sounds like someone is out front. Let's go see who it is." }, "tutorial");
                return;
            }
            ll.next();
            Screen.lockCursor = true;
            Dialogue.setObjective("Check out front");
            // Shows the carBody that the first step hid.
            GameObject.Find("carBody").renderer.enabled = true;
            Dialogue.okPressed = false;
        }));
        // This step uses the Vector3Callable delegate type rather than Callable. It moves endWall to
        // the controller's wallPosition; the closure does not call next().
        ll.add(new CompilerGenerated.Vector3Callable(() => GameObject.Find("endWall").transform.position = (Vector3)UnityRuntimeServices.GetProperty(controller, "wallPosition")));
        ll.add(new CompilerGenerated.Callable(() =>
        {
            if (!Dialogue.okPressed)
            {
                Screen.lockCursor = false;
                Dialogue.showObjective = false;
                Dialogue.showMessage(new string[1] { "It's Bob from next door." }, "tutorial");
                return;
            }
            ll.next();
            Dialogue.okPressed = false;
        }));
        ll.add(new CompilerGenerated.Callable(() =>
        {
            if (!Dialogue.okPressed)
            {
                Dialogue.showMessage(new string[6] { "Hey neighbor!", "It looks like the power's off in the whole neighborhood.", "Funny thing is, I was listening to my relaxation music when it went off, and it startled me so bad that I got stuck in my yoga pose.", "Oh don't worry, it doesn't hurt, but it is a bit inconvenient to try to get around like this.", "Do you think you could give me a lift to the hospital so the doc can help sort this out?", "We can take my van, Ol' Betty. The springs are 30 years old, so it's a little bouncy, but she'll get you there." }, "hippy");
                return;
            }
            ll.next();
            Dialogue.okPressed = false;
        }));
        ll.add(new CompilerGenerated.Callable(() =>
        {
            if (!Dialogue.okPressed)
            {
                Dialogue.showMessage(new string[1] { "You can get into the van by interacting with it." }, "tutorial");
                return;
            }
            ll.next();
            Screen.lockCursor = true;
            Dialogue.okPressed = false;
            Dialogue.setObjective("Get in the van");
        }));
        ll.add(new CompilerGenerated.Callable(() =>
        {
            // The raycast is limited to 2 units. Any hit in that range sets style 2, even if it is
            // not the van; only E or a left click while the hit object is named van completes the
            // step.
            if (Physics.Raycast(Camera.main.ScreenPointToRay(new Vector3(Screen.width / 2, Screen.height / 2)), out hit, 2f))
            {
                RuntimeServices.SetProperty(controller, "crossStyle", 2);
                if ((Input.GetKeyDown(KeyCode.E) || Input.GetMouseButtonDown(0)) && hit.transform.gameObject.name == "van")
                {
                    ll.next();
                    RuntimeServices.SetProperty(controller, "crossStyle", 1);
                    Dialogue.showObjective = false;
                }
            }
            else
            {
                RuntimeServices.SetProperty(controller, "crossStyle", 1);
            }
        }));
        ll.add(new CompilerGenerated.Callable(() =>
        {
            // Runs once. It places vanCamLookAt 10 units ahead of the Main Camera in the camera's
            // own space, so the look target for the camera move in the next step starts straight
            // ahead of the current view.
            Vector3 lookTarget = GameObject.Find("Main Camera").transform.TransformPoint(Vector3.forward * 10f);
            GameObject.Find("vanCamLookAt").transform.position = lookTarget;
            Dialogue.showObjective = false;
            ll.next();
        }));
        // Final step, with no next(). Every call re-locks the controller, turns the camera toward
        // vanCamLookAt, and moves the look target toward the van and the camera toward vanCamPoint
        // by at most 10 * deltaTime units each (0.2 units at deltaTime 0.02). goLoad is called on
        // every call while this step runs.
        ll.add(new CompilerGenerated.Callable(() =>
        {
            UnityRuntimeServices.Invoke(controller, "lock", new object[0], typeof(MonoBehaviour));
            GameObject.Find("Main Camera").transform.LookAt(GameObject.Find("vanCamLookAt").transform);
            GameObject.Find("vanCamLookAt").transform.position = Vector3.MoveTowards(GameObject.Find("vanCamLookAt").transform.position, GameObject.Find("van").transform.position, 10f * Time.deltaTime);
            GameObject.Find("Main Camera").transform.position = Vector3.MoveTowards(GameObject.Find("Main Camera").transform.position, GameObject.Find("vanCamPoint").transform.position, 10f * Time.deltaTime);
            Screen.lockCursor = false;
            goLoad();
        }));
    }

    public virtual void Update()
    {
        // F5 skips the remaining steps from any point by unlocking the cursor and starting the
        // same load as the final step.
        if (Input.GetKeyUp(KeyCode.F5))
        {
            Screen.lockCursor = false;
            goLoad();
        }
    }

    public virtual void goLoad()
    {
        // Looks up CamFader on this same GameObject and calls its fadeLoad with the scene name by
        // runtime lookup. The final step reaches this on every call, so fadeLoad can be called
        // many times in a row.
        UnityRuntimeServices.Invoke(GetComponent(typeof(CamFader)), "fadeLoad", new object[1] { "repower_vanTutorial" }, typeof(MonoBehaviour));
    }

    public virtual void Main()
    {
    }
}
