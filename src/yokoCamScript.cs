/*
 * Holds still until the ragdoll reports it has stayed on the ground long enough. After that it
 * keeps the camera's height one unit above the ragdoll pelvis.
 */
using UnityEngine;

public class yokoCamScript : MonoBehaviour
{

	
	public GameObject yokoRagDoll;
	public GameObject yokoRagDollPelvis;
	
	public bool bWaitFirstFall;

	// Use this for initialization
	public void Start () 
	{
		yokoRagDollPelvis = GameObject.Find("Bip01_Pelvis");
		yokoRagDoll = GameObject.Find("YokoRagdoll");
		
		bWaitFirstFall = true;
	}
	
	// Update is called once per frame
	public void Update () 
	{
		if( bWaitFirstFall )
		{
			if( ((YokoRagdoll) yokoRagDoll.GetComponent(typeof(YokoRagdoll))).bHasStayedEnoughOnGround )
				bWaitFirstFall = false;
		}
		else
		{
		    Vector3 pos;
		
		    // The camera moves toward pelvis y + 1 at 10 units per second and snaps there if this
		    // frame's step overshot. Example: camera 5, pelvis 4.5, delta 0.1; 4.5 > 4, so the
		    // camera rises to 6; now 4.5 < 5, so it snaps to 5.5.
		    if(yokoRagDollPelvis.transform.position.y > transform.position.y-1.0f)
		    {
			    pos = transform.position;
			    pos.y = transform.position.y + (Time.deltaTime * 10.0f);
			    transform.position = pos;
			
			    if(yokoRagDollPelvis.transform.position.y < transform.position.y-1.0f)
			    {
				    pos = transform.position;
				    pos.y = yokoRagDollPelvis.transform.position.y + 1.0f;
				    transform.position = pos;
			    }
		    }
		    else if(yokoRagDollPelvis.transform.position.y < transform.position.y-1.0f)
		    {
			    pos = transform.position;
			    pos.y = transform.position.y - (Time.deltaTime * 10.0f);
			    transform.position = pos;
			
			    if(yokoRagDollPelvis.transform.position.y > transform.position.y-1.0f)
			    {
				    pos = transform.position;
				    pos.y = yokoRagDollPelvis.transform.position.y + 1.0f;
				    transform.position = pos;
			    }
		    }
        }
		
		
	}
}
