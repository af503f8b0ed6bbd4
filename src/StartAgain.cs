/*
 * Draws a panel with restart and main-menu buttons in 1080x1920 design units; Start builds the
 * screen scale once and disables the component, so OnGUI runs only once other code enables it.
 */
using UnityEngine;
using System;

[Serializable]
public class StartAgain : MonoBehaviour {

	public GUIStyle guiStyle = null;

	public Matrix4x4 matrix;
	public float virtualWidth = 1080;
	public float virtualHeight = 1920;
	
	// Use this for initialization
	public void Start () {
		// On a 540x960 screen both factors are 0.5, so design coordinates map onto the real
		// screen.
		matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, new Vector3 (Screen.width / virtualWidth, Screen.height / virtualHeight, 1));
		enabled = false;
	}
	
	public void OnGUI () {
		GUI.matrix = matrix;
		guiStyle.normal.textColor = new Color32 (255, 255, 255, 255);
		guiStyle.fontSize = 52;
		
		// The panel spans 270 to 810 across and 480 to 960 down.
		GUI.Box (new Rect (virtualWidth/4,virtualHeight/4,virtualWidth/2,virtualHeight/4), string.Empty);
		
		if (GUI.Button (new Rect (virtualWidth/4 + 3*virtualWidth/20, virtualHeight/4 + (1)*virtualHeight/20, virtualWidth/8, 2*virtualHeight/20), "Start Again", guiStyle)) {
			Application.LoadLevel("XSPSP");
		}
	
		// This button starts at 768, right where the first one ends (576 + 192), so the two touch.
		if (GUI.Button (new Rect (virtualWidth/4 + 3*virtualWidth/20, virtualHeight/4 + (3)*virtualHeight/20, virtualWidth/8, 2*virtualHeight/20), "Main Menu", guiStyle)) {
			Application.LoadLevel("MainMenu");

			}
	}
}
