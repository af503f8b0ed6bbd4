/*
 * Scrolls this object from ySrc to yDst again and again, and loads the MainMenu scene after the
 * player presses and releases input.
 */
using System;
using UnityEngine;

[System.Serializable]
public class scroll : MonoBehaviour
{
    public float speed;
    public float ySrc;
    public float yDst;
    public float percent;
    public bool bWaitUnpress;
    public bool bWaitUnpress2;
    public AudioSource audioMouseClick;

    public virtual void Awake ()
    {
        Start();
    }

    public virtual void Start ()
    {
        // to avoid the screen locks
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        bWaitUnpress = true;
        bWaitUnpress2 = false;
        percent = 0;
    }

    public virtual void Update ()
    {
        percent += Time.deltaTime * speed;
        // percent grows by speed per second and wraps to 0 past 1, so speed 0.5 gives a two-second
        // sweep.
        if (percent > 1.0f)
            percent = 0;

        float y = Mathf.Lerp(ySrc, yDst, percent);
        Vector3 savedPos = transform.position;
        savedPos.y = y;
        transform.position = savedPos;

        // Wait for the player to release the finger/key/mouse
        if (Input.touchCount > 0 && bWaitUnpress)
            return;

        bWaitUnpress = false;

        // Space key pressed to load main menu
        if (Input.GetKey("space"))
            bWaitUnpress2 = true;

        // Left mouse button pressed
        if (Input.GetMouseButtonUp(0))
            bWaitUnpress2 = true;

        if (Input.touchCount > 0)
            bWaitUnpress2 = true;

        // A touch sets bWaitUnpress2 on every frame it is down, and the load waits until no touch
        // remains, so a touch triggers on release while space or a mouse release triggers at once.
        if (Input.touchCount == 0 && bWaitUnpress2)
        {
            audioMouseClick.Play();

            // Load main menu
            Application.LoadLevel("MainMenu");
        }
    }
}
