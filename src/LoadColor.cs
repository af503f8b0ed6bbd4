/*
 * Colours one material of this object with a saved colour, choosing which material from the saved
 * player number.
 */
using UnityEngine;
using System.Collections;

public class LoadColor : MonoBehaviour {
	public int whichPlayer;
	
	// Use this for initialization
	public virtual IEnumerator  Start () {
		Vector4 aColor;

		aColor.w=PlayerPrefs.GetFloat("XSPSPNUMCOLORSKATE_W");
		aColor.x=PlayerPrefs.GetFloat("XSPSPNUMCOLORSKATE_X");
		aColor.y=PlayerPrefs.GetFloat("XSPSPNUMCOLORSKATE_Y");
		aColor.z=PlayerPrefs.GetFloat("XSPSPNUMCOLORSKATE_Z");

		// A missing key reads as 0, so this falls back to player 1 and saves that choice.
		whichPlayer=PlayerPrefs.GetInt("XSPSPWHICHPLAYER");
		if(whichPlayer==0){
			whichPlayer=1;
			PlayerPrefs.SetInt("XSPSPWHICHPLAYER",whichPlayer);
		}

		// Waits one frame before changing the materials.
		yield return 1;

		// Player 2 colours material 0; every other value colours material 1.
		switch(whichPlayer){
		case 2:
			gameObject.renderer.materials[0].color=aColor;
			break;
		default:
			gameObject.renderer.materials[1].color=aColor;
			break;
		}


	}
	
	// Update is called once per frame
	public virtual void  Update () {

	}
}
