/*
 * Runs a studio splash behind a black quad. It fades from black to clear. After half a second, or
 * a released key or touch, it fades back to black and loads the next splash scene. percentBlack
 * drives the quad's alpha, and oldPercentBlack skips rewriting the material on frames where it did
 * not change.
 */
using UnityEngine;

public class splashBeltario : MonoBehaviour
{
    public bool bLoadLevel;
	
	public bool bWaitUnpress;
	
	public float timeRef;
	
	public GameObject GOQuadBlack;
	public float percentBlack;
	public float oldPercentBlack;
	
	public bool bFadeOut;
	

	// Use this for initialization
	public void Start () 
	{
		bWaitUnpress = false;
		timeRef = 0.5f;
		 
		percentBlack = oldPercentBlack = 1.0f;
		
		bFadeOut = true;
		
		bLoadLevel = false;
	}
	
	// Update is called once per frame
	public void Update () 
	{

		// Input and the timer run only at fully black or fully clear, so both pause during a fade.
		if(percentBlack == 0 || percentBlack == 1.0f)
		{		
			if(Input.GetKey(KeyCode.Space))
				bWaitUnpress = true;

			if(Input.touchCount > 0)
			    bWaitUnpress = true;
		    else if(bWaitUnpress)
			{
				bLoadLevel = true;
				bFadeOut = false;
				// Resetting to 0 starts the fade to black from clear, and the scene loads when
				// alpha reaches 1.
				percentBlack = 0;
			}
			
			timeRef -= Time.deltaTime;
			if(timeRef < 0)
			{
				bLoadLevel = true;
				bFadeOut = false;
				percentBlack = 0;
			}
			
		}
		
		if(bFadeOut)
		{
			if(percentBlack > 0)
			{
			    percentBlack -= Time.deltaTime;
				
				if(percentBlack <= 0)
				{
					percentBlack = 0;
					
					if(bLoadLevel)
        	            Application.LoadLevel("SplashLansatec");
				}
			}
		}
		
		if(!bFadeOut)
		{
			if(percentBlack < 1)
			{
			    percentBlack += Time.deltaTime;
				
				if(percentBlack >= 1)
				{
					percentBlack = 1;
					
					if(bLoadLevel)
        	            Application.LoadLevel("SplashLansatec");						
				}
			}
		}
		
		// UPDATE BLACK QUAD
		if(oldPercentBlack != percentBlack)
		{
			oldPercentBlack = percentBlack;
			GOQuadBlack.renderer.material.color = new Color(0,0,0,percentBlack);
		}
		
	}
}
