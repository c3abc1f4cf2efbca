/*
 * Any collider entering the trigger activates jimDoneHandler once the WorldManager's
 * NeighborhoodFunctions reports done, and talkToJimHandler otherwise.
 */
using UnityEngine;

public class nextScene : MonoBehaviour {

	public GameObject talkToJimHandler, jimDoneHandler;

	void OnTriggerEnter(){
		if (GameObject.FindGameObjectWithTag ("WorldManager").GetComponent<NeighborhoodFunctions> ().isDone ()) {
			jimDoneHandler.SendMessage ("activate");
		} else {
			talkToJimHandler.SendMessage ("activate");
		}
	}
}
