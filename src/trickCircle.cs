/*
 * Plays an expanding ring on a GUITexture. circle() swaps in the ring texture and starts it.
 * Update grows the scale from zero while bPlay holds. unCircle() zeroes the scale, disables the
 * texture and restores the texture saved at Start.
 */
using UnityEngine;

public class trickCircle : MonoBehaviour
{
	
	// 1st circle
	public Texture2D txtCircles;
	public Texture2D txtSAV;
	public bool bPlay;
	public float ratio;

	public float savMulti;

	// Use this for initialization
	public void Start ()
	{
        txtSAV = (Texture2D) guiTexture.texture;
		unCircle();
	
	}
	
	// Update is called once per frame
	public void Update () 
	{
		if( bPlay )
		{
			// Ratio rises by 2 per second, so a ring lasts 0.5 s; at ratio 0.5 with multi 4 each
			// axis scales to 0.5 × 2 = 1.
			ratio += 2.0f * Time.deltaTime;
			if( ratio > 1 )
				unCircle(); 
			else
			{
				Color guiColor = guiTexture.color;
				guiColor[3] = 1f - ratio;
				guiTexture.color = guiColor;
				float size = ratio * ( savMulti / 2.0f );
				Vector3 scale = transform.localScale;
				scale.x = size;
				scale.y = size;
				transform.localScale = scale;
			}
		}
		else
		{
			Vector3 scale = transform.localScale;
			scale.x = 0;
			scale.y = 0;
			transform.localScale = scale;

			Color guiColor = guiTexture.color;
			guiColor[3] = 1f - ratio;
		}
	}
	
	public void circle(float multi)
	{
		savMulti = multi;
		
		// Calling circle while one is playing resets state first, so a new ring always starts from
		// scale zero.
		if( bPlay ) unCircle();
		bPlay = true;
		
		ratio = 0;
		
		guiTexture.texture = txtCircles;
		Vector3 scale = transform.localScale;
		scale.x = 0;
		scale.y = 0;
		transform.localScale = scale;
		
		Color guiColor = guiTexture.color;
		guiColor[3] = 1f - ratio;
		guiTexture.color = guiColor;
	}	
	
	public void unCircle()
	{
		Vector3 scale = transform.localScale;
		scale.x = 0;
		scale.y = 0;
		transform.localScale = scale;
	
		guiTexture.texture = txtSAV;
		guiTexture.enabled = false;
		bPlay = false;
		
		Color guiColor = guiTexture.color;
		guiColor[3] = 1f;
		guiTexture.color = guiColor;
		
		// savMulti stays 1 until the next circle call sets it.
		savMulti = 1f;
	}
}
