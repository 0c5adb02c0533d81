/*
 * Four water movement kinds, directional first at zero and still last at three.
 */
using UnityEngine;

public enum WaterMovementType{
    directional,
    island,
    flowmap,
    still
}
