/*
 * Applies the saved colour to the object's first material, whatever the saved player number is.
 */
using UnityEngine;

public class LoadColorCrashSkate : MonoBehaviour {
	public int whichPlayer;
	
	// Use this for initialization
	public virtual void  Start () {
		Vector4 aColor;

		// The four saved floats fill a Vector4 that converts to a Color, with x, y, z and w
		// becoming r, g, b and a; a missing key gives 0.
		aColor.w=PlayerPrefs.GetFloat("XSPSPNUMCOLORSKATE_W");
		aColor.x=PlayerPrefs.GetFloat("XSPSPNUMCOLORSKATE_X");
		aColor.y=PlayerPrefs.GetFloat("XSPSPNUMCOLORSKATE_Y");
		aColor.z=PlayerPrefs.GetFloat("XSPSPNUMCOLORSKATE_Z");
		whichPlayer=PlayerPrefs.GetInt("XSPSPWHICHPLAYER");

		gameObject.renderer.materials[0].color=aColor;
	}
	
	// Update is called once per frame
	public virtual void  Update () {

	}
}
