// Stand-in for the Unity engine (UnityEngine); not part of the game.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace UnityEngine
{
    /// <summary>
    /// JSON with Unity's serialization rules: the fields (not properties) that are public or
    /// [SerializeField], not static, readonly or [NonSerialized]; of types primitive, string, enum
    /// (written as its number), [Serializable] class or struct, Unity value types, and arrays or
    /// List&lt;T&gt; of those. Null strings are written as "", null lists as [], null nested
    /// objects as a default instance. References to Unity objects and dictionaries are skipped.
    /// </summary>
    public static class JsonUtility
    {
        private static readonly JsonSerializerOptions compact = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
        private static readonly JsonSerializerOptions pretty = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping, WriteIndented = true, IndentSize = 4 };
        private const int MaxDepth = 10;

        public static string ToJson(object obj, bool prettyPrint)
        {
            if (obj == null)
            {
                return "";
            }
            JsonObject json = WriteObject(obj, 0);
            return json.ToJsonString(prettyPrint ? pretty : compact);
        }

        public static T FromJson<T>(string json) => (T)FromJson(json, typeof(T));

        public static object FromJson(string json, Type type)
        {
            if (string.IsNullOrEmpty(json))
            {
                return null;
            }
            if (typeof(Object).IsAssignableFrom(type))
            {
                throw new ArgumentException("Cannot deserialize JSON to new instances of type '" + type.Name + ".'");
            }
            object target = Activator.CreateInstance(type, true);
            // Malformed text makes JsonNode.Parse throw a JsonException here, whereas Unity's
            // JsonUtility throws an ArgumentException reporting a JSON parse error.
            return ReadObject(JsonNode.Parse(json) as JsonObject, target);
        }

        /// <summary>The serialized fields of a type, base class fields first; for Unity objects only the game's own fields.</summary>
        private static List<FieldInfo> SerializedFields(Type type)
        {
            List<Type> chain = new List<Type>();
            for (Type t = type; t != null && t != typeof(object) && t != typeof(ValueType); t = t.BaseType)
            {
                if (typeof(Object).IsAssignableFrom(type) && t.Namespace != null && t.Namespace.StartsWith("UnityEngine"))
                {
                    break;
                }
                chain.Insert(0, t);
            }
            List<FieldInfo> fields = new List<FieldInfo>();
            foreach (Type t in chain)
            {
                foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (field.IsInitOnly || field.IsDefined(typeof(NonSerializedAttribute), false))
                    {
                        continue;
                    }
                    if (!field.IsPublic && !field.IsDefined(typeof(SerializeField), true))
                    {
                        continue;
                    }
                    if (IsSerializable(field.FieldType, true))
                    {
                        fields.Add(field);
                    }
                }
            }
            return fields;
        }

        private static bool IsSerializable(Type type, bool allowCollection)
        {
            if (type.IsPrimitive || type == typeof(string) || type.IsEnum)
            {
                return true;
            }
            if (allowCollection && type.IsArray && type.GetArrayRank() == 1)
            {
                return IsSerializable(type.GetElementType(), false);
            }
            if (allowCollection && type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                return IsSerializable(type.GetGenericArguments()[0], false);
            }
            // Unity objects are references, and the framework's own types (dictionaries, sets...) are not serialized.
            if (typeof(Object).IsAssignableFrom(type) || type.IsAbstract || type.IsInterface || type.IsArray
                || (type.Namespace != null && type.Namespace.StartsWith("System")))
            {
                return false;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                return false;
            }
            bool unityValue = type.IsValueType && type.Namespace == "UnityEngine";
            return unityValue || type.IsDefined(typeof(SerializableAttribute), false);
        }

        private static JsonObject WriteObject(object obj, int depth)
        {
            JsonObject json = new JsonObject();
            foreach (FieldInfo field in SerializedFields(obj.GetType()))
            {
                JsonNode value = WriteValue(field.GetValue(obj), field.FieldType, depth);
                if (value != null || field.FieldType == typeof(string))
                {
                    json[field.Name] = value;
                }
            }
            return json;
        }

        private static JsonNode WriteValue(object value, Type type, int depth)
        {
            if (type == typeof(string))
            {
                return JsonValue.Create((string)value ?? "");
            }
            if (type.IsEnum)
            {
                return JsonValue.Create(Convert.ToInt64(value, CultureInfo.InvariantCulture));
            }
            if (type == typeof(bool)) return JsonValue.Create((bool)value);
            if (type == typeof(float)) return JsonValue.Create((float)value);
            if (type == typeof(double)) return JsonValue.Create((double)value);
            if (type == typeof(ulong)) return JsonValue.Create((ulong)value);
            if (type.IsPrimitive)
            {
                return JsonValue.Create(Convert.ToInt64(value, CultureInfo.InvariantCulture));
            }
            if (type.IsArray || (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)))
            {
                Type elementType = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
                JsonArray array = new JsonArray();
                if (value != null)
                {
                    foreach (object element in (IEnumerable)value)
                    {
                        array.Add(WriteValue(element, elementType, depth));
                    }
                }
                return array;
            }
            if (depth >= MaxDepth)
            {
                return null;
            }
            return WriteObject(value ?? Activator.CreateInstance(type, true), depth + 1);
        }

        private static object ReadObject(JsonObject json, object target)
        {
            if (json == null)
            {
                return target;
            }
            foreach (FieldInfo field in SerializedFields(target.GetType()))
            {
                JsonNode node;
                if (json.TryGetPropertyValue(field.Name, out node))
                {
                    field.SetValue(target, ReadValue(node, field.FieldType, field.GetValue(target)));
                }
            }
            return target;
        }

        private static object ReadValue(JsonNode node, Type type, object existing)
        {
            if (type == typeof(string))
            {
                return node == null ? null : node.GetValueKind() == JsonValueKind.String ? node.GetValue<string>() : node.ToJsonString();
            }
            if (type.IsEnum)
            {
                if (node != null && node.GetValueKind() == JsonValueKind.String)
                {
                    return Enum.Parse(type, node.GetValue<string>());
                }
                return Enum.ToObject(type, node == null ? 0L : ReadNumber(node));
            }
            if (type == typeof(bool))
            {
                return node != null && node.GetValueKind() == JsonValueKind.True;
            }
            if (type.IsPrimitive)
            {
                double number = node == null ? 0.0 : node.GetValueKind() == JsonValueKind.Number ? node.GetValue<double>() : 0.0;
                if (type == typeof(float)) return (float)number;
                if (type == typeof(double)) return number;
                return Convert.ChangeType(node == null ? 0L : ReadNumber(node), type, CultureInfo.InvariantCulture);
            }
            if (type.IsArray || (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)))
            {
                Type elementType = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
                IList list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(elementType));
                if (node is JsonArray array)
                {
                    foreach (JsonNode element in array)
                    {
                        list.Add(ReadValue(element, elementType, null));
                    }
                }
                if (!type.IsArray)
                {
                    return list;
                }
                Array result = Array.CreateInstance(elementType, list.Count);
                list.CopyTo(result, 0);
                return result;
            }
            object target = existing ?? Activator.CreateInstance(type, true);
            return ReadObject(node as JsonObject, target);
        }

        private static long ReadNumber(JsonNode node)
        {
            if (node.GetValueKind() != JsonValueKind.Number)
            {
                return 0L;
            }
            long whole;
            return node.AsValue().TryGetValue(out whole) ? whole : (long)node.GetValue<double>();
        }
    }
}
