/*
 * Sets this collider's dynamic friction to 0 while UIreception.bReceptionOK is true and to 0.15
 * otherwise, and checks again every LateUpdate.
 */
using System;
using UnityEngine;

[System.Serializable]
public class changeFriction : MonoBehaviour
{
    public virtual void Start ()
    {
    }

    public virtual void LateUpdate ()
    {
        if (UIreception.bReceptionOK)
            collider.material.dynamicFriction = 0;
        else
            collider.material.dynamicFriction = 0.15f;
    }
}
