/*
 * Decides when the ragdoll pelvis has stayed nearly still for durationOnGroundWanted seconds, 1 by
 * default, and then raises bHasStayedEnoughOnGround; only x and y are checked, not z.
 */
using System;
using UnityEngine;

[System.Serializable]
public class YokoRagdoll : MonoBehaviour
{
    [NonSerialized]
    public float durationOnGroundWanted;
    public bool bHasStayedEnoughOnGround;
    public float durationOnGround;
    public GameObject yokoRagDollPelvis;
    public float oldX;
    public float oldY;

    public YokoRagdoll ()
    {
        durationOnGroundWanted = 1f;
    }

    public virtual void Start ()
    {
        bHasStayedEnoughOnGround = false;
        durationOnGround = 0;
        // Starting far away makes the first LateUpdate count as movement, so it captures the real
        // pelvis position.
        oldX = oldY = -1000f;
        yokoRagDollPelvis = GameObject.Find("Bip01_Pelvis");
    }

    public virtual void LateUpdate ()
    {
        // oldX and oldY move only on frames that count as movement, so slow drift adds up against
        // a fixed reference: at 0.015 per frame the gap is 0.03 on the second frame, which resets
        // the timer.
        float deltaX = yokoRagDollPelvis.transform.position.x - oldX;
        if (deltaX < 0)
            deltaX *= -1;

        // Make sur Yoko is almost still
        if (deltaX < 0.02f)
        {
            deltaX = 0;
        }

        float deltaY = yokoRagDollPelvis.transform.position.y - oldY;
        if (deltaY < 0)
            deltaY *= -1;

        // Make sur Yoko is almost still
        if (deltaY < 0.02f)
        {
            deltaY = 0;
        }

        if (deltaX == 0 && deltaY == 0)
        {
            durationOnGround += Time.deltaTime;
            if (durationOnGround >= durationOnGroundWanted)
                bHasStayedEnoughOnGround = true;
        }
        else
        {
            bHasStayedEnoughOnGround = false;
            durationOnGround = 0;
            oldX = yokoRagDollPelvis.transform.position.x;
            oldY = yokoRagDollPelvis.transform.position.y;
        }
    }
}
