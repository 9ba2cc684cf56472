using System;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;

/// <summary>
/// Runs the countdown clock of the timed trash-shooting level, saves a local top-ten score table
/// and shows the level bonus once the level ends.
/// </summary>
[Serializable]
public class HighScoreScript : MonoBehaviour
{
    public virtual void Start()
    {
        win = false;
        lose = false;
        startTime = Time.time;
        HaveHighScore = false;
        // The points at the start; the end-of-time step turns this into the points this round earned.
        score = utils.getComPoints();
        // Reads the level length from the TrashShooterController component found by object and
        // component name, so both names must match the scene exactly.
        endTime = RuntimeServices.UnboxSingle(UnityRuntimeServices.GetProperty(GameObject.Find("TrashShooterController").GetComponent("TrashShooterController"), "missionTime"));
        startTime = Time.time + endTime;
        // Seconds left is gameTimer minus the current time.
        guiTime = RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Subtraction", UnityRuntimeServices.GetProperty(GameObject.Find("TrashShooterController").GetComponent("TrashShooterController"), "gameTimer"), Time.time));
    }

    public virtual void Update()
    {
        if (Input.GetKeyUp(KeyCode.F5))
        {
            Screen.lockCursor = false;
            UnityRuntimeServices.Invoke(GetComponent("CamFader"), "fadeLoad", new object[] { "repower_driving4" }, typeof(MonoBehaviour));
        }
        // While the controller reports pauseGame, guiTime and the shown clock stay frozen.
        stopTime = RuntimeServices.UnboxBoolean(UnityRuntimeServices.GetProperty(GameObject.Find("TrashShooterController").GetComponent("TrashShooterController"), "pauseGame"));
        if (!stopTime)
        {
            guiTime = RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Subtraction", UnityRuntimeServices.GetProperty(GameObject.Find("TrashShooterController").GetComponent("TrashShooterController"), "gameTimer"), Time.time));
            // Whole seconds, so 125.7 left shows as 125, which becomes 2 minutes and 5 seconds
            // below.
            guiTime = Mathf.FloorToInt(guiTime);
            displaySeconds = guiTime % 60;
            displayMinutes = guiTime / 60;
            // guiTime is a float, so the division gives 2.083 for 125 seconds; flooring keeps the
            // minute whole.
            displayMinutes = Mathf.Floor(RuntimeServices.UnboxSingle(displayMinutes));
        }
        // nextStage is set by goLoad. The bonus dialog shows each frame until OK is pressed.
        if (nextStage)
            if (!Dialogue.okPressed)
            {
                Screen.lockCursor = false;
                Dialogue.showFeedback("Level Bonus", 10, 5);
            }
            else
            {
                utils.addComPoints(10);
                utils.addMoney(5);
                // Clearing okPressed and nextStage keeps the next frame from adding the bonus again.
                Dialogue.okPressed = false;
                nextStage = false;
                // Goes back to the open world only when it was the last scene loaded; otherwise it
                // loads the driving scene.
                if (utils.lastLoaded != "repower_openWorld") UnityRuntimeServices.Invoke(GetComponent("CamFader"), "fadeLoad", new object[] { "repower_driving4" }, typeof(MonoBehaviour)); else UnityRuntimeServices.Invoke(GetComponent("CamFader"), "fadeLoad", new object[] { "repower_openWorld" }, typeof(MonoBehaviour));
            }
    }

    public virtual void LateUpdate()
    {
        // calledHS makes this end-of-time step run only once, even though guiTime stays at or
        // below zero.
        if (!(guiTime > 0) && !calledHS)
        {
            score = utils.getComPoints() - score;
            RuntimeServices.SetProperty(GameObject.Find("TrashShooterController").GetComponent("TrashShooterController").gameObject.GetComponent("TrashShooterController"), "gameOver", true);
            RuntimeServices.SetProperty(GameObject.Find("TrashShooterController").GetComponent("TrashShooterController").gameObject.GetComponent("TrashShooterController"), "pauseGame", true);
            calledHS = true;
            Winner();
            goLoad();
        }
    }

    public virtual void OnGUI()
    {
        missionPos.x = Screen.width - missionClock.width - 120;
        missionPos.y = 75;
        // After a win or loss the clock is no longer drawn, and goLoad runs on every GUI event.
        if (!win && !lose)
        {
            if (RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(GameObject.Find("TrashShooterController").GetComponent("TrashShooterController"), "gameStart")))
            {
                GUI.BeginGroup(new Rect(missionPos.x, missionPos.y, missionClock.width, missionClock.height));
                GUI.DrawTexture(new Rect(0, 0, missionClock.width, missionClock.height), missionClock);
                ClockFont.fontSize = 30;
                ClockFont.fontStyle = FontStyle.Bold;
                ClockFont.alignment = TextAnchor.MiddleCenter;
                // Two digits each, so 2 and 5 give "02:05".
                ClockTime = string.Format("{0:00}:{1:00}", displayMinutes, displaySeconds);
                GUI.Label(new Rect(0, 0, missionClock.width, missionClock.height), (string)ClockTime, ClockFont);
                GUI.EndGroup();
            }
        }
        else
            goLoad();
    }

    /// <summary>
    /// isHighScore gives a 0-based index or 100, so ranks 1 to 10 count as a high score and 101
    /// does not.
    /// </summary>
    public virtual void Winner()
    {
        stopTimer();
        lose = false;
        winRank = isHighScore(score) + 1;
        if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThan", winRank, 11)))
            HaveHighScore = true;
        else
        {
            HaveHighScore = false;
            win = true;
        }
    }

    public virtual void stopTimer()
    {
        stopTime = true;
    }

    public virtual void Loser()
    {
        win = false;
    }

    /// <summary>
    /// Window callback for the name entry. The name is capped at 10 characters.
    /// </summary>
    public virtual void HighScoreInfo(int windowID)
    {
        ClockFont.alignment = TextAnchor.UpperCenter;
        ClockFont.fontSize = 30;
        GUI.Label(new Rect(75, 10, 250, 50), "HIGH SCORE", ClockFont);
        ClockFont.fontSize = 25;
        GUI.Label(new Rect(0, 50, 400, 30), "RANK #" + winRank + "     Score: " + score, ClockFont);
        ClockFont.fontSize = 20;
        GUI.Box(new Rect(3, 90, 394, 30), string.Empty);
        NameString = GUI.TextField(new Rect(3, 90, 394, 30), NameString, 10, ClockFont);
        if (GUI.Button(new Rect(100, 130, 200, 50), "Submit High Score"))
        {
            // Line breaks become spaces so the saved name stays on one line.
            NameString = NameString.Replace("\n", " ").Replace("\r", " ");
            HaveHighScore = false;
            win = true;
            highScore(score, NameString);
        }
        GUI.DragWindow();
    }

    /// <summary>
    /// Returns the index of the first saved score strictly below inTime, so a tie ranks under the
    /// existing entry. Returns 100 if none is lower, and 0 if no table is saved yet. A saved table
    /// needs at least 10 entries.
    /// </summary>
    public virtual int isHighScore(float inTime)
    {
        float[] stats = new float[10];
        int currscore = 0;
        if (PlayerPrefs.HasKey("ShooterScores"))
        {
            stats = PlayerPrefsX.GetFloatArray("ShooterScores");
            currscore = 0;
            for (; currscore < 10; currscore++)
            {
                if (!(stats[currscore] >= inTime))
                    return currscore;
            }
            return 100;
        }
        return 0;
    }

    /// <summary>
    /// Inserts into the table, which is kept in descending order. Each displaced entry moves down
    /// one place, and the tenth falls off. Inserting 40 into 50,30,0 gives 50,40,30,0.
    /// </summary>
    public virtual void highScore(float inTime, string inString)
    {
        float[] stats = new float[10];
        string[] statsnames = new string[10];
        float swapperF = inTime;
        string swapperS = inString;
        int currscore = 0;
        float tempF;
        string tempS = null;
        // Makes sure both arrays exist before they are read back.
        if (!PlayerPrefs.HasKey("ShooterScores")) initHighScores(); //if there are no scores saved, first initialize them
        stats = PlayerPrefsX.GetFloatArray("ShooterScores"); //get score list
        statsnames = PlayerPrefsX.GetStringArray("ShooterNames"); //get name list
        currscore = 0;
        for (; currscore < 10; currscore++) //run through the saved stats
        {
            if (!(stats[currscore] >= swapperF)) //if the new score to be added is greater than the current score being evaluated then save in it's place, and move the old one down the ranks
            {
                tempF = stats[currscore]; //put the current stat saved into a temporary variable to swap places with the one being added to the charts
                stats[currscore] = swapperF; //add the new one to the array of scores
                swapperF = tempF; //add the temp variable to the swapping variable so it can be added later
                tempS = statsnames[currscore]; //do the same for the names
                statsnames[currscore] = swapperS;
                swapperS = tempS;
            }
        }
        if (!PlayerPrefsX.SetFloatArray("ShooterScores", stats)) print("Error saving times"); //save scores to the PlayerPrefs system
        if (!PlayerPrefsX.SetStringArray("ShooterNames", statsnames)) print("Error saving names"); //save names to the PlayerPrefs system
    }

    public virtual void initHighScores()
    {
        float[] stats = new float[10]; //create variables to hold the top ten scores of the player
        string[] statsnames = new string[10]; //create variables to hold the top ten scores of the player
        for (int i = 0; i < 10; i++)
        {
            // With every slot at 0, any positive score gets a place, and equal scores never push
            // an entry out.
            stats[i] = 0; //fill the stats with temporary variables, so there is a hierarchy in the next function.
            statsnames[i] = "Hyper"; //fill the statsnames with temporary variables, so there is a hierarchy in the next function.
        }
        if (!PlayerPrefsX.SetFloatArray("ShooterScores", stats)) print("Error saving times"); //save the arrays
        if (!PlayerPrefsX.SetStringArray("ShooterNames", statsnames)) print("Error saving names");
    }

    /// <summary>
    /// rank is a 0-based index from 0 to 9.
    /// </summary>
    public virtual string disHSName(int rank)
    {
        string[] stats = new string[10]; //array of names
        string returnValue = string.Empty;
        if (!PlayerPrefs.HasKey("ShooterScores"))
            initHighScores();
        stats = PlayerPrefsX.GetStringArray("ShooterNames"); //get the names, and scores, and return them
        returnValue = stats[rank];
        return returnValue;
    }

    public virtual float disHSScore(int rank)
    {
        float[] stats = new float[10]; //array of scores
        float returnValue = 0;
        if (!PlayerPrefs.HasKey("ShooterScores"))
            initHighScores();
        stats = PlayerPrefsX.GetFloatArray("ShooterScores");
        returnValue = stats[rank];
        return returnValue;
    }

    /// <summary>
    /// Starts the bonus dialog that Update handles.
    /// </summary>
    public virtual void goLoad()
    {
        nextStage = true;
        Dialogue.init();
    }

    #region Instance fields
    public Texture2D missionClock;

    public Vector2 missionPos;

    [NonSerialized]
    public object startTime;

    [NonSerialized]
    public float endTime;

    [NonSerialized]
    public object displayMinutes;

    [NonSerialized]
    public object displaySeconds;

    [NonSerialized]
    public float guiTime;

    [NonSerialized]
    public object ClockTime;

    public GUIStyle ClockFont;

    public Rect HighScoreRect;

    public string NameString = "Name Here";

    public bool HaveHighScore;

    [NonSerialized]
    public object winTime;

    [NonSerialized]
    public object winRank;

    [NonSerialized]
    public string winTimeString;

    [NonSerialized]
    public int score;

    private bool win;

    private bool lose;

    private bool stopTime;

    private bool calledHS;

    private bool nextStage;
    #endregion
}
