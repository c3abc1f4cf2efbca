/*
 * Runs the breakfast puzzle. The toaster joined with the outlet becomes an ON TOASTER that turns
 * bread into toast. Raw eggs and bacon granted by story events cook on the frying pan, and the
 * juice glasses with the orange tree give juice. Each finished food sets a flag and calls
 * StoryModeDone("none") so the completion check runs. When all four flags are set, the finishing
 * story starts.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Collections.Generic;

public class MakeBreakfastPuzzleFunctions : MonoBehaviour {

    public string nextScene;

    public Texture2D rawBaconImg;
    public Texture2D onToasterImg;
    public Texture2D cookedBackonImg;
    public Texture2D rawEggsImg;
    public Texture2D toastImg;
    public Texture2D cookedEggsImg;
    public Texture2D OJImg;
    
    public GameObject puzzleFinishedStoryHandler;
    public GameObject giveToasterBloodHandler;
    public GameObject getToasterHandler;
    public GameObject getEggsHandler;
    public GameObject getOJHandler;

    private bool gotBacon = false;
    private bool gotEggs = false;
    private bool gotOrangeJuice = false;
    private bool gotToast = false;

    /// <summary>
    /// Branches test the clicked item's name first, then the key, which is the held item or the
    /// clicked object's own name. Where two branches exist, a pair is handled in both orders.
    /// </summary>
    void interactWith(KeyValuePair<string,Item> item)
    {
        if (item.Value.getName() == "Toaster")
        {
            if (item.Key == "Outlet")
            {
                makeONTOASTER();
            }
            else
            {
                // Any other key with the Toaster clicked, such as clicking it with nothing
                // selected, picks the toaster up and plays its handler.
                gameObject.SendMessage("addItem", item.Value);
                getToasterHandler.SendMessage("activate");
            }
        }
        else if (item.Value.getName() == "Outlet")
        {
            if (item.Key == "Toaster")
            {
                makeONTOASTER();
            }
        }
        else if (item.Value.getName()=="Bread")
        {
            if (item.Key == "null")
            {
                gameObject.SendMessage("addItem", item.Value);
                getToasterHandler.SendMessage("activate");
            }else if(item.Key == "ON TOASTER")
            {
                Debug.Log("make toast");
                makeToast();
            }
        }else if (item.Value.getName() == "ON TOASTER")
        {
            if (item.Key == "Bread") {
                makeToast();
            }
        }
        else if (item.Key == "Raw Eggs")
        {
            Debug.Log("cook eggs");
            if (item.Value.getName() == "Frying Pan")
            {
                cookEggs();
            }
        }
        else if (item.Key == "Raw Bacon")
        {
            Debug.Log("cook bacon");
            if (item.Value.getName() == "Frying Pan")
            {
                cookBacon();
            }
        }else if ((item.Key == "Juice Glasses"  && item.Value.getName() == "Orange Tree")
         || (item.Key == "Orange Tree" && item.Value.getName() == "Juice Glasses"))
        {
            getOJ();
        }
    }

    //proper food
    private void getOJ()
    {
        getOJHandler.SendMessage("activate");
        gotOrangeJuice = true;
        Debug.Log("got oj");
        // "none" matches no branch in StoryModeDone, so this call only runs the completion check.
        // It runs before the new item is added.
        StoryModeDone("none");
        gameObject.SendMessage("removeItem", "Juice Glasses");
        Item OJ = new Item("Orange Juice", new ArrayList(), OJImg);
        gameObject.SendMessage("addItem", OJ);
    }

    private void cookBacon()
    {
        Item bacon = new Item("Crispy Bacon", new ArrayList(), cookedBackonImg);
        gotBacon = true;
        StoryModeDone("none");
        gameObject.SendMessage("addItem", bacon);
        gameObject.SendMessage("removeItem", "Raw Bacon");
    }

    private void cookEggs()
    {
        Item eggs = new Item("Scrambled Eggs", new ArrayList(), cookedEggsImg);
        Debug.Log("cooked eggs");
        gotEggs = true;
        StoryModeDone("none");
        gameObject.SendMessage("addItem", eggs);
        gameObject.SendMessage("removeItem", "Raw Eggs");
    }

    private void makeONTOASTER()
    {
        giveToasterBloodHandler.SendMessage("activate");
        ArrayList temp = new ArrayList();
        temp.Add("Bread");
        Item toasterONItem = new Item("ON TOASTER", temp, onToasterImg);
        giveToasterBloodHandler.SendMessage("activate");

        gameObject.SendMessage("addItem", toasterONItem);
        gameObject.SendMessage("removeItem", "Toaster");
    }

    private void makeToast()
    {//change bread into toasty toast
        Debug.Log("made toaste");
        gotToast = true;
        StoryModeDone("none");
        Item toast = new Item("Toast", new ArrayList(), toastImg);
        gameObject.SendMessage("addItem", toast);
        gameObject.SendMessage("removeItem", "ON TOASTER");
        gameObject.SendMessage("removeItem", "Bread");
    }

    void use(string itemName)
    {

    }

    /// <summary>
    /// Receives the name Collectible sends after a pickup; picking up the Toaster replays its
    /// handler.
    /// </summary>
    void collected(string thing)
    {
        if (thing == "Toaster")
        {
            getToasterHandler.SendMessage("activate");
        }
    }

    /// <summary>
    /// "done" loads nextScene. "pigheadDone" and "dargonDone" grant raw bacon and raw eggs, whose
    /// only interaction partner is the Frying Pan. Every call, including these and "none", then
    /// runs the completion check.
    /// </summary>
    void StoryModeDone(string thing)
    {
        if (thing == "done") {
            SceneManager.LoadScene(this.nextScene);
        } else if (thing == "pigheadDone")
        {
            ArrayList temp = new ArrayList();
            temp.Add("Frying Pan");
            Item rawBacon = new Item("Raw Bacon", temp, rawBaconImg);
            gameObject.SendMessage("addItem", rawBacon);
        }
        else if (thing == "dargonDone")
        {
            ArrayList temp = new ArrayList();
            temp.Add("Frying Pan");
            Item rawEggs = new Item("Raw Eggs", temp, rawEggsImg);
            gameObject.SendMessage("addItem", rawEggs);
        }

        // Flags are never reset, so once all four are true, every later call activates the
        // finishing story again. This includes the "done" call, because code after LoadScene still
        // runs.
        if (gotBacon && gotEggs && gotToast && gotOrangeJuice)
        {
            Debug.Log("we got this");
            puzzleFinishedStoryHandler.SendMessage("activate");
        }

    }
}
