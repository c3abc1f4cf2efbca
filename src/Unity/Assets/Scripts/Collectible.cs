/*
 * Gives a scene object its click behaviour. With no item selected, the object is either picked up
 * into the inventory and destroyed, or reported as an interaction under its own source name. With
 * an item selected, it reports an interaction only if that item's name is in its interactable
 * list, and then clears the selection.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Collectible : MonoBehaviour {
    public string[] itemInteractibles;
    public Texture2D itemImg;

    public string itemName = "name";
    public bool usable = false;
    public bool actuallyCollectible = true;
    public string myName = "source";
    public bool deactivate = true;

    private bool amActive = true;
    private Item collectMe;
    private GameObject worldManager;

    public AudioClip collectSound;

    // Use this for initialization
	void Start () {
        worldManager = GameObject.FindGameObjectWithTag("WorldManager");

        // The Item is built once, so inspector changes after Start are not reflected.
        // itemInteractibles must be set, because ArrayList's constructor rejects null.
        collectMe = new Item(itemName, new ArrayList(itemInteractibles), itemImg, usable);
    }

    void clickedOn()
    {
        if (amActive)
        {
            if (worldManager.GetComponent<ClickState>().mode == "collect")
            {
                if (collectSound != null)
                {
                    GameObject.FindGameObjectWithTag("WorldManager").GetComponent<AudioSource>().PlayOneShot(collectSound);
                }

                if (actuallyCollectible)
                {
                    worldManager.SendMessage("addItem", collectMe);
                    // Sent with DontRequireReceiver, so scenes without a collected handler ignore
                    // it.
                    worldManager.SendMessage("collected", collectMe.getName(), SendMessageOptions.DontRequireReceiver);

                    Destroy(gameObject);
                } else
                {
                    worldManager.SendMessage("interactWith", new KeyValuePair<string, Item>(myName, collectMe));
                    // With deactivate true, the object ignores all further clicks after one
                    // interaction.
                    amActive = !deactivate;
                }
            } else
            {
                Debug.Log(worldManager.GetComponent<ClickState>().mode);
                if (collectMe.isInteractable(worldManager.GetComponent<ClickState>().mode))
                {
                    worldManager.SendMessage("interactWith", new KeyValuePair<string,Item>(worldManager.GetComponent<ClickState>().mode,collectMe));
                }

                worldManager.GetComponent<ClickState>().changeMode("collect");
            }
        }
    }
}
