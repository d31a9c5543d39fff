/*
 * Names the handbrake and boost buttons.
 */
using UnityEngine;

public enum MIButton
{
    Handbrake,
    Boost
}
