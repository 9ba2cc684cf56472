using UnityEngine;

//very simple, only does a really small portion of the hydrogen cell animation
//that I dont want to really remove and replace the entire stage with
//so this is here to allow us to reuse stuff

public class exitScript : MonoBehaviour { //called when a collision occurs with the object this is applied
	public void OnTriggerEnter (Collider o)
	{ //this is used to print when the colliding object enters and leaves
		print ("colliding with: " + o.transform.gameObject.name); //what object you are currently colliding with
		// Matches the object name "ox" exactly; renaming that object breaks the move to the next
		// stage.
		if (o.transform.gameObject.name == "ox") { 
			//this if is what allows us to proceed when we have collided with the object
			//which is the animation of oxygen entering the cell and the electricity flowing through
			((animateController)GameObject.Find("Main Camera").GetComponent("animateController")).nextStage = true;
		}
	}

}
