/*
 * Holds the data and reactions of an interactable scene object. interact branches on interactType:
 * 0 opens a fixed multiple-choice question through Dialogue.showQuestion with this object's two
 * textures. 1 switches to driving by enabling carCam and this object's carController and
 * deactivating worldPlayer, and other values do nothing. The collision callbacks only set flags:
 * collided stays true after first contact, while isColliding follows stay and exit.
 */
using System;
using UnityEngine;

[Serializable]
public class ObjectController : MonoBehaviour
{
    public bool interactable;

    public Texture mainImage;

    public Texture bImage;

    public string[] dialogueList;

    public string objName;

    public string description;

    public int interactType;

    public bool collided;

    public bool isColliding;

    public bool applyWind;

    private Vector3 windDirection;

    private int windPower;

    public ObjectController()
    {
        interactable = true;
        windDirection = new Vector3(0, 0, 0);
    }

    public virtual void interact()
    {
        if(interactType == 0)
        {
			Dialogue.showQuestion("Where do the TV and other appliances get their power?", new UnityScript.Lang.Array("Light Switches", "Electrical Outlets", "Cable TV Outlet", "The Refridgerator"), 1, mainImage, bImage);
        }
        else if(interactType == 1)
        {
            print("drive now");
            GameObject.Find("carCam").camera.enabled = true;
            ((Behaviour) gameObject.GetComponent("carController")).enabled = true;
            GameObject.Find("worldPlayer").SetActiveRecursively(false);
        }
    }

    public virtual void OnCollisionEnter()
    {
        collided = true;
    }

    public virtual void OnCollisionStay()
    {
        isColliding = true;
    }

    public virtual void OnCollisionExit()
    {
        isColliding = false;
    }
}
