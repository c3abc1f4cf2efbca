/*
 * When a Player-tagged collider enters the trigger, turns off the main camera, enables newCamera
 * and sends setCamera to the Player.
 */
using UnityEngine;

public class SwitchCamera : MonoBehaviour {

	public Camera newCamera;
	void OnTriggerEnter(Collider other){
		if (other.gameObject.tag == "Player"){
			Camera.main.enabled = false;
			newCamera.enabled = true;
			GameObject.FindGameObjectWithTag ("Player").SendMessage ("setCamera");
		}
	}
}
