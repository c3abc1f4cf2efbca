/*
 * Shows a two-speaker dialogue with IMGUI, starting at Start when active is set or when a click's
 * raycast hits a collider named like this object. OnGUI draws the portraits, text box and current
 * line, and the Next and Prev buttons move iterator through lines, playing sounds[i] as line i is
 * reached. Once iterator passes the last line, deactivate sends finishedMessage as StoryModeDone
 * to the WorldManager-tagged object, whose scene script picks what follows.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class StoryMode : MonoBehaviour {
	
	private Vector2 leftSpeakerNamePos;
	private Vector2 rightSpeakerNamePos;


	
	public int leftSpeakerLeftOffset = 50;
	public int leftSpeakerTopOffset = 100;
	public int rightSpeakerRightOffset = 50;
	public int rightSpeakerTopOffset = 100;
	/// <summary>
	/// Each entry must be non-empty; a first character of 'R' or 'L' marks the right or left
	/// speaker and the first two characters are dropped, so "L:Hi" shows "Hi".
	/// </summary>
	public string[] lines;
	
	public Texture2D leftSpeaker;
	public Texture2D rightSpeaker;
	public float leftSpeakerResizeRatio = .5f;
	public float rightSpeakerResizeRatio = .5f;
	
	private int textBoxBottomOffset = 500;
	private int textBoxTopTextOffset = 75;
	public Texture2D textBox;
	
	/// <summary>
	/// Left at "derpo" (or "derpette" on the right), that speaker's portrait and name are not
	/// drawn.
	/// </summary>
	public string leftSpeakerName = "derpo";
	public string rightSpeakerName = "derpette";
	
	public bool active;
	/// <summary>
	/// Index of the shown line; it is never reset, so activating again after the end deactivates at
	/// once and resends finishedMessage.
	/// </summary>
	private int iterator;
	
	public GUISkin guiSkin;	
	public string finishedMessage = string.Empty;
	public AudioClip[] sounds;

	private void Start() {
		leftSpeakerNamePos = new Vector2(250, 500);
		rightSpeakerNamePos = new Vector2(950, 500);
		if(active) {
			activate();
		}
	}
	
	private void Update() {
		if(Input.GetButtonDown("Fire1")) {
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			if (Physics.Raycast(ray, out hit)) {
				// Matches by name, so any collider sharing this object's name starts the dialogue;
				// Physics.Raycast needs a 3D collider.
				if(hit.collider.name == gameObject.name) {
					activate();
				}
			}
		}
			
	}
	void activate() {
		active = true;
		// sounds[0] goes with the first line; the Next button plays the later entries.
		if (sounds.Length != 0) {
			Debug.Log ("play sound");
			GameObject.FindGameObjectWithTag ("WorldManager").GetComponent<AudioSource> ().PlayOneShot (sounds[0]);
		}
	}
	
	void deactivate() {
		active = false;
		GameObject.FindGameObjectWithTag ("WorldManager").SendMessage ("StoryModeDone", finishedMessage);
	}
	
	private void OnGUI() {
		// Checked before drawing, so pressing Next on the last line ends the dialogue on the
		// following OnGUI call.
		if (active && iterator >= lines.Length) {
			deactivate ();
		} else if (active) {
			
			Inventory.AutoResize (Inventory.screenWidth, Inventory.screenHeight);
			
			GUI.skin = guiSkin;
			
			if (!(leftSpeakerName.Equals ("derpo"))) {
				// The portrait scales with its texture: a 400x600 image at ratio .5 is drawn at
				// 200x300 at (50, 100).
				GUI.Label (
					new Rect (leftSpeakerLeftOffset, 
					          leftSpeakerTopOffset, 
					          leftSpeaker.width * leftSpeakerResizeRatio, 
					          leftSpeaker.height * leftSpeakerResizeRatio), 
					leftSpeaker);
			}
			if (!(rightSpeakerName.Equals ("derpette"))) {
				// rightSpeakerRightOffset is used as an x position from the left edge, the same
				// way as the left offset.
				GUI.Label (
					new Rect (rightSpeakerRightOffset, 
					          rightSpeakerTopOffset, 
					          rightSpeaker.width * rightSpeakerResizeRatio, 
					          rightSpeaker.height * rightSpeakerResizeRatio), 
					rightSpeaker);
			}
			
			GUI.Label (
				new Rect (0, 
				          textBoxBottomOffset, 
				          Inventory.screenWidth, 
				          textBox.height * (textBox.width / Inventory.screenWidth)), 
				textBox);
			
			
			
			//label for middle of convo ("R:" - one side, "L:" - one side)
			string currLine = lines [iterator];
			// The speaking side's name gets the activeSpeaker style and the other side
			// inactiveSpeaker; lines without a prefix show both names as inactive.
			if (currLine [0] == 'R') {
				//remove first two from currLine
				currLine = currLine.Remove (0, 2);
				GUI.Label (
					new Rect (0, 
					          textBoxBottomOffset + textBoxTopTextOffset, 
					          Inventory.screenWidth, 
					          textBox.height * (textBox.width / Inventory.screenWidth)), 
					currLine, 
					GUI.skin.GetStyle ("centerLabel"));
				if (!(leftSpeakerName.Equals ("derpo"))) {
					GUI.Label (new Rect (leftSpeakerNamePos.x, leftSpeakerNamePos.y, 100, 100), leftSpeakerName, GUI.skin.GetStyle ("inactiveSpeaker"));
				}
				GUI.Label (new Rect (rightSpeakerNamePos.x, rightSpeakerNamePos.y, 100, 100), rightSpeakerName, GUI.skin.GetStyle ("activeSpeaker"));
			} else if (currLine [0] == 'L') {
				//remove first two from currLine
				currLine = currLine.Remove (0, 2);
				GUI.Label (
					new Rect (0, 
					          textBoxBottomOffset + textBoxTopTextOffset, 
					          Inventory.screenWidth, 
					          textBox.height * (textBox.width / Inventory.screenWidth)), 
					currLine, 
					GUI.skin.GetStyle ("centerLabel"));
				GUI.Label (new Rect (leftSpeakerNamePos.x, leftSpeakerNamePos.y, 100, 50), leftSpeakerName, GUI.skin.GetStyle ("activeSpeaker"));
				if (!(rightSpeakerName.Equals ("derpette"))) {
					GUI.Label (new Rect (rightSpeakerNamePos.x, rightSpeakerNamePos.y, 100, 50), rightSpeakerName, GUI.skin.GetStyle ("inactiveSpeaker"));
				}
			} else {
				//label for middle of convo (  :    )
				GUI.Label (
					new Rect (0, 
					          textBoxBottomOffset + textBoxTopTextOffset, 
					          Inventory.screenWidth, 
					          textBox.height * (textBox.width / Inventory.screenWidth)), 
					currLine, 
					GUI.skin.GetStyle ("centerLabel"));
				if (!(leftSpeakerName.Equals ("derpo"))) {
					GUI.Label (new Rect (leftSpeakerNamePos.x, leftSpeakerNamePos.y, 100, 100), leftSpeakerName, GUI.skin.GetStyle ("inactiveSpeaker"));
				}
				if (!(rightSpeakerName.Equals ("derpette"))) {
					GUI.Label (new Rect (rightSpeakerNamePos.x, rightSpeakerNamePos.y, 130, 50), rightSpeakerName, GUI.skin.GetStyle ("inactiveSpeaker"));
				}
			}
			
			
			
			
			if (GUI.Button (new Rect (Inventory.screenWidth / 2 + 40, 650, 80, 40), "Next ->")) {
				iterator ++;
				// The bounds check lets sounds be shorter than lines, and null entries leave a
				// line silent.
				if (iterator < sounds.Length && sounds [iterator] != null) {
					Debug.Log ("play sound");
					GameObject.FindGameObjectWithTag ("WorldManager").GetComponent<AudioSource> ().PlayOneShot (sounds [iterator]);
				}
			}
			if (GUI.Button (new Rect (Inventory.screenWidth / 2 - 125, 650, 80, 40), "<- Prev")) {
				// Prev plays no sound and stops at the first line.
				iterator --;
				if(iterator < 0) {
					iterator = 0;
				}
			}
		}
		
	}
}
