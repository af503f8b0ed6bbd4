/*
 * While bRotateUpload is true, hides the guiTexture and draws txtupload as a spinning 200×128 GUI
 * image in its place.
 */
using UnityEngine;

public class GUIRotate : MonoBehaviour {
	public bool bRotateUpload;
	public float rota;
	public Vector2 pivot;
	public Texture2D txtupload;
	public Vector2 pivotPoint;
	
	public Vector2 pos;
	
	public GUIRotate (){
		pivot=new Vector2(0,0);
	}

	// Use this for initialization
	public virtual void  Start () {
		bRotateUpload=false;
		pos.x=transform.position.x*Screen.width;
		// Converts the viewport position to GUI pixels by flipping y; subtracting the 128-pixel
		// height puts the drawn rectangle's bottom edge at the object.
		pos.y=Screen.height-128-transform.position.y*Screen.height;
	}
	
	public virtual void  OnGUI () {
		if(bRotateUpload){
			guiTexture.enabled=false;
			rota+=Time.deltaTime*50;
			// The pivot is the rectangle's centre, and the angle grows by 50 degrees per second.
			pivotPoint=new Vector2(pos.x+100,pos.y+64);
			GUIUtility.RotateAroundPivot(rota,pivotPoint);
			GUI.DrawTexture(new Rect(pos.x,pos.y,200,128),txtupload);
		}
		else{
			rota=0;
			guiTexture.enabled=true;
		}
	}
}
