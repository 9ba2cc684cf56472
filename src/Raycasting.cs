/*
 * Drives the player's first-person tools from the camera this component sits on. A left click
 * fires a beam that hits trash under the screen centre. Holding the right button runs a vacuum
 * that pulls nearby on-screen trash toward the player. Start must run before Update, because Start
 * creates the four AudioSources that Update plays. Update handles the shot cooldown, firing, and
 * the vacuum's start, loop and stop sounds each frame, while OnGUI draws the crosshair and a score
 * panel. The static counters and boss flag are shared with bk, which updates them when a
 * projectile destroys trash.
 */
using UnityEngine;

public class Raycasting : MonoBehaviour
{
	public object lookName;
	public object touchName;
	public Texture blackIcon;
	public Texture greenIcon;
	public Texture viewIcon;
	public Texture gunIcon;
	public Texture redGunIcon;
	public Texture icon;
	public Transform lightSwitch;
	public bool gamePaused;
	public GUIStyle customGuiStyle;
	// for gun
	public bool activateGun;
	public GameObject bulletPrefab;
	public float trashHitRate = 100f;
	public RaycastHit hit;
	/// <summary>
	/// Static, so every instance and bk share one tally; bk adds to trashKilled and shotsHit and
	/// sets beatBoss, and OnGUI reads them.
	/// </summary>
	public static int trashKilled;
	public static int shotsFired;
	public static int shotsHit;
	public static bool beatBoss;
	public AudioClip beamSound;
	public AudioClip vacuumStartSound;
	public AudioClip vacuumLoopSound;
	public AudioClip vacuumEndSound;
	
	// White light for gun shot effect
	public GameObject laser;
	public GameObject vacuum;
	
	public bool canShoot = true;
	public float shootTimer;
	public float shootInterval = 3;
	private GameObject gunP;
	
	private Ray camRay;
	private object laserEmitter;
	private AudioSource beamSource;
	
	private AudioSource vacuumStartup;
	private AudioSource vacuumLoop;
	private AudioSource vacuumEnd;
	
	/// <summary>
	/// True once the looping clip has started during the current right-button hold, so the loop is
	/// started only once; it is cleared when the button is released.
	/// </summary>
	private bool vacuumPlay;
	
	public Raycasting()
	{
		icon = blackIcon;
	}
	
	/// <summary>
	/// Adds four separate AudioSources to this GameObject, one per clip, so the beam, startup, loop
	/// and end sounds can play and stop independently.
	/// </summary>
	public void Start()
	{
		gunP = GameObject.Find("GunPoint");
		// Makes the cursor go to the center of the screen
		Screen.lockCursor = true;
		
		//add sound
		beamSource = this.gameObject.AddComponent<AudioSource>();
		beamSource.playOnAwake = false;
		beamSource.volume = 0.2f;
		beamSource.clip = beamSound;
		
		vacuumStartup = this.gameObject.AddComponent<AudioSource>();
		vacuumStartup.playOnAwake = false;
		vacuumStartup.volume = 0.2f;
		// In Unity a lower priority number is more important, so the loop (10) is kept over the
		// startup clip (200) when voices run short.
		vacuumStartup.priority = 200;
		vacuumStartup.clip = vacuumStartSound;
		
		vacuumLoop = this.gameObject.AddComponent<AudioSource>();
		vacuumLoop.playOnAwake = false;
		vacuumLoop.volume = 0.2f;
		vacuumLoop.loop = true;
		vacuumLoop.priority = 10;
		vacuumLoop.clip = vacuumLoopSound;
		
		vacuumEnd = this.gameObject.AddComponent<AudioSource>();
		vacuumEnd.playOnAwake = false;
		vacuumEnd.volume = 0.2f;
		vacuumEnd.clip = vacuumEndSound;	
	}
	
	public void Update ()
	{
		// shootTimer starts at 0, so the first shot is allowed at once; after a shot at time 5
		// with an interval of 3, firing reopens once Time.time passes 8.
		if(Time.time > shootTimer)
		{
			canShoot = true;
		}
		// The center of the screen.
		camRay = camera.ScreenPointToRay(new Vector3((Screen.width/2), (Screen.height/2), 1));
		
		// 0 is left mouse button, 1 is right button.
		if(Input.GetMouseButton(0) && !Input.GetMouseButton (1) && canShoot == true) 
		{
			laser.particleEmitter.Emit(100);
			canShoot = false;
			beamSource.Play();
			shootTimer = Time.time + shootInterval;
			
			// The shot only counts as a hit if the ray from the screen centre first strikes an
			// object tagged Trash or recycleble, whose Trash component is then told it was hit.
			if(Physics.Raycast (camRay, out hit))
				if(hit.transform.gameObject.tag == "Trash" || hit.transform.gameObject.tag == "recycleble" )
				{
					hit.transform.gameObject.GetComponent<Trash>().gotHit();
				}	
		}
		
		//SucK ocde 
		if(Input.GetMouseButtonDown(1)) {
			vacuumStartup.Play();
		}
		
		if(Input.GetMouseButton(1)) 
		{
			// The loop starts once, after 1.8 seconds of startup sound, so the two clips join
			// without a gap.
			if(vacuumStartup.time > 1.8f && !vacuumPlay)
			{
				vacuumLoop.Play();			
				vacuumPlay = true;
			}
			
			laserEmitter = GameObject.Find("Edge1").transform;
			
			vacuum.particleEmitter.emit = true;
			Vector3 pullForce = new Vector3(0.0f, 0.0f, 0.0f);
			Vector3 camLocalPos = new Vector3(0.0f, 0.0f, 0.0f);
			// Both tags are searched again every frame while the button is held, so newly spawned
			// trash is picked up without any registration step.
			GameObject[] trashObjects = GameObject.FindGameObjectsWithTag ("Trash"); 
			GameObject[] recycleObjects = GameObject.FindGameObjectsWithTag ("recycleble");
			foreach(GameObject current in trashObjects)
			{
				Vector3 pos = camera.WorldToViewportPoint(current.transform.position);
				
				camLocalPos = transform.camera.transform.InverseTransformPoint(current.transform.position);
				
				float dist = Vector3.Distance(gameObject.transform.position, current.transform.position);
				
				// An object is pulled only if it sits in the middle half of the view (viewport x
				// and y between 0.25 and 0.75) and is in front of the camera. Positive local z
				// rules out points behind the camera, whose viewport coordinates can still fall in
				// range. The object must also be under 30 units away.
				if((pos.x > 0.25f && pos.x < 0.75f) && (pos.y > 0.25f && pos.y < 0.75f) && camLocalPos.z > 0 && dist < 30)
				{
					// The force is five times the offset toward the player, so it grows with
					// distance: an object 10 units away gets a pull of magnitude 50, one 2 units
					// away only 10.
					pullForce = (transform.position - current.transform.position) * 5;
					
					Vector3 rotationVect = new Vector3(0, 0, 20);
					
					current.rigidbody.angularVelocity = rotationVect; 
					current.rigidbody.AddForce(pullForce);
					current.GetComponent<Trash>().getSucked = true;
				}
				else
					current.GetComponent<Trash>().checkSuck();
			}
			// Recyclable objects go through the same test and pull as trash.
			foreach(GameObject current in recycleObjects)
			{
				Vector3 pos1 = camera.WorldToViewportPoint(current.transform.position);
				
				camLocalPos = transform.camera.transform.InverseTransformPoint(current.transform.position);
				
				float dist1 = Vector3.Distance(gameObject.transform.position, current.transform.position);
				
				if((pos1.x > 0.25f && pos1.x < 0.75f) && (pos1.y > 0.25f && pos1.y < 0.75f) && camLocalPos.z > 0 && dist1 < 30)
				{
					pullForce = (transform.position - current.transform.position) * 5;
					
					Vector3 rotationVect1 = new Vector3(0, 0, 20);
					
					current.rigidbody.angularVelocity = rotationVect1; 
					current.rigidbody.AddForce(pullForce);
					current.GetComponent<Trash>().getSucked = true;
				}
				else
					current.GetComponent<Trash>().checkSuck();
			}
		}
		
		//stop sound
		if(Input.GetMouseButtonUp(1)) 
		{
			vacuumStartup.Stop();
			vacuumLoop.Stop();
			vacuumPlay = false;
			vacuumEnd.Play();
			vacuum.particleEmitter.emit = false;
		}
	}
	
	public void OnGUI ()
	{
		// The crosshair is centred by subtracting half the icon size; a 32-pixel icon on an
		// 800-pixel-wide screen starts at x = 384.
		GUI.Label(new Rect(Screen.width/2 - blackIcon.width/2, Screen.height/2 - blackIcon.height/2, blackIcon.width, blackIcon.height), new GUIContent(blackIcon));
		
		if(gamePaused == true)
		{
			GUI.Label(new Rect((Screen.width/2) - 50, Screen.height/3, 200, 100), "The game is paused. Press space bar to unpause the game", customGuiStyle);
		}
		
		if(activateGun == true)
		{
			if(shotsFired > 0)
				trashHitRate = ((trashKilled*100) / shotsFired);
			
			GUI.Label(new Rect(0,0,150,30), ( "Trash Collected:" + ( trashKilled.ToString() )));
			GUI.Label(new Rect(0,50,150,30), ("Shots Fired: " + ( shotsFired.ToString() )));
			GUI.Label(new Rect(0,100,150,30), ("Accuracy: " + (trashHitRate.ToString())));
		}
		
		// The boss message spans the right quarter of the screen.
		if(beatBoss == true)
			GUI.Label(new Rect(Screen.width*0.75f ,0,
						Screen.width*0.25f,50),
						("BOSS destroyed"));
	}
}
