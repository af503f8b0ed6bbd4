/*
 * When any collider enters, it activates triggerAccel and the reception object and deactivates
 * itself. It hides the reception texture and opens trick input through bTricksPlaying and
 * btrickitallowed.
 */
using UnityEngine;

public class triggerTop : MonoBehaviour
{

	public GameObject triggerAccel;
    
	public GameObject GOUIReception;

	// Use this for initialization
	public void Start () 
	{
	}
	
	// Update is called once per frame
	public void Update () 
	{
	}
	
	public void OnTriggerEnter(Collider other)
	{
		triggerAccel.SetActive(true);
		GOUIReception.SetActive(true);
		
		gameObject.SetActive(false);
		GOUIReception.guiTexture.enabled = false;
		((UIreception) GOUIReception.GetComponent(typeof(UIreception))).bTricksPlaying = true;
		((UIreception) GOUIReception.GetComponent(typeof(UIreception))).btrickitallowed = true;
	}
}
