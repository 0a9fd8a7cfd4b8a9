/*
 * Train signal colours: red at 0, green at 1 and yellow at 2.
 */
using UnityEngine;

public enum e_TRAIN_SIGNAL
{
    Red = 0,
    Green = 1,
    Yellow = 2,
}
