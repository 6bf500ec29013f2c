// Stand-in for the Unity engine: Input, fed by the headless `key` command (no mouse or touch).
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        None = 0,
        Backspace = 8,
        Tab = 9,
        Return = 13,
        Escape = 27,
        Space = 32,
        Alpha0 = 48, Alpha1 = 49, Alpha2 = 50, Alpha3 = 51, Alpha4 = 52, Alpha5 = 53, Alpha6 = 54, Alpha7 = 55, Alpha8 = 56, Alpha9 = 57,
        A = 97, B = 98, C = 99, D = 100, E = 101, F = 102, G = 103, H = 104, I = 105, J = 106, K = 107, L = 108, M = 109,
        N = 110, O = 111, P = 112, Q = 113, R = 114, S = 115, T = 116, U = 117, V = 118, W = 119, X = 120, Y = 121, Z = 122,
        Delete = 127,
        UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276,
        F1 = 282, F2 = 283, F3 = 284, F4 = 285, F5 = 286, F6 = 287, F7 = 288, F8 = 289, F9 = 290, F10 = 291, F11 = 292, F12 = 293,
        RightShift = 303, LeftShift = 304, RightControl = 305, LeftControl = 306, RightAlt = 307, LeftAlt = 308,
        Mouse0 = 323, Mouse1 = 324, Mouse2 = 325
    }

    public enum TouchPhase
    {
        Began = 0,
        Moved = 1,
        Stationary = 2,
        Ended = 3,
        Canceled = 4
    }

    public struct Touch
    {
        internal Vector2 m_Position;
        internal TouchPhase m_Phase;

        public Vector2 position { get { return m_Position; } }

        public TouchPhase phase { get { return m_Phase; } }
    }

    public class Gyroscope
    {
        internal Gyroscope() { }
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> s_Queued = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> s_Down = new HashSet<KeyCode>();

        // The keys queued by the `key` command count as pressed during the next frame.
        internal static void BeginFrame()
        {
            s_Down.Clear();
            foreach (var k in s_Queued) s_Down.Add(k);
            s_Queued.Clear();
        }

        internal static void Reset()
        {
            s_Queued.Clear();
            s_Down.Clear();
        }

        public static bool GetKeyDown(KeyCode key) { return s_Down.Contains(key); }

        public static bool GetMouseButtonDown(int button) { return s_Down.Contains(KeyCode.Mouse0 + button); }

        /// <summary>
        /// True only in the frame a queued press counts, like GetMouseButtonDown; in Unity it stays
        /// true while the button is held.
        /// </summary>
        public static bool GetMouseButton(int button) { return s_Down.Contains(KeyCode.Mouse0 + button); }

        /// <summary>
        /// Always 0 here; Unity throws for an axis name that is not set up.
        /// </summary>
        public static float GetAxis(string axisName) { return 0f; }

        public static Vector3 mousePosition { get { return new Vector3(Screen.width / 2f, Screen.height / 2f, 0f); } }

        public static Vector3 acceleration { get { return Vector3.zero; } }

        public static Touch[] touches { get { return new Touch[0]; } }

        public static int touchCount { get { return 0; } }

    }
}
