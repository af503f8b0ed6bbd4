/*
 * Shakes this object's transform around a remembered pose. ShakeIt stores the current position and
 * rotation and sets a starting intensity. Each Update then jitters the transform by that intensity
 * and lowers it until the pose is restored. A new shake starts only once the intensity is back at
 * exactly zero.
 */
using UnityEngine;

public class CameraShakeScript : MonoBehaviour {
	public Vector3 originPosition;
	public Quaternion originRotation;
	public float shake_decay;
	public float shake_intensity;
	
	// Use this for initialization
	public virtual void  Start () {
		shake_intensity=0;
	}
	
	// Update is called once per frame
	public virtual void  Update () {

		if (shake_intensity > 0){
			transform.position = originPosition + Random.insideUnitSphere * shake_intensity;
			transform.rotation = new Quaternion(originRotation.x + Random.Range(-shake_intensity,shake_intensity)*.2f,
			                                    originRotation.y + Random.Range(-shake_intensity,shake_intensity)*.2f,
			                                    originRotation.z + Random.Range(-shake_intensity,shake_intensity)*.2f,
			                                    originRotation.w + Random.Range(-shake_intensity,shake_intensity)*.2f);
			// With the decay that ShakeIt sets, this removes 0.2 per second, so the starting 0.1
			// lasts about half a second.
			shake_intensity -= Time.deltaTime * 100 * shake_decay;
			if (shake_intensity <= 0){
				transform.position = originPosition;
				transform.rotation = originRotation;
			}
		}
		else{
			// Clamps the negative leftover to exactly zero, which ShakeIt's equality check needs
			// before it will start another shake.
			shake_intensity=0;
		}
	}
	
	public virtual void  ShakeIt (){
		if (shake_intensity==0){
			originPosition = transform.position;
			originRotation = transform.rotation;
			shake_intensity = 0.1f;
			shake_decay = 0.002f;
		}
	}
}
