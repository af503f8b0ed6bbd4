/*
 * Holds the game state in static fields shared by all instances. Each touch or mouse release
 * becomes a world point, whereToGo, and a frame count, releasedFinger, which other scripts read.
 */
using System;
using UnityEngine;
using System.Collections;

[System.Serializable]
public class myLevelScript : MonoBehaviour
{
    public Camera cam;
    [NonSerialized]
    public Ray ray;
    public Vector3 whereToGo;
    public int releasedFinger;
    [NonSerialized]
    public static FSM_ENUM gameStatus = FSM_ENUM.MAINMENU;
    [NonSerialized]
    public static FSM_ENUM gameStatusOld = FSM_ENUM.MAINMENU;
    bool bEsc;

    public myLevelScript ()
    {
        whereToGo = Vector3.zero;
    }

    public virtual void PauseGame() {
        // Calling PauseGame twice without ResumeGame saves PAUSE here, so ResumeGame would then
        // stay paused.
        gameStatusOld = gameStatus;
        gameStatus = FSM_ENUM.PAUSE;
    }

    public virtual void ResumeGame() => gameStatus = gameStatusOld;

    public virtual void QuitGame() {
        Application.Quit();
    }

    public virtual IEnumerator StartGame() {
        gameStatusOld = FSM_ENUM.PLAYING;
        gameStatus = FSM_ENUM.PLAYING;
        // StartFresh and StartAnew are broadcast to this object and its children only after a
        // one-frame wait.
        yield return null;
        BroadcastMessage("StartFresh");
        BroadcastMessage("StartAnew");
        releasedFinger = 0;
    }

    public virtual void Update ()
    {
        if (Input.touchCount > 0)
        {
            // Counts frames in a row with a touch; a mouse release lasts one frame, so it gives 1
            // for that frame only.
            releasedFinger++;
            ray = cam.ScreenPointToRay(Input.touches[0].position);
            // With the camera at z = -10, the point is 10 units along the ray for a touch and 20
            // for a click.
            whereToGo = ray.GetPoint(-cam.gameObject.transform.position.z);
        }
        else if (Input.GetMouseButtonUp(0))
        {
            releasedFinger++;
            ray = cam.ScreenPointToRay(Input.mousePosition);
            whereToGo = ray.GetPoint(-cam.gameObject.transform.position.z+10);
        }
        else
            releasedFinger = 0;
    }

    public virtual void Awake ()
    {
        StartCoroutine_Auto(StartGame());
    }
}
