/*
 * A "done" dialogue message reloads the first scene in build order (index 0).
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class winScreen : MonoBehaviour {

	void StoryModeDone(string thing) {
		
		if (thing == "done") {
			SceneManager.LoadScene (0);
		} 
		
	}
}
