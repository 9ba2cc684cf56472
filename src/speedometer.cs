using UnityEngine;

[System.Serializable]
public class speedometer : MonoBehaviour {
	private Vector3 lastPosition;
	private float speed;

	void LateUpdate () {
		// Speed is how far this object moved since the last frame over that frame's time; a
		// paused frame (no time passed) keeps the last reading.
		if(Time.deltaTime != 0){
			speed = Vector3.Distance(transform.position, lastPosition) / Time.deltaTime;
			lastPosition = transform.position;
		}
	}

	void OnGUI () {
		// 2.237 converts metres per second to miles per hour, rounded as in Truck.
		GUI.Label(new Rect(Screen.width - 160, Screen.height - 40, 150, 30), "Speed " + Mathf.Round(speed * 2.237f) + " MPH");
	}
}
