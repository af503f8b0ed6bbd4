/*
 * Fades a trigger sound in and out. Entering the trigger while UIreception.playerStatus is PLAYING
 * starts playback and raises the volume. Leaving the trigger, or any other status, lowers the
 * volume to zero and stops playback. Pause and Resume mute the sound and bring it back.
 */
using UnityEngine;

public class CubeSound : MonoBehaviour {
	public float audioVolume;
	public float audioVolumeDir;
	public float savVolumeaudio;
	public bool bPause;

	public virtual void  Pause (){
		savVolumeaudio=audio.volume;
		audio.volume=0;
		bPause=true;
	}
	
	public virtual void  Resume (){
		audio.volume=savVolumeaudio;
		bPause=false;
	}

	// Use this for initialization
	public virtual void  Start () {
		audioVolume=0;
		audioVolumeDir=0;
		bPause=false;
	}
	
	// Update is called once per frame
	public virtual void  Update () {
		// While paused, Update returns early so the zero volume from Pause is not overwritten.
		if(bPause)
			return;
		if(UIreception.playerStatus!=PLAYERFSM_ENUM.PLAYING){
			audioVolumeDir=-10;
			UIreception.bNextFlashAllowed=false;
		}
		
		// Volume rises at 1 per second, so it is full after one second, and falls at 10 per
		// second, so it is silent 0.1 s after full.
		audioVolume+=Time.deltaTime*audioVolumeDir;
		if(audioVolume<0){
			audioVolume=0;
			audioVolumeDir=0;
			audio.Stop();
		}
		else if(audioVolume>1.0f){
			audioVolume=1.0f;
			audioVolumeDir=0;
		}
		audio.volume=audioVolume;
	}
	
	public virtual void  OnTriggerEnter (){
		if(UIreception.playerStatus==PLAYERFSM_ENUM.PLAYING){
			audioVolumeDir=1.0f;
			audio.Play();
			UIreception.bNextFlashAllowed=false; //lass Flash nicht von sich aus kommen
		}
	}
	
	public virtual void  OnTriggerExit (){
		audioVolumeDir=-10;
	}
}
