/*
 * Camera views numbered 0 to 9, from the initial and driver views to the bridge and front views.
 */
using UnityEngine;

public enum e_CAMERA_MODE {

    InitialView = 0,
    FreeHandView=1,
    DriverView=2,
    StationView=3,
    CrashView=4,
    LevelCompleteView=5,
    BridgeView_1 = 6,
    TrainFullView = 7,
    FrontView = 8,
    BridgeView_2 = 9,

	
}
