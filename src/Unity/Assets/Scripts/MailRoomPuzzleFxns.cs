/*
 * Chains the mail room puzzle. Cutting open the package gives a Ouija Board, and using it unlocks
 * the Toybox, which yields a Voodoo Doll. Cutting the doll gives a Safe Handle. Fitting the handle
 * on the Safe changes the safe's sprite and gives a Back-Up Key. Using the key on the Other
 * Mailbox activates the finishing handler, and StoryModeDone loads the next scene on "done".
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Collections.Generic;

public class MailRoomPuzzleFxns : MonoBehaviour {

    public AudioClip openPackageSound;

    public string nextScene;

    public Texture2D ouijaBoardImg;
    public Texture2D yourPackageImg;
    public Texture2D toyboxImg;
    public Texture2D voodooDollImg;
    public Texture2D safeHandleImg;
    public Texture2D backUpKeyImg;

    public Sprite safeWithHandleImg;

    public GameObject openGiftBagHandler;
    public GameObject yourMailboxHandler;
    public GameObject ouijaBoardHandler;
    public GameObject openToyboxHandler;
    public GameObject openVoodooDollHandler;
    public GameObject putHandleOnSafeHandler;
    public GameObject puzzleDoneHandler;

    public SpriteRenderer safeSprite;

    private bool passwordGet = false;

    /// <summary>
    /// Key is the held item or the clicked source's own name, and Value is the clicked item.
    /// Branches are tested top to bottom, and only the first match acts.
    /// </summary>
    void interactWith(KeyValuePair<string,Item> item)
    {
        if((item.Key == "Scissors" && item.Value.getName() == "Your Package") ||
            (item.Key == "Your Package" && item.Value.getName() == "Scissors"))
        {
            gameObject.GetComponent<AudioSource>().PlayOneShot(openPackageSound);
            gameObject.SendMessage("removeItem", "Your Package");
            Item ouijaBoard = new Item("Ouija Board", new ArrayList(), ouijaBoardImg,true);
            gameObject.SendMessage("addItem", ouijaBoard);
        }
        else if (item.Key == "Your Mailbox")
        {
            yourMailboxHandler.SendMessage("activate");
            gameObject.SendMessage("addItem", item.Value);
        } else if (item.Key == "Gift Bag")
        {
            openGiftBagHandler.SendMessage("activate");
            gameObject.SendMessage("addItem", item.Value);
        }else if ((item.Key == "Scissors" && item.Value.getName() == "Voodoo Doll") ||
            (item.Key == "Voodoo Doll" && item.Value.getName() == "Scissors"))
        {
            openVoodooDollHandler.SendMessage("activate");
            gameObject.SendMessage("removeItem", "Voodoo Doll");
            ArrayList safeInteract = new ArrayList();
            safeInteract.Add("Safe");
            Item safeHandle = new Item("Safe Handle", safeInteract, safeHandleImg);
            gameObject.SendMessage("addItem", safeHandle);
        }
        else if ((item.Key == "Safe Handle" && item.Value.getName() == "Safe"))
        {
            putHandleOnSafeHandler.SendMessage("activate");
            gameObject.SendMessage("removeItem", "Safe Handle");
            // Shows the handle fitted on the safe.
            safeSprite.sprite = safeWithHandleImg;
            ArrayList backupKeyinteract = new ArrayList();
            backupKeyinteract.Add("Other Mailbox");
            Item backupKey = new Item("Back-Up Key", backupKeyinteract, backUpKeyImg);

            gameObject.SendMessage("addItem", backupKey);

        } else if ((item.Key == "Back-Up Key" && item.Value.getName() == "Other Mailbox"))
        {
            puzzleDoneHandler.SendMessage("activate");
        }


    }

    /// <summary>
    /// The Toybox does nothing until the Ouija Board has been used once, because passwordGet starts
    /// false and is set only there.
    /// </summary>
    void use(string itemName)
    {
        if (itemName == "Ouija Board")
        {
            ouijaBoardHandler.SendMessage("activate");
            passwordGet = true;
        }
        else if (itemName == "Toybox" && passwordGet)
        {
            openToyboxHandler.SendMessage("activate");
            gameObject.SendMessage("removeItem", "Toybox");
            ArrayList voodooDollUses = new ArrayList();
            voodooDollUses.Add("Scissors");
            Item voodooDoll = new Item("Voodoo Doll", voodooDollUses, voodooDollImg);
            gameObject.SendMessage("addItem", voodooDoll);
            gameObject.SendMessage("changeMode", "collect");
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
