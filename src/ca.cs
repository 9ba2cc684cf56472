/*
 * On Awake, adds a looping AudioSource for the assigned background clip, stopped at first, and the
 * P key then toggles it, with isOn tracking whether it plays.
 */
using System;
using UnityEngine;

[Serializable]
public class ca : MonoBehaviour
{
	public AudioSource backgroundMusic;
	public AudioClip BackgroundMusic;
	public float BackgroundMusicVolume = 0.6f;
	public bool isOn;
	public void Awake () {
	backgroundMusic =this.gameObject.AddComponent(typeof (AudioSource)) as AudioSource;
	backgroundMusic.loop = true;
	backgroundMusic.playOnAwake = false;
	backgroundMusic.clip = BackgroundMusic;
	backgroundMusic.volume = BackgroundMusicVolume;
	isOn = false;
	
	}
	
	public void Update () {
		if(isOn==false){
		// GetKeyDown fires once per press, so holding P toggles the music only once.
		if(Input.GetKeyDown("p")){
			print("you pressed p");
			backgroundMusic.Play();
		    isOn = true;
			}
	    }
		else {
	    if(Input.GetKeyDown("p")){
		print("you pressed p");
		backgroundMusic.Stop();
		isOn = false;
		}
	    }
    }
}
