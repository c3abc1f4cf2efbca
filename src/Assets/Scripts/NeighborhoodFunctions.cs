/*
 * Handles dialogue finish messages: "done" sets a flag that other scripts read through isDone, and
 * "next" loads the scene named by nextScene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class NeighborhoodFunctions : MonoBehaviour {

	private bool amDone;

	public string nextScene = "CoffeePuzzle";

	public bool isDone() {
		return amDone;
	}

	void next() {
		SceneManager.LoadScene(nextScene);
	}

	void StoryModeDone(string thing) {


		if (thing == "done") {
			amDone = true;
		}
		else if (thing == "next") {
			SceneManager.LoadScene(nextScene);
		}

	}
}
