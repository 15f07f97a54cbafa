// Stand-in for the Unity engine's JsonUtility: writes and reads an object's public and [SerializeField] fields as JSON.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.Json;

namespace UnityEngine
{
    public static class JsonUtility
    {
        // The engine stops serializing nested objects past this depth.
        const int MaxDepth = 10;

        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
        static readonly ConcurrentDictionary<Type, FieldInfo[]> fieldCache = new ConcurrentDictionary<Type, FieldInfo[]>();

        public static string ToJson(object obj)
        {
            return ToJson(obj, false);
        }

        public static string ToJson(object obj, bool prettyPrint)
        {
            if (obj == null)
            {
                return "";
            }
            // The engine writes an empty object for arrays, lists and primitives.
            if (!IsObjectType(obj.GetType()))
            {
                return "{}";
            }
            var sb = new StringBuilder();
            WriteObject(sb, obj, obj.GetType(), prettyPrint, 0, 0);
            return sb.ToString();
        }

        public static T FromJson<T>(string json)
        {
            return (T)FromJson(json, typeof(T));
        }

        public static object FromJson(string json, Type type)
        {
            // As in the engine: an empty string gives null rather than an error.
            if (string.IsNullOrEmpty(json))
            {
                return null;
            }
            if (type == null)
            {
                throw new ArgumentNullException("type");
            }
            if (type.IsAbstract || type.IsInterface || typeof(Object).IsAssignableFrom(type))
            {
                throw new ArgumentException("Cannot deserialize JSON to new instances of type '" + type.Name + ".'");
            }
            return Read(json, null, type);
        }

        static object Read(string json, object target, Type type)
        {
            if (!IsObjectType(type))
            {
                throw new ArgumentException("JSON must represent an object type.");
            }
            JsonDocument doc;
            try
            {
                doc = JsonDocument.Parse(json);
            }
            catch (JsonException e)
            {
                string reason = json.Trim().Length == 0 ? "The document is empty." : "Invalid value.";
                throw new ArgumentException("JSON parse error: " + reason, e);
            }
            using (doc)
            {
                if (doc.RootElement.ValueKind != JsonValueKind.Object)
                {
                    throw new ArgumentException("JSON must represent an object type.");
                }
                if (target == null)
                {
                    target = CreateInstance(type);
                }
                ReadObject(doc.RootElement, target, type, 0);
                return target;
            }
        }

        // ---- Which fields and types are serialized ----

        static bool IsObjectType(Type t)
        {
            return (t.IsClass || t.IsValueType) && !t.IsPrimitive && !t.IsEnum && !t.IsArray
                && t != typeof(string) && !IsList(t) && !t.IsPointer;
        }

        static bool IsList(Type t)
        {
            return t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>);
        }

        static bool IsSequence(Type t)
        {
            return t.IsArray || IsList(t);
        }

        static Type ElementType(Type t)
        {
            return t.IsArray ? t.GetElementType() : t.GetGenericArguments()[0];
        }

        static bool IsSimple(Type t)
        {
            return t == typeof(string) || t.IsEnum
                || (t.IsPrimitive && t != typeof(IntPtr) && t != typeof(UIntPtr));
        }

        static bool IsEngineObject(Type t)
        {
            return typeof(Object).IsAssignableFrom(t);
        }

        static bool IsEngineNamespace(Type t)
        {
            string ns = t.Namespace ?? "";
            return ns == "UnityEngine" || ns.StartsWith("UnityEngine.", StringComparison.Ordinal);
        }

        // A [Serializable] class or struct of the game or the engine (not of the .NET library).
        static bool IsComposite(Type t)
        {
            return (t.IsClass || t.IsValueType) && !IsSimple(t) && !IsSequence(t) && !IsEngineObject(t)
                && !t.IsAbstract && !t.IsInterface && !t.ContainsGenericParameters
                && t.IsDefined(typeof(SerializableAttribute), false)
                && t.Assembly != typeof(object).Assembly
                && !(t.Namespace ?? "").StartsWith("System", StringComparison.Ordinal)
                && !typeof(Delegate).IsAssignableFrom(t);
        }

        static bool IsSupported(Type t)
        {
            if (IsSimple(t) || IsEngineObject(t))
            {
                return true;
            }
            if (IsSequence(t))
            {
                if (t.IsArray && t.GetArrayRank() != 1)
                {
                    return false;
                }
                Type e = ElementType(t);
                return !IsSequence(e) && IsSupported(e);
            }
            return IsComposite(t);
        }

        // Nested objects, also as array or list elements, count toward MaxDepth.
        static bool NestsObject(Type t)
        {
            return IsComposite(IsSequence(t) ? ElementType(t) : t);
        }

        // Base class fields first, each class in declaration order; the engine's own
        // UnityEngine.Object classes (Object, Component, MonoBehaviour...) add none.
        static FieldInfo[] SerializedFields(Type type)
        {
            return fieldCache.GetOrAdd(type, t =>
            {
                var chain = new List<Type>();
                for (Type b = t; b != null && b != typeof(object) && b != typeof(ValueType); b = b.BaseType)
                {
                    if (IsEngineObject(b) && IsEngineNamespace(b))
                    {
                        break;
                    }
                    chain.Insert(0, b);
                }
                var result = new List<FieldInfo>();
                foreach (Type b in chain)
                {
                    FieldInfo[] declared = b.GetFields(BindingFlags.Instance | BindingFlags.Public
                        | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
                    Array.Sort(declared, (x, y) => x.MetadataToken.CompareTo(y.MetadataToken));
                    foreach (FieldInfo f in declared)
                    {
                        if (f.IsLiteral || f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false))
                        {
                            continue;
                        }
                        if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), true))
                        {
                            continue;
                        }
                        if (IsSupported(f.FieldType))
                        {
                            result.Add(f);
                        }
                    }
                }
                return result.ToArray();
            });
        }

        static object CreateInstance(Type t)
        {
            if (t.IsValueType)
            {
                return Activator.CreateInstance(t);
            }
            try
            {
                return Activator.CreateInstance(t, true);
            }
            catch (MissingMethodException)
            {
                return RuntimeHelpers.GetUninitializedObject(t);
            }
        }

        // ---- Writing ----

        static void WriteObject(StringBuilder sb, object obj, Type type, bool pretty, int indent, int depth)
        {
            bool first = true;
            sb.Append('{');
            foreach (FieldInfo f in SerializedFields(type))
            {
                if (depth >= MaxDepth && NestsObject(f.FieldType))
                {
                    continue;
                }
                sb.Append(first ? "" : ",");
                first = false;
                NewLine(sb, pretty, indent + 1);
                WriteString(sb, f.Name);
                sb.Append(pretty ? ": " : ":");
                WriteValue(sb, f.GetValue(obj), f.FieldType, pretty, indent + 1, depth + 1);
            }
            if (!first)
            {
                NewLine(sb, pretty, indent);
            }
            sb.Append('}');
        }

        static void WriteValue(StringBuilder sb, object value, Type t, bool pretty, int indent, int depth)
        {
            if (t == typeof(string))
            {
                WriteString(sb, (string)value ?? "");
            }
            else if (t == typeof(bool))
            {
                sb.Append((bool)value ? "true" : "false");
            }
            else if (t == typeof(float))
            {
                WriteFloat(sb, (float)value, ((float)value).ToString("R", Inv));
            }
            else if (t == typeof(double))
            {
                WriteFloat(sb, (double)value, ((double)value).ToString("R", Inv));
            }
            else if (t == typeof(char))
            {
                sb.Append(((int)(char)value).ToString(Inv));
            }
            else if (t.IsEnum)
            {
                sb.Append(Convert.ToString(Convert.ChangeType(value, Enum.GetUnderlyingType(t)), Inv));
            }
            else if (t.IsPrimitive)
            {
                sb.Append(Convert.ToString(value, Inv));
            }
            else if (IsEngineObject(t))
            {
                // The engine writes the referenced object's instance id; here always 0.
                sb.Append('{');
                NewLine(sb, pretty, indent + 1);
                sb.Append(pretty ? "\"instanceID\": 0" : "\"instanceID\":0");
                NewLine(sb, pretty, indent);
                sb.Append('}');
            }
            else if (IsSequence(t))
            {
                WriteSequence(sb, (IList)value, ElementType(t), pretty, indent, depth);
            }
            else
            {
                WriteObject(sb, value ?? CreateInstance(t), t, pretty, indent, depth);
            }
        }

        static void WriteSequence(StringBuilder sb, IList items, Type elementType, bool pretty, int indent, int depth)
        {
            sb.Append('[');
            if (items != null && items.Count > 0)
            {
                for (int i = 0; i < items.Count; i++)
                {
                    sb.Append(i == 0 ? "" : ",");
                    NewLine(sb, pretty, indent + 1);
                    WriteValue(sb, items[i], elementType, pretty, indent + 1, depth);
                }
                NewLine(sb, pretty, indent);
            }
            sb.Append(']');
        }

        // Whole numbers keep a ".0" so they read as floats; NaN and infinities go as strings.
        static void WriteFloat(StringBuilder sb, double value, string text)
        {
            if (double.IsNaN(value) || double.IsInfinity(value))
            {
                WriteString(sb, text);
                return;
            }
            sb.Append(text);
            if (text.IndexOfAny(new[] { '.', 'E', 'e' }) < 0)
            {
                sb.Append(".0");
            }
        }

        static void WriteString(StringBuilder sb, string s)
        {
            sb.Append('"');
            foreach (char c in s)
            {
                switch (c)
                {
                    case '"': sb.Append("\\\""); break;
                    case '\\': sb.Append("\\\\"); break;
                    case '\n': sb.Append("\\n"); break;
                    case '\r': sb.Append("\\r"); break;
                    case '\t': sb.Append("\\t"); break;
                    case '\b': sb.Append("\\b"); break;
                    case '\f': sb.Append("\\f"); break;
                    default:
                        if (c < ' ')
                        {
                            sb.Append("\\u").Append(((int)c).ToString("x4", Inv));
                        }
                        else
                        {
                            sb.Append(c);
                        }
                        break;
                }
            }
            sb.Append('"');
        }

        static void NewLine(StringBuilder sb, bool pretty, int indent)
        {
            if (pretty)
            {
                sb.Append('\n').Append(' ', indent * 4);
            }
        }

        // ---- Reading ----

        // Keys not in the JSON keep the field's value; unknown keys are ignored.
        static void ReadObject(JsonElement json, object target, Type type, int depth)
        {
            var byName = new Dictionary<string, FieldInfo>();
            foreach (FieldInfo f in SerializedFields(type))
            {
                byName[f.Name] = f;
            }
            foreach (JsonProperty p in json.EnumerateObject())
            {
                FieldInfo f;
                if (!byName.TryGetValue(p.Name, out f) || IsEngineObject(f.FieldType))
                {
                    continue;
                }
                if (depth >= MaxDepth && NestsObject(f.FieldType))
                {
                    continue;
                }
                object value;
                if (TryReadValue(p.Value, f.FieldType, f.GetValue(target), depth + 1, out value))
                {
                    f.SetValue(target, value);
                }
            }
        }

        static bool TryReadValue(JsonElement json, Type t, object current, int depth, out object value)
        {
            value = null;
            JsonValueKind kind = json.ValueKind;
            if (t == typeof(string))
            {
                if (kind == JsonValueKind.String)
                {
                    value = json.GetString();
                }
                else if (kind == JsonValueKind.Null)
                {
                    value = "";
                }
                else if (kind == JsonValueKind.Number || kind == JsonValueKind.True || kind == JsonValueKind.False)
                {
                    value = json.GetRawText();
                }
                return value != null;
            }
            if (t == typeof(bool))
            {
                if (kind == JsonValueKind.True || kind == JsonValueKind.False)
                {
                    value = kind == JsonValueKind.True;
                }
                else if (kind == JsonValueKind.Number)
                {
                    value = json.GetDouble() != 0;
                }
                return value != null;
            }
            if (t == typeof(float) || t == typeof(double))
            {
                double d;
                if (kind == JsonValueKind.Number)
                {
                    d = json.GetDouble();
                }
                else if (kind != JsonValueKind.String
                    || !double.TryParse(json.GetString(), NumberStyles.Float, Inv, out d))
                {
                    return false;
                }
                value = t == typeof(float) ? (object)(float)d : d;
                return true;
            }
            if (t.IsEnum || t.IsPrimitive)
            {
                long whole;
                if (kind == JsonValueKind.Number)
                {
                    ulong big;
                    if (!json.TryGetInt64(out whole))
                    {
                        whole = json.TryGetUInt64(out big) ? unchecked((long)big) : (long)json.GetDouble();
                    }
                }
                else if (kind == JsonValueKind.True || kind == JsonValueKind.False)
                {
                    whole = kind == JsonValueKind.True ? 1 : 0;
                }
                else if (kind == JsonValueKind.String && t == typeof(char) && json.GetString().Length == 1)
                {
                    whole = json.GetString()[0];
                }
                else
                {
                    return false;
                }
                value = FromWhole(whole, t);
                return true;
            }
            if (IsSequence(t))
            {
                if (kind != JsonValueKind.Array && kind != JsonValueKind.Null)
                {
                    return false;
                }
                Type e = ElementType(t);
                IList old = current as IList;
                var items = new List<object>();
                if (kind == JsonValueKind.Array)
                {
                    foreach (JsonElement item in json.EnumerateArray())
                    {
                        object read;
                        int i = items.Count;
                        if (IsEngineObject(e))
                        {
                            // Object references are not read; an existing one stays in its slot.
                            read = old != null && i < old.Count ? old[i] : null;
                        }
                        else if (!TryReadValue(item, e, null, depth, out read))
                        {
                            read = DefaultOf(e);
                        }
                        items.Add(read);
                    }
                }
                IList result = t.IsArray
                    ? (IList)Array.CreateInstance(e, items.Count)
                    : (IList)Activator.CreateInstance(t);
                for (int i = 0; i < items.Count; i++)
                {
                    if (t.IsArray)
                    {
                        result[i] = items[i];
                    }
                    else
                    {
                        result.Add(items[i]);
                    }
                }
                value = result;
                return true;
            }
            // A nested object is read into the existing instance, or a new one.
            if (kind == JsonValueKind.Null)
            {
                value = CreateInstance(t);
                return true;
            }
            if (kind != JsonValueKind.Object)
            {
                return false;
            }
            value = current ?? CreateInstance(t);
            ReadObject(json, value, t, depth);
            return true;
        }

        static object DefaultOf(Type t)
        {
            if (t == typeof(string))
            {
                return "";
            }
            if (t.IsValueType || IsComposite(t))
            {
                return CreateInstance(t);
            }
            return null;
        }

        static object FromWhole(long n, Type t)
        {
            Type u = t.IsEnum ? Enum.GetUnderlyingType(t) : t;
            object v;
            unchecked
            {
                if (u == typeof(int)) v = (int)n;
                else if (u == typeof(long)) v = n;
                else if (u == typeof(short)) v = (short)n;
                else if (u == typeof(byte)) v = (byte)n;
                else if (u == typeof(sbyte)) v = (sbyte)n;
                else if (u == typeof(ushort)) v = (ushort)n;
                else if (u == typeof(uint)) v = (uint)n;
                else if (u == typeof(ulong)) v = (ulong)n;
                else v = (char)n;
            }
            return t.IsEnum ? Enum.ToObject(t, v) : v;
        }
    }
}
