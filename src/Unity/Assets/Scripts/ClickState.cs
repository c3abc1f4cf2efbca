/*
 * Holds the click mode that other scripts read and reset. It forwards left clicks on colliders
 * tagged Rollover or Collectable as clickedOn messages. Whenever the mode is not "collect", it
 * draws the selected item's image.
 */
using UnityEngine;

public class ClickState : MonoBehaviour {
    public Texture2D modeImg;
    public GUISkin guiSkin;
    public string mode = "collect";

    /// <summary>
    /// Leaving out img clears the image, as happens when Collectible resets the mode to "collect".
    /// </summary>
    public void changeMode(string newMode, Texture2D img = null)
    {
        mode = newMode;
        modeImg = img;
    }

    void Update()
    {
        if (Input.GetButtonDown ("Fire1"))
        { 
            Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
            RaycastHit hit;

            if (Physics.Raycast (ray, out hit)) 
            {
                if (hit.collider.tag == "Rollover" || hit.collider.tag == "Collectable") 
                {
                    hit.collider.SendMessage("clickedOn", SendMessageOptions.DontRequireReceiver);
                }
            }
        }
    }

    void OnGUI()
    {
        if (mode!="collect")
        {
            Inventory.AutoResize(Inventory.screenWidth,Inventory.screenHeight);
            GUI.skin = guiSkin;
            GUI.Label (new Rect (40, 180, 150, 100), "Active Item:");
            GUI.Label (new Rect (100, 210, 100, 100), modeImg);
        }
    }
}
