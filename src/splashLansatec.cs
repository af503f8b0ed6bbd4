/*
 * Second splash, behind a black quad. It fades in from black, waits half a second or for a
 * released key or touch, then fades to black and loads the main menu. The quad's alpha follows
 * percentBlack, and it is written only when that differs from oldPercentBlack.
 */
using UnityEngine;

public class splashLansatec : MonoBehaviour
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

		// The timer and input are read only at exactly 0 or 1, so during a fade both pause.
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
				percentBlack = 0;
			}
			
			timeRef -= Time.deltaTime;
			if(timeRef < 0)
			{
				bLoadLevel = true;
				bFadeOut = false;
				// Jumping to 0 begins the fade to black from clear, and MainMenu loads once alpha
				// reaches 1.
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
        	            Application.LoadLevel("MainMenu");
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
        	            Application.LoadLevel("MainMenu");						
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
