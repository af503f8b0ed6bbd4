/*
 * Drives the skater's trick animations through the Animator integer STATE_SKATER and the bool
 * bEndTrick, and keeps at most one trick waiting in nextTrick. Each Update reads both parameters
 * and then acts on the current base-layer state. In figure1 to figure3 it raises bEndTrick. Back
 * in staticAnim it first resets a finished trick to 0 and then feeds in the waiting trick. It also
 * sets the shared static UIreception.bReceptionOK, which is true only in staticAnim and which
 * changeFriction reads.
 */
using System;
using UnityEngine;

[System.Serializable]
public class YokoManageAnimator : MonoBehaviour
{
    // Private memberdata
    private Animator myAnimator;
    public  int stateSkater;
    public  bool bEndTrick;
    /// <summary>
    /// Holds the waiting trick number, or -1 when there is none; newTrick overwrites it, so only
    /// the latest request before the next idle frame is played.
    /// </summary>
    public int nextTrick;
    public GameObject GOUIReception;

    public virtual void Start ()
    {
        myAnimator = (Animator)gameObject.GetComponent(typeof(Animator));
        // Clearing the queue before newTrick(1) means the first idle frame in staticAnim starts
        // trick 1.
        nextTrick = -1;
        newTrick(1);
    }

    public virtual void Update ()
    {
        if (myAnimator)
        {
            // The switch below tests these copies, so a parameter set later in this frame is only
            // seen on the next frame.
            stateSkater = myAnimator.GetInteger("STATE_SKATER");
            bEndTrick = myAnimator.GetBool("bEndTrick");
            var stateInfo = myAnimator.GetCurrentAnimatorStateInfo(0);

            // Manage state info: staticAnim
            if (stateInfo.IsName("Base Layer.staticAnim"))
	        {
                // Periods where the trick cannot be interrupted by the skater
                // Need to check if the animation comes back to staticAnim before proposing another trick
                UIreception.bReceptionOK = true;
                // A full cycle: a queued trick sets STATE_SKATER to, say, 2; the animator leaves
                // staticAnim for a figure state, where bEndTrick becomes true; back here, case 2
                // clears bEndTrick and sets 0; the next idle frame then takes any newly queued
                // trick.
                switch (stateSkater)
                {
                    // Idle
		            case 0:
                        if (nextTrick != -1)
                        {
                            myAnimator.SetInteger ("STATE_SKATER", nextTrick);
                            nextTrick = -1;
                        }

			            break;

                    //     fall
                    case 1:
                        if (bEndTrick == true)
                        {
                            myAnimator.SetBool ("bEndTrick", false);
                            myAnimator.SetInteger ("STATE_SKATER", 0);
                        }

                        break;

                    // barspin
                    case 2:
                        if (bEndTrick == true)
                        {
                            myAnimator.SetBool ("bEndTrick", false);
                            myAnimator.SetInteger ("STATE_SKATER", 0);
                        }

                        break;

                    // toroco
                    case 3:
                        if (bEndTrick == true)
                        {
                            myAnimator.SetBool ("bEndTrick", false);
                            myAnimator.SetInteger ("STATE_SKATER", 0);
                        }

                        break;

                    // Values above 3 are never reset here, so STATE_SKATER keeps whatever was set.
                    default:
			            break;
		        }
            }
            // figure1
            else if (stateInfo.IsName("Base Layer.figure1"))
            {
                UIreception.bReceptionOK = false;
                if (bEndTrick == false)
                    myAnimator.SetBool ("bEndTrick", true);
            }
            // figure2
            else if (stateInfo.IsName("Base Layer.figure2"))
            {
                UIreception.bReceptionOK = false;
                if (bEndTrick == false)
                    myAnimator.SetBool ("bEndTrick", true);
            }
            // figure3
            else if (stateInfo.IsName("Base Layer.figure3"))
            {
                UIreception.bReceptionOK = false;
                if (bEndTrick == false)
                    myAnimator.SetBool ("bEndTrick", true);
            }
        }
    }

    public virtual void newTrick(int numtrick) => nextTrick = numtrick;
}
