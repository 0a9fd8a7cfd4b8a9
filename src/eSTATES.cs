/*
 * Three state enums for the current scene, the menu panel or popup, and gameplay; the gameplay
 * values are implicit, so inserting an entry renumbers the ones after it.
 */
using UnityEngine;

public enum eCURRENT_SCENE
{
    Menu = 0,
    TrainSelection = 1,
    LevelSelection = 2,
    GamePlay = 3,
}

public enum eMENU_STATE
{
    Menu = 0,
    Settings = 1,
    Store = 2,
    Shop = 3,
    TrainSelection = 4,
    LevelSelection = 5,
    InititalAniamtion = 6,
    ExitPopUp = 7,
    Share = 8,
    Rate = 9,
    UnlockLevelsPopUp = 10,
    UnlockTrainsPopUp = 11,
}

public enum eGAME_STATE
{
    InitialDelay,
    GamePlay,
    LevelComplete,
    LevelFailed,
    Pause,
    Station,
    Crash,
    Instruction,
    ExitPopUp,
    Share,
    ShareTrain,
    Rate,
    None,
}
