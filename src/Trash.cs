/*
 * Handles each spawned piece of trash. It keeps the tag in step with the recycle flag, flashes
 * hitColor after gotHit, and destroys the object when it falls below y 0, stays unseen past
 * killTime, or runs out of health. Score changes go through utils and a floating ShowScore
 * instance made from sGUI, and checkSuck scores a sucked item only within 10 units of the camera.
 */
using UnityEngine;

[System.Serializable]
public class Trash : MonoBehaviour {
	public bool isMovable;
	
	public bool recycle = false;
	public int health;
	public Color hitColor;
	public int points;	
	private bool isHit = false;
	private int counter = 0;
	
	private TrashController owther;
	private Raycasting rayScript;
	private Vector3 viewPos;
	private Vector3 camRelativePosition;
	private GameObject expParticle;
	private PrimaryGUI gui;
	
	private GameObject cam;
	
	public GameObject sGUI;
	
	
	public bool getSucked = false;
	public float killTime;
	
	public void Start () {
		cam = GameObject.Find("Main Camera");
		TrashController originScript = (TrashController)GameObject.FindObjectOfType(typeof(TrashController));
		rayScript = (Raycasting)GameObject.FindObjectOfType(typeof(Raycasting));
		gui = (PrimaryGUI)GameObject.FindObjectOfType(typeof(PrimaryGUI));
		expParticle = originScript.explodeParticle;
		// Start allows five seconds; Update then pushes killTime ten seconds ahead on every frame
		// the renderer is visible, so an item dies ten seconds after it was last visible.
		killTime = Time.time + 5;
	}
	
	public void Update () {
		if (gameObject.transform.position.y < 0){
			Destroy (gameObject);
		}
		if (recycle==true && gameObject.tag != "recycleble"){
			gameObject.tag = "recycleble";
		}
		if (recycle==false && gameObject.tag != "Trash"){
			gameObject.tag = "Trash";
		}
		
		// The counter check runs before the increment, so the hit colour holds for two frames
		// after gotHit before going back to white.
		if (counter > 1){
			isHit = false;
			gameObject.renderer.material.color = Color.white;
			counter = 0;
		
		}
		
		if (isHit == true){
			gameObject.renderer.material.color = hitColor;
			counter += 1;
			
		}
		
		
		if (gameObject.renderer.isVisible == true){
			killTime = Time.time + 10;
		}
		if (Time.time > killTime){
			Destroy(gameObject);
		}
		
		if (health <= 0){
		
			 GameObject.Find("TrashShooterController").GetComponent<TrashShooterController>().playSound(1);
			GameObject expl = (GameObject)Instantiate(expParticle);
			expl.transform.position = gameObject.transform.position;
			// Zapping plain trash earns its points, and zapping a recyclable costs them.
			if (gameObject.tag=="Trash")
			{
				utils.addComPoints(points);
				showScore(points);
			}else {
				utils.addComPoints(0-points);
				showScore(0-points);
			}
			
			Destroy (gameObject);
		}
	
	}
	public void showScore(int s){
		GameObject tempSGUI = (GameObject)Instantiate(sGUI);
		tempSGUI.GetComponent<ShowScore>().points = s;
	}
	public void checkSuck(){
		
		if (getSucked == true){
		
		if (Vector3.Distance(gameObject.transform.position, cam.transform.position) <= 10){		
		GameObject.Find("TrashShooterController").GetComponent<TrashShooterController>().playSound(2);
		if (gameObject.tag == "recycleble"){
				showScore(points);
				utils.addRecycles(1);
				utils.addComPoints(points);
				Destroy(gameObject);
			}else if (gameObject.tag == "Trash"){
				showScore(0-points);
				utils.addComPoints(0-points);
				Destroy(gameObject);
				
			}
			
					
		}else {
			// Out of range, the sucked flag clears, so later calls do nothing until it is set
			// again.
			getSucked = false;
		}
		
		}
	}
	public void gotHit(){
		isHit = true;
		health -= 1;
		
	}
}
