using UnityEngine;
using System.Collections;

//this script is applied to each of the animated objAs and basically handles animation duties
//things like pausing/stopping/resuming/playing are all set in relation to the animateController

public class animateFC : MonoBehaviour {
	
	/// <summary>
	/// Once true after stopIt, Update destroys the object as soon as its animation stops playing.
	/// </summary>
	public bool paused; //paused boolean, just true or false is stopping at last frame or not
	
	// Use this for initialization
	public void Start ()
	{
		paused = false; //initial paused to false, although not necessarily used yet
		// Loop keeps the clip playing forever; only stopIt switches it to Once so it can end.
		animation.wrapMode = WrapMode.Loop; //set the animation to loop
		animation.Stop(); //stop the animation at the start
		foreach (AnimationState a in animation){ //for each animation of the animation object do such and so
			// Every clip plays at half speed; resumeIt restores this same value.
			a.speed = .5f; //set speed to half
		}
	}
	
	// Update is called once per frame
	public void Update () 
	{
		// Only a stop (wrap mode Once) ends here; a pause before the clip ever played leaves it be.
		if(paused && animation.wrapMode == WrapMode.Once){ //if this is stopping
			if(!animation.isPlaying){ //and the animation is stopped
				animation.Stop(); //stop the animation
				animation.wrapMode = WrapMode.Loop; //set the animation to loop
				// A stopped animation is treated as finished and its object is removed from the
				// scene, so later calls on this reference reach a destroyed object.
				Destroy(gameObject); //destroy the object
				paused = false; //set paused to false
			}
		}
	}
	
	//THIS PAUSES THE ANIMATION
	
	public IEnumerator stopIn (float fl) //stops the animation after a certain amount of time function
	{
		print("Waiting for " + fl); //prints the amount of seconds before it starts
		yield return new WaitForSeconds(fl); //yield a timer for a certain amount of seconds
		pauseIt(); //once done, call the pauseIt function
	}
	
	public void pauseIt () //pauses the animation wherever it is at the time
	{
		foreach (AnimationState a in animation){ //for each animation in the object do such and so
			// A speed of zero freezes the clip, but isPlaying stays true, so Update does not
			// destroy the object.
			a.speed = 0; //set it's speed to 0 (pause)
		}
		paused=true; //set the paused value to true
	}
	
	//THIS STOPS THE ANIMATION
	
	public void stopIt () //stops the animation, resetting it's state regardless
	{
		// With Once, the clip ends at its last frame; isPlaying then turns false and Update
		// destroys the object.
		animation.wrapMode = WrapMode.Once; //set play mode to Once so it stops when it reaches the end
		foreach (AnimationState a in animation){ //a paused clip must run again to reach its end
			a.speed = .5f; //set speed to half
		}
		paused=true; //again, pause, in case it hasnt already paused before or something
	}
	
	//THIS PLAYS THE ANIMATION
	
	public void playIt () //play the animation function
	{
		animation.Play(); //plays the animation (using the already existing unity function yay)
	}
	
	//THIS RESUMES THE ANIMATION
	
	public void resumeIt () //resumes the animation, once it's been paused or stopped fully (changed back to a normal animation)
	{
		// Unpausing also cancels a stop that was requested but has not finished yet.
		paused = false; //set paused to false
		animation.wrapMode = WrapMode.Loop; //back to looping, so the clip does not halt at its end
		foreach (AnimationState a in animation){ //for each animation object run such and so
			a.speed = .5f; //set speed to half
		}
	}
	
	
}
