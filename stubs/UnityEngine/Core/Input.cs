// Stand-in of the Unity engine's Input: state the host sets from typed commands (mouse or touch,
// keys, acceleration). "Down" and "Up" hold for the frame after the change, as Unity's do.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Unity's TouchPhase also has Canceled, which this enum lacks.
    /// </summary>
    public enum TouchPhase { Began, Moved, Stationary, Ended }

    /// <summary>
    /// This struct holds only the finger, position and phase, while Unity's Touch also carries
    /// deltaPosition, tapCount and more.
    /// </summary>
    public struct Touch
    {
        public int fingerId;
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Input
    {
        static readonly bool[] mouse = new bool[3], mouseDown = new bool[3], mouseUp = new bool[3];
        static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>(), keysDown = new HashSet<KeyCode>(), keysUp = new HashSet<KeyCode>();
        static Vector3 lastMousePosition;

        public static Vector3 mousePosition { get; private set; }
        public static Vector3 acceleration { get; private set; } = new Vector3(0f, 0f, -1f);

        public static bool GetMouseButton(int button) { return mouse[button]; }
        public static bool GetMouseButtonDown(int button) { return mouseDown[button]; }
        public static bool GetMouseButtonUp(int button) { return mouseUp[button]; }
        public static bool GetKey(KeyCode key) { return keys.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }

        /// <summary>A held or just released left button reads as one touch, as on the phone.</summary>
        public static Touch[] touches
        {
            get
            {
                if (!mouse[0] && !mouseUp[0]) return new Touch[0];
                Vector2 delta = mousePosition - lastMousePosition;
                TouchPhase phase = mouseDown[0] ? TouchPhase.Began : mouseUp[0] ? TouchPhase.Ended
                    : delta.sqrMagnitude > 0f ? TouchPhase.Moved : TouchPhase.Stationary;
                return new[] { new Touch { fingerId = 0, position = mousePosition, phase = phase } };
            }
        }

        // ---- host side -------------------------------------------------------------------------

        public static void SetMousePosition(Vector3 position) { mousePosition = position; }

        public static void SetMouseButton(int button, bool down)
        {
            if (mouse[button] == down) return;
            mouse[button] = down;
            if (down) mouseDown[button] = true; else mouseUp[button] = true;
        }

        public static void SetKey(KeyCode key, bool down)
        {
            if (down == keys.Contains(key)) return;
            if (down) { keys.Add(key); keysDown.Add(key); }
            else { keys.Remove(key); keysUp.Add(key); }
        }

        public static void SetAcceleration(Vector3 value) { acceleration = value; }

        internal static void EndFrame()
        {
            for (int i = 0; i < 3; i++) mouseDown[i] = mouseUp[i] = false;
            keysDown.Clear();
            keysUp.Clear();
            lastMousePosition = mousePosition;
        }

        internal static void ResetState()
        {
            for (int i = 0; i < 3; i++) mouse[i] = mouseDown[i] = mouseUp[i] = false;
            keys.Clear(); keysDown.Clear(); keysUp.Clear();
            mousePosition = lastMousePosition = Vector3.zero;
            acceleration = new Vector3(0f, 0f, -1f);
        }
    }

    /// <summary>
    /// This enum has only a handful of Unity's key codes, with Unity's numbers.
    /// </summary>
    public enum KeyCode
    {
        Escape = 27, UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276, End = 279,
        F1 = 282, F2 = 283, F3 = 284, Menu = 319
    }
}
