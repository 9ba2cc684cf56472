/*
 * Runs each frame on every instance: finds the walker, picks the tagged gamePoints object nearest
 * to it, and within 10 units writes that point's description and an in-area flag to the walker's
 * camScript. Pressing E there checks the player's com and recycle points from utils against the
 * point's requirements, stores a checkpoint at the walker's position and loads the point's level
 * by ID or by name. When points fall short a message opens through mainGUI.showMessage, and moving
 * out of range clears the flag.
 */
using Boo.Lang.Runtime;
using System;
using sys = System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class minigamePoint : MonoBehaviour {
	public int minigameID;
	public string minigameName;
	public GameObject checkPoint;
	public Vector3 checkPointLocation;
	public int requiredComPoints;
	public int requiredRecyclePoints;
	public string descriptions;
	GameObject worldPlayer;
	public virtual void Update() {
		// The walker in play now: leaving the car makes a new one, and while Bob drives there is none.
		worldPlayer = GameObject.Find("worldPlayer");
		if (!worldPlayer) {
			return;
		}
		// Every instance scans all "gamePoints" objects each frame and acts on the nearest, so the
		// zone actually entered governs with its requirements, level and description.
		GameObject[] gamePoints = GameObject.FindGameObjectsWithTag("gamePoints");
		GameObject nearest = null;
		float nearestDistance = 0;
		int i = 0;
		int length = gamePoints.Length;
		while (i < length) {
			// A distance of 0 marks that nothing is picked yet, so the first point is taken and
			// later ones replace it only when strictly closer.
			if (0 == nearestDistance) {
				nearest = gamePoints[i];
				nearestDistance = Vector3.Distance(gamePoints[i].transform.position, worldPlayer.transform.position);
			} else if (Vector3.Distance(gamePoints[i].transform.position, worldPlayer.transform.position) < nearestDistance) {
				nearestDistance = Vector3.Distance(gamePoints[i].transform.position, worldPlayer.transform.position);
				nearest = gamePoints[i];
			}
			i = i + 1;
		}
		// An inactive walker changes nothing, leaving inArea as it was.
		if (worldPlayer.active) {
			if (Vector3.Distance(nearest.transform.position, GameObject.Find("worldPlayer").transform.position) <= 10) {
				RuntimeServices.SetProperty(worldPlayer.GetComponent("camScript"), "nameLabel", UnityRuntimeServices.GetProperty(nearest.GetComponent("minigamePoint"), "descriptions"));
				RuntimeServices.SetProperty(worldPlayer.GetComponent("camScript"), "inArea", true);
				if (Input.GetKeyDown(KeyCode.E)) {
					// Requirements are read from the nearest point, as its description and level
					// are.
					if (utils.getComPoints() >= RuntimeServices.UnboxInt32(UnityRuntimeServices.GetProperty(nearest.GetComponent("minigamePoint"), "requiredComPoints"))) {
						if (utils.getRecyclePoints() >= RuntimeServices.UnboxInt32(UnityRuntimeServices.GetProperty(nearest.GetComponent("minigamePoint"), "requiredRecyclePoints"))) {
							// checkPointLocation comes from this instance's own checkPoint object,
							// not the nearest point's, and only when one is assigned.
							if (null != checkPoint) {
								checkPointLocation = checkPoint.transform.position;
							}
							utils.setCheckpoint(GameObject.Find("worldPlayer").transform.position);
							// A nonzero ID loads the level by build index; ID 0 falls back to
							// loading by minigameName.
							if (RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(nearest.GetComponent("minigamePoint"), "minigameID"))) {
								UnityRuntimeServices.Invoke(typeof(Application), "LoadLevel", new object[]{UnityRuntimeServices.GetProperty(nearest.GetComponent("minigamePoint"), "minigameID")}, typeof(MonoBehaviour));
							} else if (RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(nearest.GetComponent("minigamePoint"), "minigameName"))) {
								UnityRuntimeServices.Invoke(typeof(Application), "LoadLevel", new object[]{UnityRuntimeServices.GetProperty(nearest.GetComponent("minigamePoint"), "minigameName")}, typeof(MonoBehaviour));
							}
						} else {
							UnityRuntimeServices.Invoke(GameObject.Find("mainGUI").GetComponent("mainGUI"), "showMessage", new object[]{"You do not have enough recycle Points"}, typeof(MonoBehaviour));
						}
					} else {
						UnityRuntimeServices.Invoke(GameObject.Find("mainGUI").GetComponent("mainGUI"), "showMessage", new object[]{"You do not have enough com points to play this game"}, typeof(MonoBehaviour));
					}
				}
			} else {
				// Beyond 10 units inArea is cleared, while nameLabel keeps the last description
				// written.
				RuntimeServices.SetProperty(worldPlayer.GetComponent("camScript"), "inArea", false);
			}
		}
	}
}
