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
        // Server data may carry a bool as 0/1 or "true", and a number where a string is expected.
        sealed class LenientBool : JsonConverter<bool>
        {
            public override bool Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
            {
                switch (reader.TokenType)
                {
                    case JsonTokenType.True: return true;
                    case JsonTokenType.False: return false;
                    case JsonTokenType.Number: return reader.GetDouble() != 0;
                    case JsonTokenType.String:
                        var v = reader.GetString();
                        double d;
                        if (double.TryParse(v, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out d)) return d != 0;
                        return string.Equals(v, "true", StringComparison.OrdinalIgnoreCase);
                    default: return false;
                }
            }

            public override void Write(Utf8JsonWriter writer, bool value, JsonSerializerOptions options) { writer.WriteBooleanValue(value); }
        }

        sealed class LenientString : JsonConverter<string>
        {
            public override bool HandleNull { get { return true; } }

            public override string Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
            {
                switch (reader.TokenType)
                {
                    case JsonTokenType.String: return reader.GetString();
                    case JsonTokenType.Null: return "";
                    case JsonTokenType.Number:
                    case JsonTokenType.True:
                    case JsonTokenType.False:
                        using (var doc = JsonDocument.ParseValue(ref reader)) return doc.RootElement.GetRawText();
                    default:
                        using (var doc = JsonDocument.ParseValue(ref reader)) return doc.RootElement.GetRawText();
                }
            }

            public override void Write(Utf8JsonWriter writer, string value, JsonSerializerOptions options) { writer.WriteStringValue(value ?? ""); }
        }

        static readonly JsonSerializerOptions s_Options = MakeOptions();

        static JsonSerializerOptions MakeOptions()
        {
            var resolver = new DefaultJsonTypeInfoResolver();
            resolver.Modifiers.Add(UnityRules);
            return new JsonSerializerOptions
            {
                IncludeFields = true,
                TypeInfoResolver = resolver,
                NumberHandling = JsonNumberHandling.AllowReadingFromString | JsonNumberHandling.AllowNamedFloatingPointLiterals,
                AllowTrailingCommas = true,
                ReadCommentHandling = JsonCommentHandling.Skip,
                Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping,
                Converters = { new LenientBool(), new LenientString() },
            };
        }

        static void UnityRules(JsonTypeInfo info)
        {
            if (info.Kind != JsonTypeInfoKind.Object) return;
            var type = info.Type;
            info.Properties.Clear();
            foreach (var f in SerializedFields.Of(type))
            {
                // Fields holding a UnityEngine.Object are skipped here; Unity's JsonUtility writes
                // such a reference as an object with its instanceID.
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

        public static string ToJson(object obj)
        {
            if (obj == null) return "";
            // like Unity, only an object with fields serializes; a bare collection or value gives {}
            var t = obj.GetType();
            if (t.IsPrimitive || t.IsEnum || obj is string || obj is System.Collections.IEnumerable) return "{}";
            return JsonSerializer.Serialize(obj, obj.GetType(), s_Options);
        }

        public static T FromJson<T>(string json) { return (T)FromJson(json, typeof(T)); }

        public static object FromJson(string json, Type type)
        {
            if (string.IsNullOrEmpty(json)) return null;
            if (type == null) throw new ArgumentNullException("type");
            if (typeof(Object).IsAssignableFrom(type)) throw new ArgumentException("Cannot deserialize JSON to new instances of type '" + type.Name + ".'");
            if (json.TrimStart().StartsWith("[")) throw new ArgumentException("JSON must represent an object type.");
            try
            {
                return JsonSerializer.Deserialize(json, type, s_Options);
            }
            catch (JsonException)
            {
                // Like Unity's reader, a value of the wrong shape leaves that field at its default.
                using (var doc = JsonDocument.Parse(json))
                    return Lenient(doc.RootElement, type);
            }
        }

        static object Lenient(JsonElement el, Type type)
        {
            if (el.ValueKind != JsonValueKind.Object || type.IsPrimitive || type == typeof(string))
                return JsonSerializer.Deserialize(el.GetRawText(), type, s_Options);
            var obj = Activator.CreateInstance(type, true);
            foreach (var f in SerializedFields.Of(type))
            {
                JsonElement v;
                if (typeof(Object).IsAssignableFrom(f.FieldType) || !SerializedFields.IsSerializableType(f.FieldType) || !el.TryGetProperty(f.Name, out v)) continue;
                try
                {
                    f.SetValue(obj, JsonSerializer.Deserialize(v.GetRawText(), f.FieldType, s_Options));
                }
                catch (JsonException)
                {
                    try { f.SetValue(obj, Lenient(v, f.FieldType)); }
                    catch (JsonException) { }
                }
            }
            var receiver = obj as ISerializationCallbackReceiver;
            if (receiver != null) receiver.OnAfterDeserialize();
            return obj;
        }

    }
}
