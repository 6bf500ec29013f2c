// Stand-in for the Unity engine: JsonUtility with Unity's field rules (public or [SerializeField] fields, no properties), done by System.Text.Json.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;
using UnityEngine.Headless;

namespace UnityEngine
{
    public interface ISerializationCallbackReceiver
    {
        void OnBeforeSerialize();
        void OnAfterDeserialize();
    }

    public static class JsonUtility
    {
        static readonly JsonSerializerOptions s_Options = MakeOptions(false);
        static readonly JsonSerializerOptions s_Pretty = MakeOptions(true);

        static JsonSerializerOptions MakeOptions(bool pretty)
        {
            var resolver = new DefaultJsonTypeInfoResolver();
            resolver.Modifiers.Add(UnityRules);
            return new JsonSerializerOptions
            {
                IncludeFields = true,
                WriteIndented = pretty,
                TypeInfoResolver = resolver,
                NumberHandling = JsonNumberHandling.AllowReadingFromString | JsonNumberHandling.AllowNamedFloatingPointLiterals,
                AllowTrailingCommas = true,
                ReadCommentHandling = JsonCommentHandling.Skip,
                Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping,
            };
        }

        static void UnityRules(JsonTypeInfo info)
        {
            if (info.Kind != JsonTypeInfoKind.Object) return;
            var type = info.Type;
            info.Properties.Clear();
            foreach (var f in SerializedFields.Of(type))
            {
                if (typeof(Object).IsAssignableFrom(f.FieldType)) continue;
                if (!SerializedFields.IsSerializableType(f.FieldType)) continue;
                var field = f;
                var p = info.CreateJsonPropertyInfo(field.FieldType, field.Name);
                p.Get = o => field.GetValue(o);
                p.Set = (o, v) => field.SetValue(o, v);
                info.Properties.Add(p);
            }
            if (info.CreateObject == null && !type.IsAbstract && !type.IsInterface)
                info.CreateObject = () => Activator.CreateInstance(type, true);
            if (typeof(ISerializationCallbackReceiver).IsAssignableFrom(type))
            {
                info.OnSerializing = o => ((ISerializationCallbackReceiver)o).OnBeforeSerialize();
                info.OnDeserialized = o => ((ISerializationCallbackReceiver)o).OnAfterDeserialize();
            }
        }

        public static string ToJson(object obj) { return ToJson(obj, false); }

        public static string ToJson(object obj, bool prettyPrint)
        {
            if (obj == null) return "";
            return JsonSerializer.Serialize(obj, obj.GetType(), prettyPrint ? s_Pretty : s_Options);
        }

        public static T FromJson<T>(string json) { return (T)FromJson(json, typeof(T)); }

        public static object FromJson(string json, Type type)
        {
            if (string.IsNullOrEmpty(json)) return null;
            if (type == null) throw new ArgumentNullException("type");
            if (typeof(Object).IsAssignableFrom(type)) throw new ArgumentException("Cannot deserialize JSON to new instances of type '" + type.Name + ".'");
            if (json.TrimStart().StartsWith("[")) throw new ArgumentException("JSON must represent an object type.");
            return JsonSerializer.Deserialize(json, type, s_Options);
        }

        public static void FromJsonOverwrite(string json, object objectToOverwrite)
        {
            if (string.IsNullOrEmpty(json) || objectToOverwrite == null) return;
            var fresh = JsonSerializer.Deserialize(json, objectToOverwrite.GetType(), s_Options);
            using (var doc = JsonDocument.Parse(json))
            {
                foreach (var f in SerializedFields.Of(objectToOverwrite.GetType()))
                    if (doc.RootElement.TryGetProperty(f.Name, out _)) f.SetValue(objectToOverwrite, f.GetValue(fresh));
            }
        }
    }
}
