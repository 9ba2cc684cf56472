/*
 * Stores the main camera and this object's DialogueBox at start, alongside two portrait textures
 * and two short arrays of lines; Update does nothing.
 */
using UnityEngine;

[System.Serializable]
public class camClick : MonoBehaviour {
	public Camera cam;
	public bool @lock;
	
	private GameObject t;
	public Texture jImage;
	public Texture sImage;
	private string[] jArray = new string[] {"Hey steve-o!", "what you up to?"};
	private string[] sArray = new string[] {"Hey knox", "nothin\'"};
	
	private int c=0;
	private DialogueBox dB;
	
	public void Start () {
		cam= Camera.main;
		
		dB = (DialogueBox)(gameObject.GetComponent("DialogueBox"));
		
	}

	public void Update () {
		
	}
}
