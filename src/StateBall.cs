/*
 * Defines six ball states; Adjust, the first, is the default value.
 */
using UnityEngine;

public enum StateBall
{
    Adjust,
    Aim,
    Shoot,
    InPlay,
    Win,
    Lost
};
