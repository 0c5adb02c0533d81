// Replacement of ControlFreak2's CF2Input: named touch buttons and axes. The game reads them with
// GetButtonDown/GetButtonUp/GetAxis/GetAxisRaw; the start program sets them through Press, Release,
// SetAxis and EndFrame.
using System.Collections.Generic;

namespace ControlFreak2
{
    public static class CF2Input
    {
        private sealed class ButtonState
        {
            public bool held;
            public bool down;
            public bool up;
        }

        private static readonly Dictionary<string, ButtonState> buttons = new Dictionary<string, ButtonState>();
        private static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        // True from the Press of the button until the next EndFrame.
        public static bool GetButtonDown(string name)
        {
            ButtonState state;
            return buttons.TryGetValue(name, out state) && state.down;
        }

        // True from the Release of the button until the next EndFrame.
        public static bool GetButtonUp(string name)
        {
            ButtonState state;
            return buttons.TryGetValue(name, out state) && state.up;
        }

        public static float GetAxis(string name)
        {
            return GetAxisRaw(name);
        }

        public static float GetAxisRaw(string name)
        {
            float value;
            return axes.TryGetValue(name, out value) ? value : 0f;
        }

        // ---- Control API: what the start program's commands call ----
        // `press NAME` calls Press, `release NAME` calls Release, `axis NAME v` calls SetAxis, and the
        // frame loop calls EndFrame after each frame.

        // Holds the button down; a press of a held button does nothing.
        public static void Press(string name)
        {
            ButtonState state = GetState(name);
            if (!state.held)
            {
                state.held = true;
                state.down = true;
            }
        }

        // Lets the button go; a release of a button not held does nothing.
        public static void Release(string name)
        {
            ButtonState state = GetState(name);
            if (state.held)
            {
                state.held = false;
                state.up = true;
            }
        }

        // The axis keeps the value until it is set again.
        public static void SetAxis(string name, float value)
        {
            axes[name] = value;
        }

        // Clears the Down and Up edges of every button.
        public static void EndFrame()
        {
            foreach (ButtonState state in buttons.Values)
            {
                state.down = false;
                state.up = false;
            }
        }

        private static ButtonState GetState(string name)
        {
            ButtonState state;
            if (!buttons.TryGetValue(name, out state))
            {
                state = new ButtonState();
                buttons[name] = state;
            }
            return state;
        }
    }
}
