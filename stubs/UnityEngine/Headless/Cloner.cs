// Stand-in for the Unity engine: Instantiate, a deep clone of a GameObject tree and its components' serialized fields.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine.Headless
{
    internal static class SerializedFields
    {
        static readonly Dictionary<Type, FieldInfo[]> s_Cache = new Dictionary<Type, FieldInfo[]>();

        // Unity's rule: instance fields that are public or [SerializeField], not readonly/const, not [NonSerialized].
        // Fields declared by the engine stand-in itself are its state and always copied unless [NonSerialized].
        internal static FieldInfo[] Of(Type type)
        {
            FieldInfo[] result;
            if (s_Cache.TryGetValue(type, out result)) return result;
            var list = new List<FieldInfo>();
            var chain = new List<Type>();
            for (var t = type; t != null && t != typeof(object) && t != typeof(Object) && t != typeof(Component)
                 && t != typeof(Behaviour) && t != typeof(MonoBehaviour) && t != typeof(ScriptableObject); t = t.BaseType)
                chain.Insert(0, t);
            foreach (var t in chain)
            {
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || f.IsLiteral || f.IsNotSerialized) continue;
                    // Backing fields of auto-properties declared outside the engine are always
                    // dropped here, even when marked [field: SerializeField]; Unity serializes
                    // such a property and copies it on Instantiate.
                    if (f.Name.Contains("k__BackingField") && t.Assembly != typeof(Object).Assembly) continue;
                    bool engine = t.Assembly == typeof(Object).Assembly;
                    if (!engine && !f.IsPublic && !f.IsDefined(typeof(SerializeField), true)) continue;
                    list.Add(f);
                }
            }
            result = list.ToArray();
            s_Cache[type] = result;
            return result;
        }

        internal static bool IsSerializableType(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(decimal)) return true;
            if (typeof(Object).IsAssignableFrom(t)) return true;
            if (typeof(Delegate).IsAssignableFrom(t)) return false;
            // An array or List whose element type is itself an array or List counts as
            // serializable here, so jagged arrays and nested lists are cloned; Unity does not
            // serialize nested container types and leaves them out of a clone.
            if (t.IsArray) return t.GetArrayRank() == 1 && IsSerializableType(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return IsSerializableType(t.GetGenericArguments()[0]);
            if (t.IsAbstract || t.IsInterface || t.IsGenericTypeDefinition) return false;
            if (t.IsGenericType && !t.IsValueType && t.Namespace != null && t.Namespace.StartsWith("System")) return false;
            if (t.Assembly == typeof(Object).Assembly) return true;
            return t.IsSerializable;
        }
    }

    internal static class Cloner
    {
        static readonly object Skip = new object();

        // The clone keeps the original's local position, rotation and scale, under parent if one is given.
        internal static Object Clone(Object original, Transform parent)
        {
            if (!Object.Alive(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            var srcGo = original as GameObject;
            var srcComp = original as Component;
            if (!ReferenceEquals(srcComp, null)) srcGo = srcComp.m_GameObject;
            if (ReferenceEquals(srcGo, null)) return CloneAsset(original);

            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            int saved = Runtime.s_LoadingAsset;
            Runtime.s_LoadingAsset = 0;
            GameObject root;
            try
            {
                root = CreateTree(srcGo, null, map);
                foreach (var pair in new List<KeyValuePair<object, object>>(map))
                    if (pair.Key is Component && !(pair.Key is Transform))
                        CopyFields(pair.Key, pair.Value, map);
            }
            finally
            {
                Runtime.s_LoadingAsset = saved;
            }
            root.name = srcGo.name + "(Clone)";
            if (parent != null)
            {
                root.m_Transform.m_Parent = parent;
                parent.m_Children.Add(root.m_Transform);
            }
            if (!root.m_IsAsset) Runtime.Refresh(root);
            return (Object)map[original];
        }

        static GameObject CreateTree(GameObject src, Transform parent, Dictionary<object, object> map)
        {
            var dst = new GameObject(src.name);
            dst.m_ActiveSelf = src.m_ActiveSelf;
            dst.layer = src.layer;
            dst.tag = src.tag;
            var st = src.m_Transform;
            if (st is RectTransform) Runtime.MakeRect(dst);
            var dt = dst.m_Transform;
            dt.m_LocalPosition = st.m_LocalPosition;
            dt.m_LocalRotation = st.m_LocalRotation;
            dt.m_LocalScale = st.m_LocalScale;
            var srt = st as RectTransform;
            if (srt != null)
            {
                var drt = (RectTransform)dt;
                drt.m_SizeDelta = srt.m_SizeDelta;
                drt.m_Pivot = srt.m_Pivot;
                drt.m_AnchorMin = srt.m_AnchorMin;
                drt.m_AnchorMax = srt.m_AnchorMax;
            }
            map[src] = dst;
            map[st] = dt;
            foreach (var c in src.m_Components)
            {
                if (c is Transform || c.m_Destroyed) continue;
                var dc = Runtime.CreateRaw(dst, c.GetType());
                if (c is Behaviour) ((Behaviour)dc).m_Enabled = ((Behaviour)c).m_Enabled;
                map[c] = dc;
            }
            if (parent != null)
            {
                dt.m_Parent = parent;
                parent.m_Children.Add(dt);
            }
            foreach (var child in st.m_Children.ToArray())
                if (!child.m_Destroyed) CreateTree(child.m_GameObject, dt, map);
            return dst;
        }

        static Object CloneAsset(Object original)
        {
            var type = original.GetType();
            var copy = (Object)Activator.CreateInstance(type, true);
            CopyFields(original, copy, new Dictionary<object, object>(ReferenceEqualityComparer.Instance));
            copy.name = original.name + "(Clone)";
            var so = copy as ScriptableObject;
            if (!ReferenceEquals(so, null))
            {
                Runtime.s_ScriptableObjects.Add(so);
                Messages.Call(so, "Awake");
                Messages.Call(so, "OnEnable");
            }
            return copy;
        }

        internal static void CopyFields(object src, object dst, Dictionary<object, object> map)
        {
            CopyFields(src, dst, map, 0);
        }

        static void CopyFields(object src, object dst, Dictionary<object, object> map, int depth)
        {
            foreach (var f in SerializedFields.Of(src.GetType()))
            {
                var v = CloneValue(f.GetValue(src), f.FieldType, map, depth);
                if (!ReferenceEquals(v, Skip)) f.SetValue(dst, v);
            }
        }

        static object CloneValue(object v, Type declared, Dictionary<object, object> map, int depth)
        {
            // A null field stays null in the clone in this stub, whereas Unity's serializer gives
            // an instantiated copy an empty array or list, and a new default instance of a
            // serializable class, in place of null.
            if (v == null) return null;
            if (typeof(Object).IsAssignableFrom(declared) || v is Object)
            {
                object mapped;
                if (map.TryGetValue(v, out mapped)) return mapped;
                return v;
            }
            if (!SerializedFields.IsSerializableType(declared) || depth > 10) return Skip;
            if (declared.IsPrimitive || declared.IsEnum || declared == typeof(string) || declared == typeof(decimal)) return v;
            if (declared.IsArray)
            {
                var src = (Array)v;
                var et = declared.GetElementType();
                var arr = Array.CreateInstance(et, src.Length);
                for (int i = 0; i < src.Length; i++)
                {
                    var e = CloneValue(src.GetValue(i), et, map, depth + 1);
                    if (!ReferenceEquals(e, Skip)) arr.SetValue(e, i);
                }
                return arr;
            }
            if (declared.IsGenericType && declared.GetGenericTypeDefinition() == typeof(List<>))
            {
                var et = declared.GetGenericArguments()[0];
                var list = (IList)Activator.CreateInstance(declared);
                foreach (var item in (IList)v)
                {
                    var e = CloneValue(item, et, map, depth + 1);
                    list.Add(ReferenceEquals(e, Skip) ? null : e);
                }
                return list;
            }
            if (declared.Assembly == typeof(Object).Assembly && declared.IsValueType) return v;
            object copy;
            try
            {
                copy = Activator.CreateInstance(v.GetType(), true);
            }
            catch (MissingMethodException)
            {
                copy = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(v.GetType());
            }
            CopyFields(v, copy, map, depth + 1);
            return copy;
        }
    }
}
