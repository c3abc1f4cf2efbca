/*
 * Lets the coffee maker take four held items. When the mode matches one of them, the item's
 * handler is activated, the item is removed through the world manager and its flag is set. Once
 * all four flags are set, amDone is sent. Every click resets the mode to "collect".
 */
using UnityEngine;

public class CoffeeMaker : MonoBehaviour {

        
    private bool groundsInMaker = false;
    private bool bloodInMaker = false;
    private bool paperInMaker = false;
    private bool stabbed = false;
    private GameObject worldManager;

    public GameObject putGroundsInHandler;
    public GameObject putPaperInHandler;
    public GameObject putBloodInHandler;
    public GameObject stabHandler;

    // Use this for initialization
    void Start () {
        worldManager = GameObject.FindGameObjectWithTag("WorldManager");
    }
		
	void changeMessage (string thing) {
        gameObject.GetComponent<NewRollover>().message = thing;
    }

    void clickedOn()
    {

        // The mode is compared with item names, so a selected inventory item arrives here as its
        // name.
        string mode = worldManager.GetComponent<ClickState> ().mode;
        Debug.Log ("clicked on coffee maker with mode " + mode);

        if (mode == "Coffee Grounds") {
            putGroundsInHandler.SendMessage("activate");
            worldManager.SendMessage ("removeItem", "Coffee Grounds");
            groundsInMaker = true;
        } else if (mode == "Knife") {
            stabHandler.SendMessage("activate");
            stabbed = true;
            worldManager.SendMessage ("removeItem", "Knife");
        } else if (mode == "Toilet Paper") {
            putPaperInHandler.SendMessage("activate");
            paperInMaker = true;
            worldManager.SendMessage ("removeItem", "Toilet Paper");
        }else if (mode == "Blood of the Innocent") {
            putBloodInHandler.SendMessage("activate");
            bloodInMaker = true;
            worldManager.SendMessage ("removeItem", "Blood of the Innocent");
        }

        // This runs whatever the mode was, so clicking with an unrelated item only deselects it.
        worldManager.GetComponent<ClickState>().mode = "collect";

        // Flags only ever become true, so the four items can come in any order. After that, every
        // later click sends amDone again.
        if (bloodInMaker && groundsInMaker && paperInMaker && stabbed) {
            worldManager.SendMessage ("amDone");
        }
    }
}
