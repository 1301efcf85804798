// Stands in for the Unity engine: assets loaded from Resources, the attributes the scripts carry,
// the plain components, the log, the player's quit and input (no mouse here).
using System;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class TextAreaAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class CreateAssetMenuAttribute : Attribute
    {
        public string fileName { get; set; }
        public string menuName { get; set; }
    }

    public class ScriptableObject : Object
    {
    }

    public class Sprite : Object
    {
    }

    public class CanvasGroup : Behaviour
    {
        public float alpha = 1;
        public bool interactable = true;
        public bool blocksRaycasts = true;
    }

    public class Collider2D : Behaviour
    {
    }

    public static class Resources
    {
        // Each asset is a JSON file of its serialized fields, copied beside the binaries under Resources/;
        // a sprite is named by a string and stands blank, as the art is not here.
        private class SpriteConverter : JsonConverter<Sprite>
        {
            public override Sprite Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
            {
                return new Sprite { name = reader.GetString() };
            }

            public override void Write(Utf8JsonWriter writer, Sprite value, JsonSerializerOptions options)
            {
                writer.WriteStringValue(value.name);
            }
        }

        private static readonly JsonSerializerOptions _options = new JsonSerializerOptions
        {
            IncludeFields = true,
            Converters = { new JsonStringEnumConverter(), new SpriteConverter() }
        };

        public static Object[] LoadAll(string path, Type systemTypeInstance)
        {
            return Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "Resources", path), "*.json").Order().Select(file =>
            {
                Object asset = (Object)JsonSerializer.Deserialize(File.ReadAllText(file), systemTypeInstance, _options);
                asset.name = Path.GetFileNameWithoutExtension(file);
                return asset;
            }).ToArray();
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }
    }

    public static class Application
    {
        public static bool hasQuit { get; internal set; }

        public static void Quit()
        {
            hasQuit = true;
        }
    }

    public static class Input
    {
        public static float GetAxis(string axisName)
        {
            return 0;
        }
    }
}
