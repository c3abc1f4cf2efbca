/*
 * Handles the puzzle logic for the coffee scene. interactWith turns item pairings into new items
 * and handler activations. amDone records that the coffee maker is complete. StoryModeDone loads
 * the next scene on "done", or on "checkDone" starts the finishing story once amDone has run.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Collections.Generic;

public class CoffeePuzzleFunctions : MonoBehaviour {

    public GameObject punchingMonsterDefaultHandler;
    public GameObject puzzleFinishedStoryHandler;
    public string nextScene;
    public GameObject punchingMonsterGroundsHandler;
    public Texture2D coffeGroundsImg;
    public Texture2D bloodOfInnocentImg;

    private bool areWeDone = false;

	/// <summary>
	/// Key is the held item or the clicked object's own name, and Value is the clicked object's
	/// item. Giving Coffee Skulls to the co-worker yields Coffee Grounds, whose only interaction
	/// partner is the Coffee Maker.
	/// </summary>
	void interactWith(KeyValuePair<string, Item> item)
    {
        if (item.Key == "Coffee Skulls" && item.Value.getName () == "Punchy Co-Worker") {
            ArrayList temp = new ArrayList ();
            temp.Add ("Coffee Maker");
            Item coffeeGrounds = new Item ("Coffee Grounds", temp, coffeGroundsImg, false);
            gameObject.SendMessage ("addItem", coffeeGrounds);
            punchingMonsterGroundsHandler.SendMessage ("activate");
            gameObject.SendMessage ("removeItem", "Coffee Skulls");
        } else if (item.Key == "Punchy Co-Worker") {
            punchingMonsterDefaultHandler.SendMessage ("activate");
        } else if (item.Value.getName () == "Heart" && item.Key == "Juicer") {
            Item bloodOfInnocent = new Item ("Blood of the Innocent", new ArrayList (), bloodOfInnocentImg, false);
            gameObject.SendMessage ("addItem", bloodOfInnocent);
            gameObject.SendMessage ("removeItem", "Heart");
            gameObject.SendMessage ("removeItem", "Juicer");
        }
    }

    void amDone()
    {
        areWeDone = true;
    }

    void use(string item)
    {
    }

    void StoryModeDone(string thing)
    {
        if (thing == "done") {
            SceneManager.LoadScene (this.nextScene);
        } else if (thing == "checkDone" && areWeDone) {
            puzzleFinishedStoryHandler.SendMessage ("activate");
        }
    }
}
