/*
 * Game modes to pick from: career, endless, time trial and free ride.
 */
using UnityEngine;

public enum SelectedMode
{
    Career = 0,
    Endless = 1,
    TimeTrail= 2,
    FreeRide = 3,
}
