/*
 * Item display effects: pulsing, fading or none.
 */
using UnityEngine;

public enum ItemEffect { Pulsing, Fade, None }
