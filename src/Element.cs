/*
 * Defines four element kinds; Neutral, the first, is the default value.
 */
using UnityEngine;

public enum Element
{
    Neutral,
    Water,
    Earth,
    Fire
};
