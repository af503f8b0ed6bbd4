/*
 * Matches trigger hits against boundary objects found by name and broadcasts messages down the
 * pelvis hierarchy. Each edge limit sends the ReCenter message for its side. The two detect zones
 * send EndReCenter messages.
 */
using UnityEngine;

public class yokoScript : MonoBehaviour
{
	public GameObject Bip01_Pelvis;
	public GameObject colUp;
	public GameObject colDown;
	public GameObject colLeft;
	public GameObject colRight;
	public GameObject colLimitDetectHorizontal;
	public GameObject colLimitDetectVertical;
	
	// Use this for initialization
	public void Start () 
	{
		// Objects are looked up by name once at start; a missing one leaves its field null, so
		// that boundary never matches.
		Bip01_Pelvis = GameObject.Find("Bip01_Pelvis");
		
		colUp = GameObject.Find("limitUp");
		colDown = GameObject.Find("limitBottom");
		colRight = GameObject.Find("limitRight");
		colLeft = GameObject.Find("limitLeft");
		colLimitDetectHorizontal = GameObject.Find("limitDetectHorizontal");
		colLimitDetectVertical = GameObject.Find("limitDetectVertical");
	}
	
	// Update is called once per frame
	public void Update () 
	{
	}
	
	public void OnTriggerEnter(Collider collision)
	{
		if(collision.gameObject == colUp)
		{
			Bip01_Pelvis.BroadcastMessage("ReCenterUp");
			Debug.Log("go down yoko!");
		}
		
		if(collision.gameObject == colDown)
		{
			Bip01_Pelvis.BroadcastMessage("ReCenterDown");
			Debug.Log("go up yoko!");
		}
		
		if(collision.gameObject == colRight)
		{
			Bip01_Pelvis.BroadcastMessage("ReCenterRight");
			Debug.Log("go left yoko!");
		}
		
		if(collision.gameObject == colLeft)
		{
			Bip01_Pelvis.BroadcastMessage("ReCenterLeft");
			Debug.Log("go right yoko!");
		}
		
		// The horizontal detect zone ends vertical recentring and the vertical zone ends
		// horizontal recentring. Each check is independent.
		if(collision.gameObject == colLimitDetectHorizontal)
		{
			Bip01_Pelvis.BroadcastMessage("EndReCenterVertical");
			Debug.Log("go up yoko!");
		}
		
		if(collision.gameObject == colLimitDetectVertical)
		{
			Bip01_Pelvis.BroadcastMessage("EndReCenterHorizontal");
			Debug.Log("go up yoko!");
		}	
		
	}
}
