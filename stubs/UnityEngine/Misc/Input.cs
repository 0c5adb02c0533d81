// Stand-in of the engine's input: no mouse, no touches, no keys held. The start program presses a
// key with Input.PressKey; it reads as held until the frame loop calls Input.EndFrame after the
// frame. A key pressed on frames in a row is held down once.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        None = 0,
        Escape = 27
    }

    public enum TouchPhase
    {
        Began = 0,
        Ended = 3
    }

    public struct Touch
    {
        public Vector2 position;
        public Vector2 deltaPosition;
        public TouchPhase phase;
    }

    public static class Input
    {
        private static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> heldBefore = new HashSet<KeyCode>();

        public static Vector3 mousePosition
        {
            get { return Vector3.zero; }
        }

        public static int touchCount
        {
            get { return 0; }
        }

        public static Touch[] touches
        {
            get { return new Touch[0]; }
        }

        public static Touch GetTouch(int index)
        {
            throw new ArgumentException("Index out of bounds: there are no touches.");
        }

        public static bool GetKey(KeyCode key)
        {
            return pressed.Contains(key);
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return pressed.Contains(key) && !heldBefore.Contains(key);
        }

        public static bool GetMouseButtonDown(int button)
        {
            return false;
        }

        // Control for the start program: the key reads as held for the coming frame.
        public static void PressKey(KeyCode key)
        {
            pressed.Add(key);
        }

        // Called by the frame loop after each frame: pressed keys are released.
        public static void EndFrame()
        {
            heldBefore.Clear();
            heldBefore.UnionWith(pressed);
            pressed.Clear();
        }
    }
}
