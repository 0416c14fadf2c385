// Stand-in for the Unity engine's runtime services, which the engine itself provides: settings kept
// in memory, the log on standard output, resources read from the Resources folder beside the program
// and JSON read by the engine's field rules. Only the members this project calls.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization.Metadata;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue)
        {
            return ints.TryGetValue(key, out int value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            ints[key] = value;
        }

        public static void Save()
        {
        }

        public static void DeleteAll()
        {
            ints.Clear();
        }
    }

    public static class Application
    {
        public static bool isPlaying => true;
    }

    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier => Environment.MachineName;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public class TextAsset : Object
    {
        public TextAsset(string text)
        {
            this.text = text;
        }

        public string text { get; }
    }

    public static class Resources
    {
        /// <summary>
        /// Loads the file of that name, with any extension, from the Resources folder beside the
        /// program; a text file loads as a TextAsset. Null when there is none.
        /// </summary>
        public static T Load<T>(string path) where T : Object
        {
            string file = System.IO.Path.Combine(AppContext.BaseDirectory, "Resources", path);
            string name = System.IO.Path.GetFileName(file);
            foreach (string found in System.IO.Directory.GetFiles(System.IO.Path.GetDirectoryName(file), name + ".*"))
                return new TextAsset(System.IO.File.ReadAllText(found)) { name = name } as T;
            return null;
        }
    }

    public static class JsonUtility
    {
        private static readonly JsonSerializerOptions options = new JsonSerializerOptions
        {
            TypeInfoResolver = new DefaultJsonTypeInfoResolver { Modifiers = { SerialiseFields } }
        };

        public static T FromJson<T>(string json)
        {
            return JsonSerializer.Deserialize<T>(json, options);
        }

        /// <summary>
        /// The engine's rule: public fields and private ones marked SerializeField, no properties.
        /// </summary>
        private static void SerialiseFields(JsonTypeInfo typeInfo)
        {
            if (typeInfo.Kind != JsonTypeInfoKind.Object)
                return;

            typeInfo.Properties.Clear();
            for (Type type = typeInfo.Type; type != null; type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if ((field.IsPublic || field.IsDefined(typeof(SerializeField))) && !field.IsDefined(typeof(NonSerializedAttribute)) && !field.IsInitOnly)
                    {
                        JsonPropertyInfo property = typeInfo.CreateJsonPropertyInfo(field.FieldType, field.Name);
                        property.Get = field.GetValue;
                        property.Set = field.SetValue;
                        typeInfo.Properties.Add(property);
                    }
                }
            }
        }
    }

    public class Collision
    {
        public Collision(Transform transform)
        {
            this.transform = transform;
        }

        /// <summary>
        /// The transform of what was hit.
        /// </summary>
        public Transform transform { get; }
    }

    public class Collider : Component
    {
    }
}
