/*
 * Fades this object's guiTexture between clear and black. It starts fully black and clears over
 * one second; with bFadeOut false, it darkens to black over one second instead. When either fade
 * ends and bLoadLevel is set, it loads whichLevel, or quits if whichLevel is "Quit".
 */
using UnityEngine;

public class Fade : MonoBehaviour {
	public bool bLoadLevel;
	public string whichLevel;
	public float percentBlack;
	public float oldPercentBlack;
	public bool bFadeOut;

	// Use this for initialization
	public virtual void  Start () {
		percentBlack=oldPercentBlack=1;
		bFadeOut=true;
		bLoadLevel=false;
		whichLevel="";
	}
	
	// Update is called once per frame
	public virtual void  Update () {
		if(bFadeOut){
			if(percentBlack>0){
				percentBlack-=Time.deltaTime;
				if(percentBlack<=0){
					percentBlack=0;
					if(bLoadLevel){
						if(whichLevel != "Quit")
						    Application.LoadLevel(whichLevel);
						else
						    Application.Quit();
					}
				}
			}
		}
		else{
			if(percentBlack<1){
				percentBlack+=Time.deltaTime;
				if(percentBlack>=1){
					percentBlack=1;
					if(bLoadLevel){
						if(whichLevel != "Quit")
						    Application.LoadLevel(whichLevel);
						else
						    Application.Quit();
					}
				}
			}
		}
		
		// The texture color is rewritten only on frames where the value changed.
		if(oldPercentBlack!=percentBlack){
			oldPercentBlack=percentBlack;
			//black fade
			guiTexture.color=new Color(0,0,0,percentBlack);
		}
	}
}
