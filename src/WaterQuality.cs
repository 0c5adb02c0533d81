/*
 * Explicit values make Low(0) < Medium(1) < High(2) compare numerically, even though the
 * declaration order is reversed.
 */
using UnityEngine;

public enum WaterQuality
{
    High=2,
    Medium=1,
    Low=0
}
