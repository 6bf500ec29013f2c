// Stand-in for the Unity engine: immediate-mode GUI; a button returns true when the headless `button <label>` command pressed its label.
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

    public enum FontStyle
    {
        Normal = 0,
        Bold = 1,
        Italic = 2,
        BoldAndItalic = 3
    }

    public class GUIStyleState
    {
        public Color textColor { get; set; } = Color.black;

        public Texture2D background { get; set; }
    }

    public class GUIStyle
    {
        readonly GUIStyleState m_Normal = new GUIStyleState();

        public GUIStyle() { }

        public GUIStyle(GUIStyle other)
        {
            fontSize = other.fontSize;
            alignment = other.alignment;
            fontStyle = other.fontStyle;
            m_Normal.textColor = other.m_Normal.textColor;
        }

        public GUIStyleState normal { get { return m_Normal; } }

        public int fontSize { get; set; }

        public TextAnchor alignment { get; set; }

        public FontStyle fontStyle { get; set; }

        public bool wordWrap { get; set; }

        public bool richText { get; set; }

        public static implicit operator GUIStyle(string str) { return new GUIStyle(); }
    }

    public sealed class GUISkin : Object
    {
        readonly GUIStyle m_Label = new GUIStyle();
        readonly GUIStyle m_Button = new GUIStyle();
        readonly GUIStyle m_TextField = new GUIStyle();
        readonly GUIStyle m_Box = new GUIStyle();

        public GUIStyle label { get { return m_Label; } }

        public GUIStyle button { get { return m_Button; } }

        public GUIStyle textField { get { return m_TextField; } }

        public GUIStyle box { get { return m_Box; } }
    }

    public class GUIContent
    {
        public string text { get; set; }

        public GUIContent() { }

        public GUIContent(string text) { this.text = text; }
    }

    public sealed class GUILayoutOption
    {
    }

    public static class GUIUtility
    {
        public static string systemCopyBuffer { get; set; } = "";
    }

    public static class GUI
    {
        static readonly GUISkin s_Skin = new GUISkin();

        // headless state of one OnGUI pass
        internal static string s_Pressed;
        internal static readonly List<string> s_Buttons = new List<string>();
        internal static readonly List<string> s_Labels = new List<string>();

        internal static bool Press(string label)
        {
            if (label == null) return false;
            if (!s_Buttons.Contains(label)) s_Buttons.Add(label);
            if (s_Pressed != null && s_Pressed == label.Trim())
            {
                s_Pressed = null;
                return true;
            }
            return false;
        }

        internal static void Show(string text)
        {
            if (!string.IsNullOrEmpty(text)) s_Labels.Add(text);
        }

        public delegate void WindowFunction(int id);

        public static GUISkin skin { get { return s_Skin; } set { } }

        public static Matrix4x4 matrix { get; set; } = Matrix4x4.identity;

        public static Color color { get; set; } = Color.white;

        public static Color contentColor { get; set; } = Color.white;

        public static Color backgroundColor { get; set; } = Color.white;

        public static bool enabled { get; set; } = true;

        public static int depth { get; set; }

        public static bool changed { get; set; }

        public static bool Button(Rect position, string text) { return Press(text); }

        public static bool Button(Rect position, string text, GUIStyle style) { return Press(text); }

        public static bool Button(Rect position, GUIContent content) { return Press(content == null ? null : content.text); }

        public static bool RepeatButton(Rect position, string text) { return Press(text); }

        public static void Label(Rect position, string text) { Show(text); }

        public static void Label(Rect position, string text, GUIStyle style) { Show(text); }

        public static void Box(Rect position, string text) { Show(text); }

        public static string TextField(Rect position, string text) { return text; }

        public static string TextField(Rect position, string text, GUIStyle style) { return text; }

        public static string TextArea(Rect position, string text) { return text; }

        public static bool Toggle(Rect position, bool value, string text) { return Press(text) ? !value : value; }

        public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect) { return scrollPosition; }

        public static void EndScrollView() { }

        public static Rect Window(int id, Rect clientRect, WindowFunction func, string text)
        {
            Show(text);
            if (func != null) func(id);
            return clientRect;
        }

        public static void DragWindow() { }

        public static void DragWindow(Rect position) { }
    }

    public static class GUILayout
    {
        public static bool Button(string text, params GUILayoutOption[] options) { return GUI.Press(text); }

        public static bool Button(string text, GUIStyle style, params GUILayoutOption[] options) { return GUI.Press(text); }

        public static void Label(string text, params GUILayoutOption[] options) { GUI.Show(text); }

        public static void Label(string text, GUIStyle style, params GUILayoutOption[] options) { GUI.Show(text); }

        public static string TextField(string text, params GUILayoutOption[] options) { return text; }

        public static bool Toggle(bool value, string text, params GUILayoutOption[] options) { return GUI.Press(text) ? !value : value; }

        public static void BeginHorizontal(params GUILayoutOption[] options) { }

        public static void EndHorizontal() { }

        public static void BeginVertical(params GUILayoutOption[] options) { }

        public static void EndVertical() { }

        public static Vector2 BeginScrollView(Vector2 scrollPosition, params GUILayoutOption[] options) { return scrollPosition; }

        public static void EndScrollView() { }

        public static void BeginArea(Rect screenRect) { }

        public static void EndArea() { }

        public static void Space(float pixels) { }

        public static void FlexibleSpace() { }

        public static GUILayoutOption Width(float width) { return new GUILayoutOption(); }

        public static GUILayoutOption Height(float height) { return new GUILayoutOption(); }

        public static GUILayoutOption ExpandWidth(bool expand) { return new GUILayoutOption(); }
    }
}
