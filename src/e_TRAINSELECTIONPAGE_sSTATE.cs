/*
 * Train selection page state: animating, or with its buttons enabled.
 */
using UnityEngine;

public enum e_TRAINSELECTIONPAGE_sSTATE 
{
    Animating = 0,
    ButtonEnabled=1,
}
