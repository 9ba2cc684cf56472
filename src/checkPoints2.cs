/*
 * Shows this checkpoint marker while its object name matches the car controller's current
 * checkpoint, and handles the car driving through it. When the object named carBody enters the
 * expected checkpoint, the marker is hidden, the spawn point is moved to the van's current pose
 * for later respawns, and the controller advances.
 */
using System;
using UnityEngine;
using Boo.Lang;

[System.Serializable]
public class checkPoints2 : MonoBehaviour
{
    public virtual void Start()
    {
    }

    public virtual void LateUpdate()
    {
        if ((this.gameObject.name) == ((UnityEngine.GameObject.Find("carBody").GetComponent<vanController2>()).currentCheckPoint))
        {
            this.gameObject.renderer.enabled = true;
        }
    }

    public virtual void OnTriggerEnter(UnityEngine.Collider collision)
    {
        // Only the checkpoint the controller currently expects counts; entering any other does
        // nothing.
        if (collision.gameObject.name == "carBody" && (this.gameObject.name) == ((collision.transform.gameObject.GetComponent<vanController2>()).currentCheckPoint))
        {
            this.gameObject.renderer.enabled = false;
            UnityEngine.GameObject.Find("spawnPoint").transform.position = UnityEngine.GameObject.Find("van").transform.position;
            UnityEngine.GameObject.Find("spawnPoint").transform.rotation = UnityEngine.GameObject.Find("van").transform.rotation;
            collision.transform.gameObject.GetComponent<vanController2>().nextStep();
            this.gameObject.renderer.enabled = false;
        }
    }

    public virtual void Main()
    {
    }
}
