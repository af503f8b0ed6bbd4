/*
 * The three trick colours, matching the blue, yellow and pink trick textures.
 */
using UnityEngine;

public enum UITRICKS_ENUM { BLUE, YELLOW, PINK }
