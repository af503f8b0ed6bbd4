/*
 * Pushes and twists each ragdoll piece using the latest touch or click, but only once
 * yokoCamScript has bWaitFirstFall false and myLevelScript's releasedFinger is not zero. Start
 * finds the level and camera objects by name. The ReCenter methods only set the direction flags.
 */
using System;
using UnityEngine;

[System.Serializable]
public class myRagdollPiece : MonoBehaviour
{
    [NonSerialized]
    public GameObject objectLevel;
    public GameObject objectYokoCam;
    public bool bUp;
    public bool bDown;
    public bool bRight;
    public bool bLeft;

    public virtual void Start ()
    {
        objectLevel = GameObject.Find("myLevel");
        objectYokoCam = GameObject.Find("myCam");
        bUp = bDown = bRight = bLeft = false;
    }

    public virtual void Update ()
    {
    }

    public virtual void LateUpdate ()
    {
    }

    public virtual void FixedUpdate ()
    {
        if (((yokoCamScript)objectYokoCam.GetComponent(typeof(yokoCamScript))).bWaitFirstFall == false && ((myLevelScript)objectLevel.GetComponent(typeof(myLevelScript))).releasedFinger != 0)
        {
            Debug.DrawRay (transform.position, ((myLevelScript)objectLevel.GetComponent(typeof(myLevelScript))).whereToGo, Color.yellow);
            // The vector runs from whereToGo to this piece. Only x and y are normalized, then the
            // vector is scaled by 50 * fixedDeltaTime, for example 1 with a 0.02 step, and z is
            // zeroed after scaling.
            Vector3 direction = transform.position - ((myLevelScript)objectLevel.GetComponent(typeof(myLevelScript))).whereToGo;
            Vector2 directionXY;
            directionXY.x = direction.x;
            directionXY.y = direction.y;
            directionXY.Normalize();
            direction.x = directionXY.x;
            direction.y = directionXY.y;
            direction *= 50 * Time.fixedDeltaTime;
            direction.z = 0;
            // The same vector is applied both as torque and as force.
            rigidbody.AddTorque(direction, ForceMode.Force);
            rigidbody.AddForce(direction, ForceMode.Force);
        }
    }

    public virtual void StartAnew ()
    {
    }

    public virtual void ReCenterUp() {
        bDown = true;
        bUp = false;
    }

    public virtual void ReCenterDown() {
        bUp = true;
        bDown = false;
    }

    public virtual void ReCenterRight() {
        bLeft = true;
        bRight = false;
    }

    public virtual void ReCenterLeft() {
        bRight = true;
        bLeft = false;
    }

    /// <summary>
    /// ReCenterUp and ReCenterDown each set one vertical flag and clear the other, so exactly one
    /// of them stays true until this call clears both.
    /// </summary>
    public virtual void EndReCenterVertical() => bUp = bDown = false;

    public virtual void EndReCenterHorizontal() => bLeft = bRight = false;
}
