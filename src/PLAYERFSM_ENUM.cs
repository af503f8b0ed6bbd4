/*
 * Player phases; triggerAccel checks PLAYING and sets CRASHING after a failed landing.
 */
using UnityEngine;

public enum PLAYERFSM_ENUM { START_PLAYING, PLAYING, CRASHING, CRASHED, FADEOUT, FADEIN }
