/*
 * Runs the rec-room puzzle chain by combining inventory items: interactWith gets a pair of item
 * names and runs a step that plays a sound or activates a handler, adds the resulting Item and
 * removes the used ones, all by SendMessage to this object. The chain goes balloon to Key, Key and
 * coffin to Mannequin, googly eyes to the dolls, doll to Blood, and Blood on the wall markings to
 * the finished pentagram. StoryModeDone handles dialogue finish messages.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine;

public class RecRoomPuzzleFxns : MonoBehaviour {

	public Texture2D keyImg, bloodImg, mannequinImg, mannequinOneEyeImg, dollImg, googlyEye2Img, glassImg;
	public Sprite completePentagram;
	public GameObject finishedPuzzleHandler, pentagram, cueBallInHandler, pentagramCompleteHandler, openCoffinHandler;
	public AudioClip balloonPopSound, dollStabSound, openCoffinSound;
	public string nextScene = "winScreen";
	/// <summary>
	/// Each branch tests both the key and the value's name, so most pairings match in either order;
	/// when both items fit several branches, branch order decides which step runs.
	/// </summary>
	void interactWith(KeyValuePair<string, Item> item){
		if (item.Key == "Full Balloon"  || item.Value.getName() == "Full Balloon") {
			// Outside "collect" mode a Full Balloon pops on any interaction; in collect mode it
			// falls through and pops only when paired with the Shard of Glass.
			if (gameObject.GetComponent<ClickState> ().mode != "collect") {
				popBalloon ();
				return;
			}
		}
		if (item.Key == "Shard of Glass" || item.Value.getName () == "Shard of Glass") {
			if (item.Key == "Full Balloon" || item.Value.getName () == "Full Balloon") {
				popBalloon ();
			} else if (item.Key == "Sacrificial Doll" || item.Value.getName () == "Sacrificial Doll") {
				stabDoll ();
			}
		} else if (item.Key == "Sacrificial Doll" || item.Value.getName () == "Sacrificial Doll") {
			stabDoll ();

		} else if (item.Key == "Key" || item.Value.getName () == "Key") {
			if (item.Value.getName () == "Mini Coffin" || item.Key == "Mini Coffin") {
				openCoffin ();

			}
		} else if (item.Key == "Googly Eye 1" || item.Value.getName() == "Googly Eye 1") {
			if (item.Key == "Mannequin" || item.Value.getName() == "Mannequin") {
				oneEye ();

			} 
		} else if (item.Key == "Second Googly Eye" || item.Value.getName() == "Second Googly Eye") {


			if (item.Key == "One-Eyed Doll" || item.Value.getName () == "One-Eyed Doll") {
			
				bothEyes ();
			}

			 
		} else if (item.Key == "Cue-Ball Eye-Ball" && item.Value.getName() == "Pool Triangle"){
			
			// Matches only with the cue ball as key and the triangle as value, and trades the cue
			// ball for the Second Googly Eye.
			cueBallInHandler.SendMessage ("activate");
			ArrayList combo = new ArrayList ();
			combo.Add ("One-Eyed Doll");
			// Each new Item's list holds the names this file later pairs it with in interactWith;
			// here the eye waits for the One-Eyed Doll.
			Item eye = new Item ("Second Googly Eye", combo, googlyEye2Img, false);
			gameObject.SendMessage ("removeItem", "Cue-Ball Eye-Ball");
			gameObject.SendMessage ("addItem", eye);
		} else if (item.Key == "Photo") {
			// Adds a new Shard of Glass on every match and removes nothing, whatever the value is.
			ArrayList combo = new ArrayList ();
			combo.Add ("Sacrificial Doll");
			combo.Add ("Full Balloon");
			Item glass = new Item ("Shard of Glass", combo, glassImg, false);
			gameObject.SendMessage ("addItem", glass);
		} else if (item.Value.getName() == "Markings on Wall" || item.Key == "Markings on Wall") {
			if (item.Key == "Blood" || item.Value.getName() == "Blood") {
				Debug.Log ("should be done");
				// Swaps in the completed sprite and activates its handler; the Blood item stays in
				// the inventory.
				pentagram.GetComponent<SpriteRenderer> ().sprite = completePentagram;
				pentagramCompleteHandler.SendMessage("activate");

			}


		}
	}

	void oneEye(){
		ArrayList combo = new ArrayList ();
		combo.Add ("Second Googly Eye");
		Item mannequinEye = new Item ("One-Eyed Doll", combo, mannequinOneEyeImg, false);
		gameObject.SendMessage ("addItem", mannequinEye);
		gameObject.SendMessage ("removeItem", "Mannequin");
		gameObject.SendMessage ("removeItem", "Googly Eye 1");
	}

	void bothEyes(){
		ArrayList combo = new ArrayList ();
		combo.Add ("Shard of Glass");
		Item doll = new Item ("Sacrificial Doll", combo, dollImg, false);
		gameObject.SendMessage ("addItem", doll);
		gameObject.SendMessage ("removeItem", "One-Eyed Doll");
		gameObject.SendMessage ("removeItem", "Second Googly Eye");
	}

	void openCoffin(){
		openCoffinHandler.SendMessage ("activate");
		gameObject.GetComponent<AudioSource> ().PlayOneShot (openCoffinSound);
		ArrayList combo = new ArrayList ();
		combo.Add ("Googly Eye 1");
		Item mannequin = new Item ("Mannequin", combo, mannequinImg, false);
		gameObject.SendMessage ("addItem", mannequin);
		gameObject.SendMessage ("removeItem", "Mini Coffin");
		gameObject.SendMessage ("removeItem", "Key");
	}

	void stabDoll(){
		gameObject.GetComponent<AudioSource> ().PlayOneShot (dollStabSound);
		ArrayList combo = new ArrayList ();
		combo.Add ("Markings on Wall");
		Item blood = new Item ("Blood", combo, bloodImg, false);
		gameObject.SendMessage ("addItem", blood);
		gameObject.SendMessage ("removeItem", "Sacrificial Doll");
	}

	void popBalloon(){
		gameObject.GetComponent<AudioSource> ().PlayOneShot (balloonPopSound);
		ArrayList combo = new ArrayList ();
		combo.Add ("Mini Coffin");
		Item key = new Item ("Key", combo, keyImg, false);
		gameObject.SendMessage ("addItem", key);
		gameObject.SendMessage ("removeItem", "Full Balloon");
		// Finds the scene balloon by its exact name; when it is already gone, the destroy is
		// skipped.
		GameObject obj = GameObject.Find ("baloon with key");

		if (obj != null) {
			Object.Destroy (obj);
		}
	}
		

	/// <summary>
	/// Direct use acts only for the Sacrificial Doll, with the same result as stabbing it with the
	/// glass.
	/// </summary>
	void use(string itemName){
		if (itemName == "Sacrificial Doll") {
			stabDoll ();
		} 
	}

	/// <summary>
	/// "done" leaves for nextScene, while "almostdone" only activates finishedPuzzleHandler and
	/// stays in the scene.
	/// </summary>
	void StoryModeDone(string thing) {

		if (thing == "done") {
			SceneManager.LoadScene (nextScene);
		} else if (thing == "almostdone") {
			finishedPuzzleHandler.SendMessage ("activate");
		}

	}
}
