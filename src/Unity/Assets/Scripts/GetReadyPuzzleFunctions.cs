/*
 * Tracks the morning routine. Combining toothbrush and toothpaste yields a usable pasty brush, and
 * interacting with clothes marks the character as dressed. Using the brush or comb marks that task
 * and removes the item. After every interaction or use, testDone starts the finishing story once
 * all three flags are set.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Collections.Generic;

public class GetReadyPuzzleFunctions : MonoBehaviour {

	public Texture2D pastyBrush;
    public GameObject clothesStoryHandler;
    public GameObject brushTeethHandler;
    public GameObject combHairHandler;
    public GameObject puzzleFinishedStoryHandler;
    public string nextScene;

    private bool brushedTeeth = false;
    private bool combedHair = false;
    private bool gotDressed = false;

    void interactWith(KeyValuePair<string, Item> item)
    {
        // The pairing works in either order, because Key is the held item and Value is the clicked
        // one.
        if ((item.Key == "Toothpaste" && item.Value.getName() == "Toothbrush") ||
            (item.Key == "Toothbrush" && item.Value.getName() == "Toothpaste"))
        {
            makePastyBrush();
        }
        else if (item.Value.getName() == "Clothes")
        {
            clothesStoryHandler.SendMessage("activate");
            gotDressed = true;
            Debug.Log("got dressed");
        }
        testDone();

    }

    private void makePastyBrush()
    {
        Item madePastyBrush = new Item("Tooth-Pasty Brush", new ArrayList(), pastyBrush,true);
        gameObject.SendMessage("addItem", madePastyBrush);
        gameObject.SendMessage("removeItem", "Toothbrush");
        gameObject.SendMessage("removeItem", "Toothpaste");
    }

    /// <summary>
    /// Names other than these two only rerun the completion check.
    /// </summary>
    void use(string itemName)
    {
        if(itemName == "Tooth-Pasty Brush")
        {
            brushTeethHandler.SendMessage("activate");
            brushedTeeth = true;
            gameObject.SendMessage("removeItem", "Tooth-Pasty Brush");
            Debug.Log("brushed teeth");
        } else if(itemName == "Comb"){
            combedHair = true;
            combHairHandler.SendMessage("activate");
            gameObject.SendMessage("removeItem", "Comb");
            Debug.Log("combed hair");
        }

        testDone();
    }

    /// <summary>
    /// Flags are never cleared, so once all three are true, every later interaction or use
    /// activates the finishing story again.
    /// </summary>
    private void testDone()
    {
        if(brushedTeeth && combedHair && gotDressed)
        {
            puzzleFinishedStoryHandler.SendMessage("activate");
        }
    }

    void StoryModeDone(string thing)
    {
        if (thing == "done")
        {
            SceneManager.LoadScene(this.nextScene);
        }
    }

}
