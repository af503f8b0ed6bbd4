/*
 * Top-level game states: game over, playing, pause, menu, credits, help.
 */
using UnityEngine;

public enum FSM_ENUM { GAME_OVER, PLAYING, PAUSE, MAINMENU, CREDITS, HELP }
