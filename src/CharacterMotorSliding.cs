/*
 * Holds sliding settings with defaults set in the constructor: sliding on, speed 15, full sideways
 * control and speed control of 0.4.
 */
using System;

[Serializable]
public class CharacterMotorSliding
{
    // Does this character movement support sliding blow a controllable speed limit.
    // This also requires sliding to be enabled.
    public bool enabled;

    public float slidingSpeed;
    // fine turning while sliding
    public float sidewaysControl;
    // How fast acceleration/slowdown while sliding happens
    public float speedControl;

    public CharacterMotorSliding ()
    {
        enabled = true;
        slidingSpeed = 15;
        sidewaysControl = 1f;
        speedControl = 0.4f;
    }
}
