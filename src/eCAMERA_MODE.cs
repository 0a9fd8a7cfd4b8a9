/*
 * Two camera modes: free hand at 0 and static at 1.
 */
using UnityEngine;

public enum eCAMERA_MODE
{
    FreeHand = 0,
    Static = 1
}
