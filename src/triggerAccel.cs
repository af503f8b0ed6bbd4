/*
 * Landing trigger for the player during play. It clears the trick flags, then checks bReceptionOK.
 * On a good landing it applies a negative explosion force at the player's position, activates
 * triggerOppositeTop and deactivates triggerOppositeAccel. On a bad one it deactivates
 * triggerOppositeAccel and sets the player crashing.
 */
using UnityEngine;

public class triggerAccel : MonoBehaviour
{
	
	public GameObject triggerOppositeTop;
    public GameObject triggerOppositeAccel;
	public GameObject player;
	
    public GameObject GOUIReception;

	// Use this for initialization
	public void Start () 
	{
		player = GameObject.Find("Player");		
	}
	
	// Update is called once per frame
	public void Update () 
	{
	}
	
	public void OnTriggerEnter(Collider other)
	{
		if( other.gameObject == player )
		{
			// Entries outside PLAYING, such as while crashing, change nothing.
			if( UIreception.playerStatus != PLAYERFSM_ENUM.PLAYING )  return;
			
			((UIreception) GOUIReception.GetComponent(typeof(UIreception))).bTricksPlaying = false;
			((UIreception) GOUIReception.GetComponent(typeof(UIreception))).btrickit = false;
			
			if( UIreception.bReceptionOK )
			{//ok, make push player
				player.rigidbody.AddExplosionForce(-5000, player.transform.position,0,3.0f);
				triggerOppositeTop.SetActive(true);
			    triggerOppositeAccel.SetActive(false);
		    }        
			else
			{
				triggerOppositeAccel.SetActive(false);
				UIreception.playerStatus = PLAYERFSM_ENUM.CRASHING;
			}
			
			// The reception texture and all three trick colour textures are hidden whatever the
			// outcome.
			GOUIReception.guiTexture.enabled = false;
			((UIreception) GOUIReception.GetComponent(typeof(UIreception))).GUITrickBlue.enabled = false;
			((UIreception) GOUIReception.GetComponent(typeof(UIreception))).GUITrickYellow.enabled = false;
			((UIreception) GOUIReception.GetComponent(typeof(UIreception))).GUITrickPink.enabled = false;
		}
	}
}
