/*
 * Handles a projectile's collisions: hitting Trash spawns an explosion, destroys both objects and
 * updates Raycasting's tallies, and a Trash object named Toughy also sets the boss flag.
 */
using UnityEngine;

[System.Serializable]
public class bk : MonoBehaviour 
{
	public GameObject explosion;
	
	public void OnCollisionEnter( Collision collision ) 
	{ 	
		// The first contact supplies the explosion's position and the surface normal it is aligned
		// to.
		ContactPoint contact = collision.contacts[0];
		
		Quaternion rotation = Quaternion.FromToRotation (Vector3.up, contact.normal); 
		
		if(collision.transform.gameObject.tag == "Trash")
		{
			Instantiate(explosion, contact.point, rotation); 
			if(collision.transform.gameObject.name == "Toughy")
				Raycasting.beatBoss = true;
			Destroy(collision.transform.gameObject);
			Raycasting.trashKilled += 1;
			Raycasting.shotsHit += 1;
			Destroy(this.gameObject);
		}
		else if(collision.transform.gameObject.tag == "Player" ||
				collision.transform.gameObject.tag == "Main Camera")
		{
			// Player, Main Camera and Tough Trash hits leave the projectile alive; anything else
			// destroys it.
			return;
		}
		else if(collision.transform.gameObject.tag == "Tough Trash" )
		{
			return;
		}
		else
			Destroy(gameObject);
	}
}
