// Stand-in for the Unity engine: reads the asset files under Resources/ (prefab, controller, ScriptableObject JSON, text, placeholders for art).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine.Headless
{
    internal static class Assets
    {
        static readonly Dictionary<string, Object> s_Cache = new Dictionary<string, Object>();
        static readonly string[] s_TextExt = { ".txt", ".json", ".csv", ".bytes", ".xml", ".html", ".htm", ".yaml" };
        internal static string s_Root;

        internal static string Root
        {
            get { return s_Root ?? Path.Combine(AppContext.BaseDirectory, "Resources"); }
        }

        internal static void Clear() { s_Cache.Clear(); }

        static string Norm(string path)
        {
            path = (path ?? "").Replace('\\', '/').Trim().Trim('/');
            return path;
        }

        internal static Object Load(string path, Type type)
        {
            path = Norm(path);
            string key = path + "|" + type.FullName;
            Object cached;
            if (s_Cache.TryGetValue(key, out cached) && Object.Alive(cached)) return cached;
            var result = LoadUncached(path, type);
            if (result != null) s_Cache[key] = result;
            return result;
        }

        static Object LoadUncached(string path, Type type)
        {
            string file = Path.Combine(Root, path);
            bool any = type == typeof(Object);
            if (any || type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
            {
                if (File.Exists(file + ".prefab.json"))
                {
                    var go = SharedPrefab(path, file + ".prefab.json");
                    if (go == null) return null;
                    if (any || type == typeof(GameObject)) return go;
                    return go.GetComponent(type);
                }
                if (!any) return null;
            }
            if (any || typeof(RuntimeAnimatorController).IsAssignableFrom(type))
            {
                if (File.Exists(file + ".controller.json"))
                    return Shared(path + ".controller", () => AnimatorControllerReader.Read(File.ReadAllText(file + ".controller.json"), LastName(path)));
                if (!any) return null;
            }
            if (any || typeof(ScriptableObject).IsAssignableFrom(type))
            {
                if (File.Exists(file + ".asset.json"))
                {
                    var so = Shared(path + ".asset", () => ReadScriptableObject(File.ReadAllText(file + ".asset.json"), LastName(path)));
                    return so != null && type.IsInstanceOfType(so) ? so : null;
                }
                if (!any) return null;
            }
            if (any || type == typeof(TextAsset))
            {
                foreach (var ext in s_TextExt)
                {
                    if (!File.Exists(file + ext)) continue;
                    return Shared(path + ".text", () =>
                    {
                        var ta = new TextAsset();
                        ta.m_Bytes = File.ReadAllBytes(file + ext);
                        ta.name = LastName(path);
                        return ta;
                    });
                }
                return null;
            }
            // An Object-typed load stops here, so art such as a texture is never found this way,
            // while Unity's Resources.Load returns any asset at the path.
            if (any) return null;
            // art: a blank placeholder named after the path
            if (type.Assembly == typeof(Object).Assembly && !type.IsAbstract && !typeof(Component).IsAssignableFrom(type))
            {
                // The placeholder is made whether or not a file exists and carries no data,
                // whereas Unity's Resources.Load returns null for a missing path and the real
                // asset otherwise.
                var art = (Object)Activator.CreateInstance(type, true);
                art.name = LastName(path);
                return art;
            }
            return null;
        }

        static readonly Dictionary<string, Object> s_Shared = new Dictionary<string, Object>();

        static Object Shared(string key, Func<Object> make)
        {
            Object o;
            if (s_Shared.TryGetValue(key, out o) && Object.Alive(o)) return o;
            o = make();
            if (o != null) s_Shared[key] = o;
            return o;
        }

        static GameObject SharedPrefab(string path, string file)
        {
            return (GameObject)Shared(path + ".prefab", () => ReadPrefab(File.ReadAllText(file)));
        }

        internal static string LastName(string path)
        {
            int i = path.LastIndexOf('/');
            return i < 0 ? path : path.Substring(i + 1);
        }

        internal static List<Object> LoadAll(string path, Type type)
        {
            path = Norm(path);
            var result = new List<Object>();
            string dir = Path.Combine(Root, path);
            if (!Directory.Exists(dir))
            {
                var single = Load(path, type);
                if (single != null) result.Add(single);
                return result;
            }
            var files = Directory.GetFiles(dir, "*", SearchOption.AllDirectories);
            Array.Sort(files, StringComparer.Ordinal);
            var seen = new HashSet<string>();
            foreach (var f in files)
            {
                string rel = Path.GetRelativePath(Root, f).Replace('\\', '/');
                foreach (var suffix in new[] { ".prefab.json", ".controller.json", ".asset.json" })
                    if (rel.EndsWith(suffix)) { rel = rel.Substring(0, rel.Length - suffix.Length); goto found; }
                rel = rel.Substring(0, rel.Length - Path.GetExtension(rel).Length);
            found:
                if (!seen.Add(rel)) continue;
                var o = Load(rel, type == typeof(Object) ? typeof(Object) : type);
                if (o != null && type.IsInstanceOfType(o)) result.Add(o);
            }
            return result;
        }

        // ---- type lookup ----
        static readonly Dictionary<string, Type> s_Types = new Dictionary<string, Type>();

        internal static Type FindType(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            Type t;
            if (s_Types.TryGetValue(name, out t)) return t;
            foreach (var asm in AppDomain.CurrentDomain.GetAssemblies())
            {
                t = asm.GetType(name, false);
                if (t != null) break;
            }
            if (t == null)
            {
                foreach (var asm in AppDomain.CurrentDomain.GetAssemblies())
                {
                    Type[] types;
                    try { types = asm.GetTypes(); }
                    catch (ReflectionTypeLoadException e) { types = e.Types; }
                    foreach (var c in types)
                        if (c != null && c.Name == name && typeof(Object).IsAssignableFrom(c)) { t = c; break; }
                    if (t != null) break;
                }
            }
            s_Types[name] = t;
            return t;
        }

        // ---- prefab ----
        sealed class Pending
        {
            public object target;
            public JsonElement fields;
        }

        internal static GameObject ReadPrefab(string json)
        {
            Runtime.s_LoadingAsset++;
            try
            {
                using (var doc = JsonDocument.Parse(json, new JsonDocumentOptions { AllowTrailingCommas = true, CommentHandling = JsonCommentHandling.Skip }))
                {
                    var pending = new List<Pending>();
                    var root = BuildNode(doc.RootElement, null, pending);
                    foreach (var p in pending) ApplyFields(p.target, p.fields, root);
                    foreach (var c in root.GetComponentsInChildren<ISerializationCallbackReceiver>(true))
                        c.OnAfterDeserialize();
                    return root;
                }
            }
            finally
            {
                Runtime.s_LoadingAsset--;
            }
        }

        static GameObject BuildNode(JsonElement el, Transform parent, List<Pending> pending)
        {
            var go = new GameObject(Str(el, "name") ?? "GameObject");
            JsonElement v;
            if (el.TryGetProperty("active", out v) && v.ValueKind == JsonValueKind.False) go.m_ActiveSelf = false;
            if (el.TryGetProperty("tag", out v) && v.ValueKind == JsonValueKind.String) go.tag = v.GetString();
            if (el.TryGetProperty("layer", out v))
                go.layer = v.ValueKind == JsonValueKind.String ? LayerMask.NameToLayer(v.GetString()) : v.GetInt32();
            var listed = new HashSet<Component>(ReferenceEqualityComparer.Instance);
            if (el.TryGetProperty("components", out v) && v.ValueKind == JsonValueKind.Array)
            {
                foreach (var ce in v.EnumerateArray())
                {
                    string tn = ce.ValueKind == JsonValueKind.String ? ce.GetString() : Str(ce, "type");
                    var t = FindType(tn);
                    if (t == null || !typeof(Component).IsAssignableFrom(t))
                    {
                        Debug.LogError("Prefab " + go.name + ": unknown component type " + tn);
                        continue;
                    }
                    Component comp = null;
                    if (t != typeof(Transform) && t != typeof(RectTransform))
                    {
                        var existing = go.GetComponent(t);
                        if (existing != null && existing.GetType() == t && !listed.Contains(existing)) comp = existing;
                    }
                    if (comp == null) comp = Runtime.AddComponent(go, t, false);
                    if (comp == null) continue;
                    listed.Add(comp);
                    JsonElement fields;
                    if (ce.ValueKind == JsonValueKind.Object && ce.TryGetProperty("fields", out fields) && fields.ValueKind == JsonValueKind.Object)
                        pending.Add(new Pending { target = comp, fields = fields });
                }
            }
            var tr = go.m_Transform;
            if (parent != null)
            {
                tr.m_Parent = parent;
                parent.m_Children.Add(tr);
            }
            if (el.TryGetProperty("position", out v)) tr.m_LocalPosition = (Vector3)Convert(v, typeof(Vector3), null);
            if (el.TryGetProperty("rotation", out v)) tr.m_LocalRotation = (Quaternion)Convert(v, typeof(Quaternion), null);
            if (el.TryGetProperty("scale", out v)) tr.m_LocalScale = (Vector3)Convert(v, typeof(Vector3), null);
            if (el.TryGetProperty("children", out v) && v.ValueKind == JsonValueKind.Array)
                foreach (var ch in v.EnumerateArray()) BuildNode(ch, go.m_Transform, pending);
            return go;
        }

        static string Str(JsonElement el, string name)
        {
            JsonElement v;
            if (el.ValueKind == JsonValueKind.Object && el.TryGetProperty(name, out v) && v.ValueKind == JsonValueKind.String) return v.GetString();
            return null;
        }

        // ---- ScriptableObject ----
        internal static ScriptableObject ReadScriptableObject(string json, string name)
        {
            using (var doc = JsonDocument.Parse(json, new JsonDocumentOptions { AllowTrailingCommas = true, CommentHandling = JsonCommentHandling.Skip }))
            {
                var tn = Str(doc.RootElement, "type");
                var t = FindType(tn);
                if (t == null || !typeof(ScriptableObject).IsAssignableFrom(t))
                {
                    Debug.LogError("Asset " + name + ": unknown ScriptableObject type " + tn);
                    return null;
                }
                var so = (ScriptableObject)Activator.CreateInstance(t, true);
                so.name = name;
                JsonElement fields;
                if (doc.RootElement.TryGetProperty("fields", out fields)) ApplyFields(so, fields, null);
                var rcv = so as ISerializationCallbackReceiver;
                if (rcv != null) rcv.OnAfterDeserialize();
                Runtime.s_ScriptableObjects.Add(so);
                Messages.Call(so, "Awake");
                Messages.Call(so, "OnEnable");
                return so;
            }
        }

        // ---- fields ----
        internal static void ApplyFields(object target, JsonElement fields, GameObject root)
        {
            if (fields.ValueKind != JsonValueKind.Object) return;
            var type = target.GetType();
            var serialized = SerializedFields.Of(type);
            foreach (var prop in fields.EnumerateObject())
            {
                FieldInfo field = null;
                foreach (var f in serialized)
                    if (f.Name == prop.Name) field = f;
                try
                {
                    if (field != null)
                    {
                        field.SetValue(target, Convert(prop.Value, field.FieldType, root));
                        continue;
                    }
                    // Unity's serializer sets fields only; this also writes a public settable
                    // property of that name, and warns about a name matching neither, which Unity
                    // drops silently.
                    var pi = type.GetProperty(prop.Name, BindingFlags.Instance | BindingFlags.Public);
                    if (pi != null && pi.CanWrite)
                    {
                        pi.SetValue(target, Convert(prop.Value, pi.PropertyType, root));
                        continue;
                    }
                    Debug.LogWarning("Asset field " + type.Name + "." + prop.Name + " not found");
                }
                catch (Exception e)
                {
                    Debug.LogError("Asset field " + type.Name + "." + prop.Name + ": " + e.Message);
                }
            }
        }

        static float F(JsonElement e, int i)
        {
            return e.GetArrayLength() > i ? e[i].GetSingle() : 0f;
        }

        internal static object Convert(JsonElement v, Type t, GameObject root)
        {
            // A JSON null leaves a reference field null, even a list, array or plain class, which
            // Unity's default serializer replaces with an empty instance.
            if (v.ValueKind == JsonValueKind.Null) return t.IsValueType ? Activator.CreateInstance(t) : null;
            var nullable = Nullable.GetUnderlyingType(t);
            if (nullable != null) t = nullable;
            if (t == typeof(string)) return v.ValueKind == JsonValueKind.String ? v.GetString() : v.GetRawText();
            if (t == typeof(bool))
            {
                if (v.ValueKind == JsonValueKind.True || v.ValueKind == JsonValueKind.False) return v.GetBoolean();
                if (v.ValueKind == JsonValueKind.Number) return v.GetDouble() != 0;
                return bool.Parse(v.GetString());
            }
            if (t.IsEnum)
            {
                if (v.ValueKind == JsonValueKind.String) return Enum.Parse(t, v.GetString(), true);
                return Enum.ToObject(t, v.GetInt64());
            }
            if (t.IsPrimitive || t == typeof(decimal))
            {
                if (v.ValueKind == JsonValueKind.String) return System.Convert.ChangeType(v.GetString(), t, CultureInfo.InvariantCulture);
                if (t == typeof(float)) return v.GetSingle();
                if (t == typeof(double)) return v.GetDouble();
                if (t == typeof(long)) return v.GetInt64();
                if (t == typeof(ulong)) return v.GetUInt64();
                return System.Convert.ChangeType(v.GetDouble(), t, CultureInfo.InvariantCulture);
            }
            if (v.ValueKind == JsonValueKind.Array)
            {
                if (t == typeof(Vector2)) return new Vector2(F(v, 0), F(v, 1));
                if (t == typeof(Vector3)) return new Vector3(F(v, 0), F(v, 1), F(v, 2));
                if (t == typeof(Vector4)) return new Vector4(F(v, 0), F(v, 1), F(v, 2), F(v, 3));
                if (t == typeof(Quaternion))
                    return v.GetArrayLength() == 4 ? new Quaternion(F(v, 0), F(v, 1), F(v, 2), F(v, 3)) : Quaternion.Euler(F(v, 0), F(v, 1), F(v, 2));
                if (t == typeof(Color)) return new Color(F(v, 0), F(v, 1), F(v, 2), v.GetArrayLength() > 3 ? F(v, 3) : 1f);
                if (t == typeof(Color32)) return new Color32((byte)F(v, 0), (byte)F(v, 1), (byte)F(v, 2), v.GetArrayLength() > 3 ? (byte)F(v, 3) : (byte)255);
                if (t == typeof(Rect)) return new Rect(F(v, 0), F(v, 1), F(v, 2), F(v, 3));
                if (t.IsArray)
                {
                    var et = t.GetElementType();
                    var arr = Array.CreateInstance(et, v.GetArrayLength());
                    int i = 0;
                    foreach (var e in v.EnumerateArray()) arr.SetValue(Convert(e, et, root), i++);
                    return arr;
                }
                if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
                {
                    var et = t.GetGenericArguments()[0];
                    var list = (IList)Activator.CreateInstance(t);
                    foreach (var e in v.EnumerateArray()) list.Add(Convert(e, et, root));
                    return list;
                }
            }
            if (t == typeof(LayerMask))
                return (LayerMask)(v.ValueKind == JsonValueKind.String ? LayerMask.GetMask(v.GetString()) : v.GetInt32());
            if (typeof(Object).IsAssignableFrom(t)) return Reference(v, t, root);
            if (v.ValueKind == JsonValueKind.Object && !typeof(Delegate).IsAssignableFrom(t) && !t.IsAbstract)
            {
                // like the engine's serializer, a class without a parameterless constructor is made without one
                object obj = t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
                    ? Activator.CreateInstance(t, true) : System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t);
                ApplyFields(obj, v, root);
                var receiver = obj as ISerializationCallbackReceiver;
                if (receiver != null) receiver.OnAfterDeserialize();
                return obj;
            }
            return JsonSerializer.Deserialize(v.GetRawText(), t);
        }

        static Object Reference(JsonElement v, Type t, GameObject root)
        {
            string asset = v.ValueKind == JsonValueKind.String ? v.GetString() : Str(v, "asset");
            if (asset != null) return Load(asset, t == typeof(Object) ? typeof(Object) : t);
            string path = Str(v, "ref");
            if (path == null) return null;
            if (root == null) { Debug.LogError("A ref outside a prefab: " + path); return null; }
            var tr = path.Length == 0 ? root.m_Transform : root.m_Transform.Find(path);
            if (tr == null) { Debug.LogError("Prefab " + root.name + ": no object at ref " + path); return null; }
            var compName = Str(v, "component");
            if (compName != null)
            {
                var ct = FindType(compName);
                var c = ct == null ? tr.gameObject.GetComponent(compName) : tr.gameObject.GetComponent(ct);
                if (c == null) Debug.LogError("Prefab " + root.name + ": no " + compName + " at " + path);
                return c;
            }
            if (t == typeof(GameObject) || t == typeof(Object)) return tr.gameObject;
            return tr.gameObject.GetComponent(t);
        }
    }
}
