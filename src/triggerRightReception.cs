/*
 * Deactivates its own object when any collider enters it, so it fires once until reactivated.
 */
using UnityEngine;

public class triggerRightReception : MonoBehaviour
{
	public GameObject player;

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
		gameObject.SetActive(false);
	}
}
