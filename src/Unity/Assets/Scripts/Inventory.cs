/*
 * Keeps a list of items and draws one 80-pixel button per item, scaled from a 1280x720 layout to
 * the real screen. Clicks go through the ClickState mode. In "collect" a click picks the item up,
 * a click on the held item uses it, and a click on any other item tries the held one on it and
 * then drops back to collect.
 */
using UnityEngine;
using System.Collections.Generic;

public class Inventory : MonoBehaviour {
    //the size the GUI is laid out for
    public static int screenWidth = 1280;
    public static int screenHeight = 720;

    private List<Item> items = new List<Item>();

    public static void AutoResize(int screenWidth, int screenHeight)
    {
        GUI.matrix = Matrix4x4.Scale(new Vector3((float)Screen.width / screenWidth, (float)Screen.height / screenHeight, 1));
    }

    void addItem(Item item)
    {
        items.Add(item);
    }

    void removeItem(string name)
    {
        // If no item has the name, Find gives null and nothing is removed; only the first match
        // goes.
        items.Remove(items.Find(item => item.getName() == name));

        if (GetComponent<ClickState>().mode == name)
        {
            GetComponent<ClickState>().changeMode("collect");
        }
    }

    void OnGUI()
    {
        AutoResize(screenWidth, screenHeight);
        ClickState clickState = GetComponent<ClickState>();

        for (int i = 0; i < items.Count; i++)
        {
            Item item = items[i];
            // Item i starts at x = 40 + 90i, so i = 2 starts at 220, leaving a 10-pixel gap.
            if (GUI.Button(new Rect(40 + i * 90, 40, 80, 80), item.getImage()))
            {
                if (clickState.mode == "collect")
                {
                    clickState.changeMode(item.getName(), item.getImage());
                } else if (clickState.mode == item.getName())
                {
                    if (item.isUsable())
                    {
                        gameObject.SendMessage("use", item.getName());
                    }
                } else
                {
                    if (item.isInteractable(clickState.mode))
                    {
                        gameObject.SendMessage("interactWith", new KeyValuePair<string, Item>(clickState.mode, item));
                    }

                    clickState.changeMode("collect");
                }
            }
        }
    }
}
