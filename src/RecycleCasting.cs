/*
 * Holds the same fields, sound setup and HUD drawing as Raycasting, but its Update does nothing,
 * so it never fires, pulls or plays any of the AudioSources it creates. Its OnGUI draws the icon
 * field as the crosshair, plus the pause message, score panel and boss label, driven by its own
 * flags and static counters.
 */
using UnityEngine;

public class RecycleCasting : MonoBehaviour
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
	/// These statics belong to RecycleCasting and are separate from Raycasting's fields of the same
	/// names; bk updates only Raycasting's.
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
	
	private bool vacuumPlay;
	
	public RecycleCasting()
	{
		icon = blackIcon;
	}
	
	/// <summary>
	/// Creates the same four AudioSources as Raycasting; with Update empty, this class configures
	/// them but never plays them.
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
		
	}
	
	public void OnGUI ()
	{
		// The crosshair is drawn from icon in a fixed 50 by 50 box, offset 8 pixels up and left of
		// centre regardless of the texture's size.
		GUI.Label(new Rect(Screen.width/2 - 8, Screen.height/2 - 8, 50, 50), new GUIContent(icon));
		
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
		
		if(beatBoss == true)
			GUI.Label(new Rect(Screen.width*0.75f ,0,
						Screen.width*0.25f,50),
						("BOSS destroyed"));
	}
}
