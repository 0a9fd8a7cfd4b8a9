/*
 * Trigger kinds such as speed limit, horn, station stop, signal and static camera, numbered
 * implicitly from None at 0.
 */
using UnityEngine;

public enum eTRIGGER_STATE
{
    None,
    SpeedLimiter,
    Horn,
    HornGateClose,
    DirectionChangeEnable,
    StationStop,
    DirectionChangeDisable,
    AITrainStart,
    AICarStart,
    TrainSignalAlert,
    TrainSignalAlertExit,
    LeftTrainStationTrigger,
    RightTrainStationTrigger,
    StaticCameraEntry,
    StaticCameraExit


}
