/*
 * Keeps the object active only when its bIsYoko flag matches the saved player. It then applies the
 * texture at a saved index, clamped to a range that depends on the player. The clamped index is
 * written back to PlayerPrefs.
 */
using UnityEngine;

public class LoadTexture : MonoBehaviour {
	public int numTexturePlayer;
	public int whichPlayer;
	public Texture[] textures;
	public bool bIsYoko;
	
	// Use this for initialization
	public virtual void  Start () {
	
		whichPlayer=PlayerPrefs.GetInt("XSPSPWHICHPLAYER");
		if(whichPlayer==0){
			whichPlayer=1;
			PlayerPrefs.SetInt("XSPSPWHICHPLAYER",whichPlayer);
		}

		switch(whichPlayer){
		case 2:
			// Player 2 keeps only bIsYoko objects, clamps the index to 0–9 and textures
			// materials[1].
			if(bIsYoko){
				gameObject.SetActive(true);
				numTexturePlayer=PlayerPrefs.GetInt("XSPSPNUMTEXTUREPLAYER_NAME");
				// Because clamped values are saved, an index stored for the other player moves
				// into this range: 12 becomes 9 here, and 3 becomes 10 below.
				if(numTexturePlayer<0){
					numTexturePlayer=0;
					PlayerPrefs.SetInt("XSPSPNUMTEXTUREPLAYER_NAME",numTexturePlayer);
				}
				else if(numTexturePlayer>9){
					numTexturePlayer=9;
					PlayerPrefs.SetInt("XSPSPNUMTEXTUREPLAYER_NAME",numTexturePlayer);
				}
				// Skipped when textures is too short; for example, index 14 needs at least 15
				// entries.
				if(textures.Length>numTexturePlayer)
					gameObject.renderer.materials[1].mainTexture=textures[numTexturePlayer];
			}
			else
				gameObject.SetActive(false);
			break;
		default:
			// Any other player keeps only non-bIsYoko objects, clamps the index to 10–14 and
			// textures materials[0].
			if(!bIsYoko){
				gameObject.SetActive(true);
				numTexturePlayer=PlayerPrefs.GetInt("XSPSPNUMTEXTUREPLAYER_NAME");
				if(numTexturePlayer<10){
					numTexturePlayer=10;
					PlayerPrefs.SetInt("XSPSPNUMTEXTUREPLAYER_NAME",numTexturePlayer);
				}
				else if(numTexturePlayer>14){
					numTexturePlayer=14;
					PlayerPrefs.SetInt("XSPSPNUMTEXTUREPLAYER_NAME",numTexturePlayer);
				}
				if(textures.Length>numTexturePlayer)
					gameObject.renderer.materials[0].mainTexture=textures[numTexturePlayer];
			}
			else
				gameObject.SetActive(false);
			break;
		}
	}
	
	// Update is called once per frame
	public virtual void  Update () {
	}
}
