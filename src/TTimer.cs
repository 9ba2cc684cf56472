/*
 * Records a one-shot end time: startTimer sets Time.time plus the wait on its first call only and
 * always returns false, while Update only logs.
 */
using UnityEngine;

[System.Serializable]
public class TTimer : MonoBehaviour {

	private bool started;
	private bool finished;
	private float endTime;

	public bool isDone;

public TTimer()
{
	print("instantiated");
	started = false;
	finished = false;
	isDone = false;
	endTime = 0;
}

	public bool startTimer(float waitSec)
	{
		if(started==false)
		{
			started = true;
			endTime = Time.time+waitSec;
		}
		return false;
	}
public void Update()
{
print("updating timer");
}
}
