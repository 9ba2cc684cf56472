/*
 * Drives the van from keyboard input and steps the player through a sequence of named checkpoints.
 * Each frame, Update derives currentCheckPoint as "c" plus step, freezes or frees the van's
 * physics from canPlay and the dialogue state, runs the event list taken from vanEvents2, and
 * drives two dialogue-gated flows: the level-complete reward and the respawn message. FixedUpdate
 * applies thrust, braking, yaw and a speed cap to the parent's rigidbody. Checkpoint and wrong-way
 * triggers call nextStep and respawn, and respawn hands its follow-up back to Update through a
 * flag.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class vanController2 : MonoBehaviour
{
    public UnityEngine.WheelCollider wFL;
    public UnityEngine.WheelCollider wFR;
    public UnityEngine.WheelCollider wBL;
    public UnityEngine.WheelCollider wBR;
    public UnityEngine.GUISkin mainSkin;
    public UnityEngine.Texture bImage;
    public UnityEngine.Texture tex;
    private float currentSpeed = 0;
    private float maxSpeed = 30;
    private float maxTurn = 20;
    private bool turning = false;
    private float currentTurn = 0;
    /// <summary>
    /// Force scale, multiplied by the physics step, e.g. 100000 × 0.02 = 2000 per step.
    /// </summary>
    private int accel = 100000;
    /// <summary>
    /// truemaxspeed is compared with squared speed, so 256 means 16 units per second, the same
    /// value maxspeed clamps to.
    /// </summary>
    private int truemaxspeed = 256;
    private int maxspeed = 16;
    private bool checkOK = false;
    public bool ans = false;
    public bool canPlay = true;
    public bool menuOpened = false;
    public int step;
    /// <summary>
    /// Name of the checkpoint object expected next; Update overwrites it from step every frame, so
    /// assigning it directly does not last.
    /// </summary>
    public string currentCheckPoint = "c0";
    /// <summary>
    /// Event list read from vanEvents2 in Start; Update runs it every frame and nextStep advances
    /// it.
    /// </summary>
    private LinkedList ll;
    /// <summary>
    /// nextStage and respawnMessage keep their dialogue on screen across frames until the player
    /// presses OK.
    /// </summary>
    private bool nextStage = false;
    private bool respawnMessage = false;
    public UnityEngine.Texture2D PointBar;
    public UnityEngine.Vector2 PointPos;
    public UnityEngine.GUIStyle PointFont;
    public string comPoints = "0";
    public string money = "0";
    public string recycle = "0";
    public string bottles = "0";

    public virtual void Start()
    {
        // Only y and z are changed; because centerOfMass returns a Vector3 copy, it is edited and
        // then written back.
        UnityEngine.Vector3 centre = UnityEngine.GameObject.Find("van").rigidbody.centerOfMass;
        centre.y = -1f;
        centre.z = 1.7f;
        UnityEngine.GameObject.Find("van").rigidbody.centerOfMass = centre;
        step = 0;
        PointPos.x = 20;
        PointPos.y = 20;
        UnityEngine.Screen.lockCursor = false;
        ll = vanEvents2.ll;
    }

    public virtual void Update()
    {
        if (UnityEngine.Input.GetKeyUp(KeyCode.F1))
        {
            // Moves this component's own transform to fixed coordinates.
            transform.position = new Vector3(16, 2, -11);
        }
        if (UnityEngine.Input.GetKeyUp(KeyCode.Escape))
        {
            UnityEngine.Application.Quit();
        }
        if (UnityEngine.Input.GetKeyUp(KeyCode.F5))
        {
            UnityEngine.Screen.lockCursor = false;
            // F5 starts the level-complete flow directly through goLoad.
            goLoad();
        }
        // Physics runs only while play is allowed and no dialogue is open; otherwise the van's
        // rigidbody is made kinematic, which holds it in place.
        if (canPlay)
        {
            if (!menuOpened)
            {
                unlock();
            }
            else
            {
                @lock();
            }
        }
        else
        {
            @lock();
        }
        // Read after the lock decision, so a dialogue that opens this frame freezes the van on the
        // next frame.
        menuOpened = Dialogue.isShowing;
        // Example: step 3 gives "c3", the name LateUpdate shows and checkPoints2 compares against.
        currentCheckPoint = "c" + step;
        if (checkOK && Dialogue.okPressed)
        {
            UnityEngine.GameObject.Find("van").rigidbody.constraints = UnityEngine.RigidbodyConstraints.None;
            Dialogue.okPressed = false;
        }
        ll.run();
        if (nextStage)
        {
            // The feedback is shown again each frame until OK is pressed; the 15 points and 5
            // money are granted once because nextStage is cleared in the same branch, and
            // okPressed is reset so other flows do not consume the same press.
            if (!Dialogue.okPressed)
            {
                Dialogue.showFeedback("Level Complete", 15, 5);
            }
            else
            {
                Dialogue.okPressed = false;
                utils.addComPoints(15);
                utils.addMoney(5);
                nextStage = false;
                (this.GetComponent(typeof(CamFader))).SendMessage("fadeLoad", "repower_OilTruckRace");
            }
        }
        if (respawnMessage)
        {
            if (!Dialogue.okPressed)
            {
                // The cursor stays free while the message is up and is locked again once it is
                // dismissed.
                UnityEngine.Screen.lockCursor = false;
                Dialogue.showMessage(new[] { "Woah! Hey there! Where are you taking us?" }, "mech");
            }
            else
            {
                respawnMessage = false;
                Dialogue.okPressed = false;
                UnityEngine.Screen.lockCursor = true;
            }
        }
    }

    public virtual void FixedUpdate()
    {
        // Input is ignored while the body is kinematic, since forces have no effect on it.
        if (canPlay && !menuOpened && !UnityEngine.GameObject.Find("van").rigidbody.isKinematic)
        {
            turning = false;
            if ((UnityEngine.Input.GetKey(KeyCode.A) || UnityEngine.Input.GetKey(KeyCode.LeftArrow)) || UnityEngine.Input.GetKey(KeyCode.RightArrow) || UnityEngine.Input.GetKey(KeyCode.D))
            {
                // Steering needs a squared speed above 1. It turns the parent's yaw by one degree
                // per physics step, and if both directions are held, left wins because it is
                // tested first.
                if (transform.parent.gameObject.rigidbody.velocity.sqrMagnitude > 1)
                {
                    if (UnityEngine.Input.GetKey(KeyCode.A) || UnityEngine.Input.GetKey(KeyCode.LeftArrow))
                    {
                        UnityEngine.Vector3 angles = transform.parent.gameObject.transform.eulerAngles;
                        angles.y = angles.y - 1;
                        transform.parent.gameObject.transform.eulerAngles = angles;
                    }
                    else if (UnityEngine.Input.GetKey(KeyCode.D) || UnityEngine.Input.GetKey(KeyCode.RightArrow))
                    {
                        UnityEngine.Vector3 angles = transform.parent.gameObject.transform.eulerAngles;
                        angles.y = angles.y + 1;
                        transform.parent.gameObject.transform.eulerAngles = angles;
                    }
                }
            }
            // Thrust uses this object's forward axis but is applied to the parent's rigidbody.
            if (UnityEngine.Input.GetAxis("Vertical") > 0)
            {
                transform.parent.gameObject.rigidbody.AddForce(transform.forward * UnityEngine.Time.deltaTime * System.Convert.ToSingle(accel));
            }
            else if (UnityEngine.Input.GetAxis("Vertical") < 0)
            {
                transform.parent.gameObject.rigidbody.AddForce(-transform.forward * UnityEngine.Time.deltaTime * System.Convert.ToSingle(accel));
            }
            else
            {
                // With no throttle, a counter-force opposes motion along the parent's facing, and
                // below 2 units per second the velocity is zeroed so the van comes to rest.
                int stopSpeed = 2;
                if (UnityEngine.Vector3.Dot(transform.parent.gameObject.transform.forward, transform.parent.gameObject.rigidbody.velocity) > 0)
                {
                    transform.parent.gameObject.rigidbody.AddForce(-transform.forward * UnityEngine.Time.deltaTime * System.Convert.ToSingle(accel));
                }
                else if (UnityEngine.Vector3.Dot(transform.parent.gameObject.transform.forward, transform.parent.gameObject.rigidbody.velocity) < 0)
                {
                    transform.parent.gameObject.rigidbody.AddForce(transform.forward * UnityEngine.Time.deltaTime * System.Convert.ToSingle(accel));
                }
                if (UnityEngine.Mathf.Abs(transform.parent.gameObject.rigidbody.velocity.magnitude) < stopSpeed)
                {
                    transform.parent.gameObject.rigidbody.velocity = UnityEngine.Vector3.zero;
                }
            }
            UnityEngine.Vector3 vel = transform.parent.gameObject.rigidbody.velocity;
            // Example: at speed 20, sqrMagnitude is 400 ≥ 256, so velocity is rescaled to 16 in
            // the same direction.
            if (vel.sqrMagnitude >= truemaxspeed)
            {
                transform.parent.gameObject.rigidbody.velocity = (vel.normalized * maxspeed);
            }
        }
    }

    public virtual void killTruck()
    {
        if (!UnityEngine.GameObject.Find("van").rigidbody.isKinematic)
        {
            UnityEngine.GameObject.Find("van").rigidbody.velocity = UnityEngine.Vector3.zero;
        }
    }

    public virtual void unlock()
    {
        UnityEngine.Time.timeScale = 1;
        UnityEngine.GameObject.Find("van").rigidbody.isKinematic = false;
    }

    public virtual void @lock()
    {
        UnityEngine.GameObject.Find("van").rigidbody.isKinematic = true;
    }

    public virtual void respawn()
    {
        // Returns the van to the spawn point, which checkPoints2 moves to the van's pose at each
        // checkpoint reached, then raises the flag that makes Update show the respawn message.
        UnityEngine.GameObject.Find("van").transform.position = UnityEngine.GameObject.Find("spawnPoint").transform.position;
        UnityEngine.GameObject.Find("van").transform.rotation = UnityEngine.GameObject.Find("spawnPoint").transform.rotation;
        UnityEngine.GameObject.Find("van").rigidbody.velocity = UnityEngine.Vector3.zero;
        respawnMessage = true;
    }

    public virtual void setTurn()
    {
        // When not turning, the steer angle relaxes toward zero by one degree per call, e.g. -3
        // becomes -2, and the result goes to both front wheels.
        if (!turning)
        {
            if (currentTurn < 0)
            {
                currentTurn = currentTurn + 1;
            }
            else if (currentTurn > 0)
            {
                currentTurn = currentTurn - 1;
            }
        }
        wFL.steerAngle = currentTurn;
        wFR.steerAngle = currentTurn;
    }

    public virtual void LateUpdate()
    {
        // Find returns null when no object has that name, which tests false, so a missing
        // checkpoint is skipped.
        if (UnityEngine.GameObject.Find(currentCheckPoint))
        {
            UnityEngine.GameObject.Find(currentCheckPoint).renderer.enabled = true;
        }
    }

    public virtual void OnGUI()
    {
        GUI.skin = mainSkin;
        // Dialogue draws only when it is showing, has a nonzero showing value or an objective to
        // show; the HUD always draws.
        if (Dialogue.isShowing || Dialogue.showing != 0 || Dialogue.showObjective)
        {
            Dialogue.OnGUI();
        }
        GUIFunctions.drawHUD();
    }

    public virtual void nextStep()
    {
        // Hides the reached checkpoint before advancing the event list; LateUpdate then shows
        // whichever checkpoint currentCheckPoint names.
        if (UnityEngine.GameObject.Find(currentCheckPoint))
        {
            UnityEngine.GameObject.Find(currentCheckPoint).renderer.enabled = false;
        }
        ll.next();
    }

    public virtual void goLoad()
    {
        // Resets the dialogue state before nextStage makes Update show the level-complete
        // feedback.
        Dialogue.init();
        nextStage = true;
    }

    public virtual void Main()
    {
    }
}
