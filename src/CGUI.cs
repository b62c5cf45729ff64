/*
 * Shows a keyboard-controls help list in the top-left corner and toggles it with F1. A click with
 * the left mouse button locks and hides the cursor, and Escape frees it. Update flips the showHelp
 * flag, and OnGUI reads that flag to choose between the full list and a single hint button.
 */
using UnityEngine;

public class CGUI : MonoBehaviour {
		
	bool showHelp;
	public GUISkin mySkin;

	void Update () {
		if(Input.GetKeyDown (KeyCode.F1)) {
			showHelp = !showHelp;
		}
		if(Input.GetKey (KeyCode.Mouse0)) {
			Cursor.lockState = CursorLockMode.Locked;
			Cursor.visible = false;
		}
		// Escape is checked after the mouse button, so if both are held in the same frame the
		// cursor ends up unlocked and visible.
		if(Input.GetKey (KeyCode.Escape)) {
			Cursor.lockState = CursorLockMode.None;
			Cursor.visible = true;
		}
	}
	
	void OnGUI () {
		GUI.skin = mySkin;
			
		if(showHelp)  {
			// The buttons only serve as labels; a click returns early, so the rows below it are
			// not drawn in that GUI pass.
			if(GUI.Button (new Rect (0,0,250,30), "WASD - move")) return;
			if(GUI.Button (new Rect (0,30,250,30), "E - get in the car")) return;
			if(GUI.Button (new Rect (0,60,250,30), "Q - get out the car")) return;
			if(GUI.Button (new Rect (0,90,250,30), "Space - sprint")) return;
			if(GUI.Button (new Rect (0,120,250,30), "Escape - show cursor")) return;
			if(GUI.Button (new Rect (0,150,250,30), "R - reload level")) return;
			if(GUI.Button (new Rect (0,180,250,30), "In car:")) return;
			if(GUI.Button (new Rect (0,210,250,30), "F - float/land")) return;
			if(GUI.Button (new Rect (0,240,250,30), "Middle mouse - handbrake")) return;
			if(GUI.Button (new Rect (0,270,250,30), "Space - jump")) return;
		} else {
			if(GUI.Button (new Rect (0,0,250,30), "F1 - show/hide help")) return;
		}
	}
}
