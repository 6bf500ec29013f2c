// Stand-in for the Unity engine: immediate-mode GUI; a button returns true when the headless `button <label>` command pressed its label,
// a text field returns what `type #n <text>` typed into the n-th field of the pass.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TextAnchor
    {
        UpperLeft = 0,
        UpperCenter = 1,
        UpperRight = 2,
        MiddleLeft = 3,
        MiddleCenter = 4,
        MiddleRight = 5,
        LowerLeft = 6,
        LowerCenter = 7,
        LowerRight = 8
    }

    public class GUIStyleState
    {
        internal GUIStyleState() { }

        public Color textColor { get; set; } = Color.black;
    }

    public class GUIStyle
    {
        readonly GUIStyleState m_Normal = new GUIStyleState();

        public GUIStyleState normal { get { return m_Normal; } }

        public int fontSize { get; set; }

        public TextAnchor alignment { get; set; }

    }

    public sealed class GUISkin : Object
    {
        readonly GUIStyle m_TextField = new GUIStyle();

        internal GUISkin() { }

        public GUIStyle textField { get { return m_TextField; } }
    }

    public static class GUIUtility
    {
        /// <summary>
        /// A plain in-memory string here, starting empty; in Unity it reads and writes the system
        /// clipboard.
        /// </summary>
        public static string systemCopyBuffer { get; set; } = "";
    }

    public static class GUI
    {
        static readonly GUISkin s_Skin = new GUISkin();

        // headless state of one OnGUI pass
        internal static string s_Pressed;
        internal static readonly List<string> s_Buttons = new List<string>();
        // what the pass drew, in order: labels, buttons and text fields as `screen` prints them
        internal static readonly List<string> s_Shown = new List<string>();
        internal static int s_Fields;
        internal static readonly Dictionary<int, string> s_Typed = new Dictionary<int, string>();

        internal static void BeginPass()
        {
            s_Buttons.Clear();
            s_Shown.Clear();
            s_Fields = 0;
        }

        internal static bool Press(string label)
        {
            if (label == null) return false;
            if (!s_Buttons.Contains(label))
            {
                s_Buttons.Add(label);
                s_Shown.Add("[button " + label + "]");
            }
            if (s_Pressed != null && s_Pressed == label.Trim())
            {
                s_Pressed = null;
                return true;
            }
            return false;
        }

        internal static void Show(string text)
        {
            if (!string.IsNullOrEmpty(text)) s_Shown.Add("\"" + Headless.Commands.OneLine(text) + "\"");
        }

        // The n-th text field of the pass shows its text, or takes what was typed into it.
        static string Field(string text)
        {
            int n = s_Fields++;
            string typed;
            if (s_Typed.TryGetValue(n, out typed))
            {
                text = typed;
                s_Typed.Remove(n);
            }
            s_Shown.Add("[type #" + n + "] \"" + Headless.Commands.OneLine(text ?? "") + "\"");
            return text;
        }

        public delegate void WindowFunction(int id);

        public static GUISkin skin { get { return s_Skin; } }

        public static Matrix4x4 matrix { get; set; } = Matrix4x4.identity;

        public static Color contentColor { get; set; } = Color.white;

        public static bool Button(Rect position, string text) { return Press(text); }

        public static void Label(Rect position, string text) { Show(text); }

        public static void Label(Rect position, string text, GUIStyle style) { Show(text); }

        public static void Box(Rect position, string text) { Show(text); }

        public static string TextField(Rect position, string text) { return Field(text); }

        /// <summary>
        /// Scrolling is not modelled: the position comes back unchanged, where Unity returns the
        /// position after the user scrolled.
        /// </summary>
        public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect) { return scrollPosition; }

        public static void EndScrollView() { }

        /// <summary>
        /// The window is shown as its title and its function runs in place; the rect comes back
        /// unchanged, where Unity returns it as moved by dragging.
        /// </summary>
        public static Rect Window(int id, Rect clientRect, WindowFunction func, string text)
        {
            Show(text);
            if (func != null) func(id);
            return clientRect;
        }

        public static void DragWindow(Rect position) { }
    }

    public static class GUILayout
    {
        public static void BeginHorizontal() { }

        public static void EndHorizontal() { }

        public static void BeginVertical() { }

        public static void EndVertical() { }
    }
}
