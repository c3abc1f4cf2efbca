using UnityEngine;


public class NewRollover : MonoBehaviour {
	public GUISkin guiSkin;
	
	private bool showMessage;
	public string message = "BEEP BEEP";
	
	private int maxWidth = 200;
	
	
	void OnMouseEnter() {
		showMessage = true;
		Debug.Log("mouse entered "+gameObject.name);
	}
	
	void OnMouseExit() {
		showMessage = false;
	}
	
	void OnGUI() {
		if(showMessage) {
			GUI.skin = guiSkin;
			Rect labelSize = GUILayoutUtility.GetRect(new GUIContent(message), guiSkin.GetStyle("tooltip"));
			
			// if the calculated width is bigger than maxWidth, then
			// the label's height needs to be scaled accordingly
			// then the width set to the given maximum
			if (labelSize.width >= maxWidth) {
				// The height is multiplied by twice the whole number of maxWidth spans. For
				// example, width 450 gives 2 spans, so the height times 4; width 200 gives height
				// times 2.
				labelSize.height = labelSize.height*((int)(labelSize.width/maxWidth))*2;
				labelSize.width = maxWidth;
			}
			// GUI y runs top-down while mouse y runs bottom-up, so the label's y is flipped with
			// Screen.height.
			Vector3 pos = Input.mousePosition;
			
			// some hacking to get the height of the box right, because it doesn't
			// scale itself with multiline text like i think it should
			GUI.Label(new Rect(pos.x, Screen.height-Input.mousePosition.y, labelSize.width, labelSize.height), message, GUI.skin.GetStyle("tooltip"));
		}
	}
	
	
}
