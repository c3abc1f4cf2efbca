/*
 * Holds an inventory entry's data: a name, an image, a usable flag and a list of names it can
 * interact with.
 */
using UnityEngine;
using System.Collections;

public class Item {
    
    private string name;
    private ArrayList interactions;
    private Texture2D image;
    private bool usable;
    
    public Item(string name, ArrayList interactions, Texture2D image, bool usable = false)
    {
        this.name = name;
        this.interactions = interactions;
        this.image = image;
        this.usable = usable;
    }

    public string getName()
    {
        return name;
    }

    public Texture2D getImage()
    {
        return image;
    }

    /// <summary>
    /// Matches by exact, case-sensitive string equality; an empty list matches nothing.
    /// </summary>
    public bool isInteractable(string itemName)
    {
        return interactions.Contains(itemName);
    }

    public bool isUsable()
    {
        return usable;
    }
}
