/*
 * Counts down from a whole number of seconds and can draw the time left in a top-right clock.
 * startTimer arms it, and Update subtracts frame time until timeLeft is no longer positive, then
 * raises fin, which callers poll through isFinished and clear with finOff.
 */
using UnityEngine;

[System.Serializable]
public class easyTimer : MonoBehaviour {

	public float timeLeft;
	public bool countdown;
	public bool fin;
	public bool showGUI;
	
	public GUIStyle ClockFont;
	public string ClockTime;
	public Vector2 missionPos;
	public Texture2D missionClock;
	public float displayMinutes;
	public float displaySeconds;
	public float guiTime;
	
	public void Start ()
	{
		missionClock= Resources.Load("other/missionClock") as Texture2D;
		showGUI = false;
		countdown = false;
		fin = false;
	}

	public void Update()
	{
		if(countdown){
			// fin is set on the frame after timeLeft reaches zero, and timeLeft may end slightly
			// below zero.
			if(timeLeft > 0){
				timeLeft-=Time.deltaTime;
				fin = false;
			} else {
				fin = true;
				countdown = false;
			}
			if(showGUI){
				guiTime=timeLeft;
				// Rounding up means the display shows 0 only at the very end. Example: 61.3 s
				// becomes 62 and shows 01:02.
				guiTime=Mathf.CeilToInt(guiTime);
				displaySeconds=guiTime%60;
				displayMinutes=guiTime/60;
				displayMinutes=Mathf.Floor(displayMinutes);	
			}
		}
	}
	
	public void startTimer(int inTime, bool show)
	{
		timeLeft = inTime;
		showGUI = show;
		fin = false;
		countdown = true;
	}
	
	public void guiON()
	{
		showGUI = true;
	}
	
	public void guiOFF()
	{
		showGUI = false;
	}
	
	public bool isFinished()
	{
		return fin;
	}
	
	public void finOff() {
		fin = false;
	}
	
	public void OnGUI() {
		// Draws the minutes and seconds that Update last computed.
		if(showGUI){
			ClockFont.normal.textColor = Color.white;
			missionPos.x = Screen.width-missionClock.width-20;
			missionPos.y = 20;
            GUI.BeginGroup(new Rect(missionPos.x, missionPos.y,missionClock.width,missionClock.height));
            GUI.DrawTexture(new Rect(0,0,missionClock.width,missionClock.height),missionClock);
            ClockFont.fontSize=30;
            ClockFont.fontStyle = FontStyle.Bold;
            ClockFont.alignment = TextAnchor.MiddleCenter;
			ClockTime = System.String.Format("{0:00}:{1:00}",displayMinutes,displaySeconds);
			GUI.Label(new Rect(0,5,missionClock.width,missionClock.height),ClockTime, ClockFont);
            GUI.EndGroup();
		}
	}
}
