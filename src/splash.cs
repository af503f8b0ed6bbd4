/*
 * Counts down five seconds, or waits for a space press or a touch to end, then loads the main menu
 * scene.
 */
using UnityEngine;

public class splash : MonoBehaviour
{
    public bool bWaitUnpress;
	
	public float timeRef;

	// Use this for initialization
	public void Start () 
	{
		bWaitUnpress = false;
		timeRef = 5f;
	}
	
	// Update is called once per frame
	public void Update () 
	{
		if(Input.GetKey("space"))
			bWaitUnpress = true;
		
		// A held touch keeps setting the flag, so loading waits for release; space with no touch
		// reaches the else branch and loads at once.
		if(Input.touchCount > 0)
            bWaitUnpress = true;
	    else if(bWaitUnpress)
        	Application.LoadLevel("MainMenu");
		
		timeRef -= Time.deltaTime;
		if(timeRef < 0)
			Application.LoadLevel("MainMenu");
	}
}
