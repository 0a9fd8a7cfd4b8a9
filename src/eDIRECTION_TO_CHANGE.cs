/*
 * Direction to change to: none, left or right, with implicit values 0 to 2.
 */
using UnityEngine;

public enum eDIRECTION_TO_CHANGE
{
    None,
    Left,
    Right
}
