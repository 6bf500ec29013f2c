// Stand-in for the Unity engine's screen and touch input: the headless commands (screen, click, type, key, button, frames, help).
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine.Headless
{
    internal static class Commands
    {
        const string Help =
            "screen              print the active UI: texts, images, clickable and typeable paths, IMGUI labels, buttons, fields\n" +
            "click <path>        click a UI object (path like Canvas/Panel/Button, Lst/Item#2/Button for a list's second item, or a unique object name)\n" +
            "type <path> <text>  type text into an InputField and end the edit (or drag a Slider to a value)\n" +
            "type #<n> <text>    type text into the n-th IMGUI text field during the next OnGUI\n" +
            "key <KeyCode>       press a key during the next frame (e.g. key Escape)\n" +
            "button <label>      press the IMGUI button with that label during the next OnGUI\n" +
            "frames <n>          run n frames (1/30 s of game time each)\n" +
            "help                this list";

        internal static string Run(string line)
        {
            line = (line ?? "").Trim();
            if (line.Length == 0) return "";
            int sp = line.IndexOf(' ');
            string cmd = (sp < 0 ? line : line.Substring(0, sp)).ToLowerInvariant();
            string arg = sp < 0 ? "" : line.Substring(sp + 1).Trim();
            try
            {
                switch (cmd)
                {
                    case "help": return Help;
                    case "screen": return Screen();
                    case "frames":
                        {
                            int n;
                            if (!int.TryParse(arg, out n) || n < 0) return "usage: frames <n>";
                            Engine.Run(n);
                            return "ran " + n + " frames (t=" + Time.time.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture) + "s)";
                        }
                    case "key":
                        {
                            KeyCode k;
                            if (!Enum.TryParse(arg, true, out k) || k == KeyCode.None) return "unknown key: " + arg;
                            Input.s_Queued.Add(k);
                            return "key " + k + " pressed for the next frame";
                        }
                    case "button":
                        if (arg.Length == 0) return "usage: button <label>";
                        GUI.s_Pressed = arg;
                        return "button '" + arg + "' pressed for the next OnGUI";
                    case "click": return Click(arg);
                    case "type": return Type(arg);
                    default: return "unknown command: " + cmd + "\n" + Help;
                }
            }
            catch (Exception e)
            {
                return "error: " + e.Message;
            }
        }

        /// <summary>The object's path; the n-th active one of same-named siblings (a list's items) is "Name#n" from the second on.</summary>
        internal static string PathOf(Transform t)
        {
            var parts = new List<string>();
            for (; t != null; t = t.m_Parent) parts.Insert(0, Segment(t));
            return string.Join("/", parts);
        }

        static string Segment(Transform t)
        {
            if (t.m_Parent == null) return t.name;
            int n = 0;
            foreach (var c in t.m_Parent.m_Children)
            {
                if (c == t || (c.name == t.name && c.gameObject.activeSelf)) n++;
                if (c == t) break;
            }
            return n <= 1 ? t.name : t.name + "#" + n;
        }

        static GameObject Resolve(string path, out string error)
        {
            error = null;
            path = path.Trim().Trim('/');
            var exact = new List<GameObject>();
            var suffix = new List<GameObject>();
            var named = new List<GameObject>();
            foreach (var go in Runtime.LiveObjects())
            {
                if (!go.activeInHierarchy) continue;
                string p = PathOf(go.m_Transform);
                if (p == path) exact.Add(go);
                else if (p.EndsWith("/" + path)) suffix.Add(go);
                if (go.name == path) named.Add(go);
            }
            foreach (var list in new[] { exact, suffix, named })
            {
                if (list.Count == 1) return list[0];
                if (list.Count > 1)
                {
                    var sb = new StringBuilder("ambiguous path " + path + ":");
                    foreach (var go in list) sb.Append("\n  ").Append(PathOf(go.m_Transform));
                    error = sb.ToString();
                    return null;
                }
            }
            error = "no active object at " + path;
            return null;
        }

        static string Click(string arg)
        {
            if (arg.Length == 0) return "usage: click <path>";
            string error;
            var go = Resolve(arg, out error);
            if (go == null) return error;
            var data = new PointerEventData();
            data.button = PointerEventData.InputButton.Left;
            var rt = go.m_Transform as RectTransform;
            data.position = rt != null ? (Vector2)rt.position : Vector2.zero;
            // The object is taken from its path with no raycast, so unlike Unity's input module,
            // overlapping UI and raycastTarget settings do not change what is hit. The click goes
            // to the nearest click handler even when a different object took the pointer-down;
            // Unity's module fires it only when the same object took both.
            ExecuteEvents.ExecuteHierarchy(go, data, ExecuteEvents.pointerEnterHandler);
            var down = ExecuteEvents.ExecuteHierarchy(go, data, ExecuteEvents.pointerDownHandler);
            var clickTarget = ExecuteEvents.GetEventHandler<IPointerClickHandler>(go);
            ExecuteEvents.Execute(clickTarget ?? down ?? go, data, ExecuteEvents.pointerUpHandler);
            GameObject clicked = null;
            if (clickTarget != null && ExecuteEvents.Execute(clickTarget, data, ExecuteEvents.pointerClickHandler)) clicked = clickTarget;
            ExecuteEvents.ExecuteHierarchy(go, data, ExecuteEvents.pointerExitHandler);
            if (clicked == null && down == null) return "clicked " + PathOf(go.m_Transform) + " (nothing handles clicks there)";
            return "clicked " + PathOf((clicked ?? down).m_Transform);
        }

        static string Type(string arg)
        {
            int sp = arg.IndexOf(' ');
            if (sp < 0) return "usage: type <path> <text>";
            string path = arg.Substring(0, sp);
            string text = arg.Substring(sp + 1);
            int n;
            if (path.StartsWith("#") && int.TryParse(path.Substring(1), out n) && n >= 0)
            {
                GUI.s_Typed[n] = text;
                return "typed into IMGUI field #" + n + " for the next OnGUI: " + text;
            }
            string error;
            var go = Resolve(path, out error);
            if (go == null) return error;
            var field = go.GetComponent<InputField>() ?? go.GetComponentInChildren<InputField>();
            var slider = go.GetComponent<Slider>();
            float number;
            if (field == null && slider != null && slider.interactable
                && float.TryParse(text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out number))
            {
                // a value typed at a slider is where it is dragged to
                slider.value = number;
                return "moved " + PathOf(go.m_Transform) + " to " + slider.value.ToString(System.Globalization.CultureInfo.InvariantCulture);
            }
            if (field == null) return "no InputField at " + PathOf(go.m_Transform);
            if (!field.interactable) return "InputField at " + PathOf(go.m_Transform) + " is not interactable";
            field.Type(text);
            return "typed into " + PathOf(field.transform) + ": " + field.text;
        }

        // ---- screen ----
        static bool IsUiRoot(GameObject go)
        {
            var parent = go.m_Transform.m_Parent;
            if (go.GetComponent<Canvas>() != null)
                return parent == null || parent.gameObject.GetComponentInParent<Canvas>() == null;
            if (!(go.m_Transform is RectTransform)) return false;
            return parent == null || (!(parent is RectTransform) && parent.gameObject.GetComponentInParent<Canvas>() == null);
        }

        static string Screen()
        {
            var sb = new StringBuilder();
            foreach (var go in Runtime.LiveObjects())
            {
                if (!go.activeInHierarchy || !IsUiRoot(go)) continue;
                var lines = new List<string>();
                Describe(go, 0, lines);
                foreach (var l in lines) sb.AppendLine(l);
            }
            if (GUI.s_Shown.Count > 0)
            {
                sb.AppendLine("IMGUI:");
                foreach (var l in GUI.s_Shown) sb.AppendLine("  " + l);
            }
            if (sb.Length == 0) return "(no UI on screen)";
            return sb.ToString().TrimEnd();
        }

        internal static string OneLine(string s)
        {
            s = Text.StripTags(s).Replace("\r", "").Replace("\n", " / ");
            return s.Length > 120 ? s.Substring(0, 117) + "..." : s;
        }

        // Adds the lines for go and its active children; returns whether anything visible was found.
        static bool Describe(GameObject go, int depth, List<string> lines)
        {
            var sb = new StringBuilder();
            foreach (var c in go.m_Components)
            {
                if (c.m_Destroyed) continue;
                var b = c as Behaviour;
                if (b != null && !b.enabled) continue;
                var text = c as Text;
                if (text != null && !string.IsNullOrEmpty(text.text) && text.color.a > 0f) sb.Append("  \"").Append(OneLine(text.text)).Append('"');
                var image = c as Image;
                if (image != null && image.sprite != null) sb.Append("  <").Append(image.sprite.name).Append('>');
                var raw = c as RawImage;
                if (raw != null && raw.texture != null) sb.Append("  <").Append(raw.texture.name).Append('>');
                var input = c as InputField;
                if (input != null) sb.Append("  [type ").Append(PathOf(go.m_Transform)).Append("] \"").Append(OneLine(input.text)).Append('"');
                var toggle = c as Toggle;
                if (toggle != null) sb.Append(toggle.isOn ? "  (on)" : "  (off)");
                var slider = c as Slider;
                if (slider != null) sb.Append("  value=").Append(slider.value.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }
            bool clickable = false, disabled = false;
            foreach (var c in go.m_Components)
            {
                var b = c as Behaviour;
                if (c.m_Destroyed || (b != null && !b.enabled) || c is InputField) continue;
                if (c is IPointerClickHandler || c is IPointerDownHandler || c is IPointerUpHandler)
                {
                    var sel = c as Selectable;
                    if (sel != null && !sel.interactable) disabled = true;
                    else clickable = true;
                }
            }
            if (clickable) sb.Append("  [click ").Append(PathOf(go.m_Transform)).Append(']');
            else if (disabled) sb.Append("  [disabled]");
            int at = lines.Count;
            bool any = sb.Length > 0;
            foreach (var child in go.m_Transform.m_Children.ToArray())
                if (child.m_GameObject.m_ActiveSelf && Describe(child.m_GameObject, depth + 1, lines)) any = true;
            if (any || depth == 0) lines.Insert(at, new string(' ', depth * 2) + go.name + sb);
            return any;
        }
    }
}
