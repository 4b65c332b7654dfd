/*
 * Names the interpolation curves available for easing.
 */
using UnityEngine;

public enum EasingType {
    Step, Linear, Sine, Quadratic, Cubic, Quartic, Quintic
}
