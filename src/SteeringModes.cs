/*
 * Two steering schemes, on-screen buttons at 0 and acceleration at 1.
 */
using UnityEngine;

public enum SteeringModes
{
    ButtonsType = 0,
    AccelerationType= 1,
}
