/*
 * Session places; after DEFAULT = 0 the others follow as 1, 2 and 3.
 */
using UnityEngine;

public enum SessionLocation
{
    DEFAULT = 0,
    MENUS,
    PLAYERSELECTION,
    GAMEPLAY
}
