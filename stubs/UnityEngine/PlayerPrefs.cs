// Stand-in for the Unity engine's PlayerPrefs: keeps the values in a JSON file under Application.persistentDataPath.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        const string FileName = "PlayerPrefs.json";

        static readonly object gate = new object();
        // Each value keeps its type: a boxed int, float or string.
        static Dictionary<string, object> values;
        static string loadedFrom;

        /// <summary>
        /// In this class only Save writes the file, and Set and Delete change memory alone; Unity
        /// also writes the values to disk by itself when the application quits.
        /// </summary>
        public static void SetInt(string key, int value)
        {
            Set(key, value);
        }

        public static void SetFloat(string key, float value)
        {
            Set(key, value);
        }

        public static void SetString(string key, string value)
        {
            Set(key, value ?? "");
        }

        public static int GetInt(string key)
        {
            return Get(key, 0);
        }

        public static int GetInt(string key, int defaultValue)
        {
            return Get(key, defaultValue);
        }

        public static float GetFloat(string key)
        {
            return Get(key, 0f);
        }

        public static float GetFloat(string key, float defaultValue)
        {
            return Get(key, defaultValue);
        }

        public static bool HasKey(string key)
        {
            lock (gate)
            {
                return Load().ContainsKey(key);
            }
        }

        public static void DeleteKey(string key)
        {
            lock (gate)
            {
                Load().Remove(key);
            }
        }

        public static void DeleteAll()
        {
            lock (gate)
            {
                Load().Clear();
            }
        }

        // Writes every value to the file; Set and Delete only change memory.
        public static void Save()
        {
            lock (gate)
            {
                Dictionary<string, object> current = Load();
                Directory.CreateDirectory(loadedFrom);
                string path = Path.Combine(loadedFrom, FileName);
                string temp = path + ".tmp";
                File.WriteAllBytes(temp, Write(current));
                File.Move(temp, path, true);
            }
        }

        // Drops the values in memory, unsaved ones included; the next access reads the file again.
        internal static void Reset()
        {
            lock (gate)
            {
                values = null;
                loadedFrom = null;
            }
        }

        static void Set(string key, object value)
        {
            lock (gate)
            {
                Load()[key] = value;
            }
        }

        static T Get<T>(string key, T defaultValue)
        {
            lock (gate)
            {
                object value;
                if (Load().TryGetValue(key, out value) && value is T)
                {
                    return (T)value;
                }
                return defaultValue;
            }
        }

        // Loads on first use, and again whenever persistentDataPath has moved.
        static Dictionary<string, object> Load()
        {
            string folder = Application.persistentDataPath;
            if (values == null || folder != loadedFrom)
            {
                values = Read(Path.Combine(folder, FileName));
                loadedFrom = folder;
            }
            return values;
        }

        // File: { "key": { "type": "int" | "float" | "string", "value": ... }, ... }
        static Dictionary<string, object> Read(string path)
        {
            var result = new Dictionary<string, object>();
            if (!File.Exists(path))
            {
                return result;
            }
            try
            {
                using (JsonDocument doc = JsonDocument.Parse(File.ReadAllBytes(path)))
                {
                    foreach (JsonProperty entry in doc.RootElement.EnumerateObject())
                    {
                        string type = entry.Value.GetProperty("type").GetString();
                        JsonElement value = entry.Value.GetProperty("value");
                        if (type == "int")
                        {
                            result[entry.Name] = value.GetInt32();
                        }
                        else if (type == "float")
                        {
                            result[entry.Name] = value.ValueKind == JsonValueKind.String
                                ? float.Parse(value.GetString(), CultureInfo.InvariantCulture)
                                : value.GetSingle();
                        }
                        else if (type == "string")
                        {
                            result[entry.Name] = value.GetString();
                        }
                    }
                }
            }
            catch (System.Exception e) when (e is JsonException || e is System.InvalidOperationException
                || e is KeyNotFoundException || e is System.FormatException)
            {
                // A damaged file counts as empty, as the engine treats unreadable prefs.
                result.Clear();
            }
            return result;
        }

        static byte[] Write(Dictionary<string, object> current)
        {
            var keys = new List<string>(current.Keys);
            keys.Sort(System.StringComparer.Ordinal);
            using (var stream = new MemoryStream())
            {
                using (var writer = new Utf8JsonWriter(stream, new JsonWriterOptions
                {
                    Indented = true,
                    Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping
                }))
                {
                    writer.WriteStartObject();
                    foreach (string key in keys)
                    {
                        object value = current[key];
                        writer.WriteStartObject(key);
                        if (value is int)
                        {
                            writer.WriteString("type", "int");
                            writer.WriteNumber("value", (int)value);
                        }
                        else if (value is float)
                        {
                            float f = (float)value;
                            writer.WriteString("type", "float");
                            if (float.IsFinite(f))
                            {
                                writer.WriteNumber("value", f);
                            }
                            else
                            {
                                writer.WriteString("value", f.ToString("R", CultureInfo.InvariantCulture));
                            }
                        }
                        else
                        {
                            writer.WriteString("type", "string");
                            writer.WriteString("value", (string)value);
                        }
                        writer.WriteEndObject();
                    }
                    writer.WriteEndObject();
                }
                return stream.ToArray();
            }
        }
    }
}
