using UnityEngine;
using System.Collections;

public class Item {
    
    private string name;
    private ArrayList interactions;
    private Texture2D image;
    private bool usable;
    
    public Item(string n, ArrayList i, Texture2D img, bool u = false)
    {
        name = n;
        interactions = i;
        image = img;
        usable = u;
    }

    public string getName()
    {
        return name;
    }

    public Texture2D getImage()
    {
        return image;
    }

    public bool isInteractable(string s)
    {
        return interactions.Contains(s);
    }

    public bool isUsable()
    {
        return usable;
    }
}
