// Stand-in for the Unity engine's player services (UnityEngine): saved preferences, input, screen,
// resources, sound, animation and logging. What a player would see or hear is a line on standard output.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    // Kept in a plain file, one key a line with its type; PLAYERPREFS_FILE names another file.
    public static class PlayerPrefs
    {
        static string path;
        static Dictionary<string, object> values;
        static bool changed;

        /// <summary>
        /// Unity keeps preferences in platform storage; this stub reads a tab-separated file and
        /// rereads it whenever PLAYERPREFS_FILE names another file, so values set but not yet saved
        /// are lost on that switch.
        /// </summary>
        static Dictionary<string, object> Values
        {
            get
            {
                var file = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
                if (file != path)
                {
                    path = file;
                    values = new Dictionary<string, object>();
                    foreach (var line in File.Exists(file) ? File.ReadAllLines(file) : new string[0])
                    {
                        var part = line.Split('\t', 3);
                        values[part[1]] = part[0] == "int" ? int.Parse(part[2], CultureInfo.InvariantCulture)
                            : part[0] == "float" ? float.Parse(part[2], CultureInfo.InvariantCulture) : (object)part[2];
                    }
                }
                return values;
            }
        }

        static void Set(string key, object value)
        {
            Values[key] = value;
            changed = true;
        }

        // Writes the file at the end of a frame that changed a key.
        internal static void Save()
        {
            if (!changed)
                return;
            changed = false;
            File.WriteAllLines(path, values.Select(p =>
                (p.Value is int ? "int" : p.Value is float ? "float" : "string") + "\t" + p.Key + "\t" + Convert.ToString(p.Value, CultureInfo.InvariantCulture)));
        }

        static T Get<T>(string key, T missing) => Values.TryGetValue(key, out var value) && value is T found ? found : missing;

        public static int GetInt(string key) => Get(key, 0);
        public static float GetFloat(string key) => Get(key, 0f);
        public static string GetString(string key) => Get(key, "");
        public static void SetInt(string key, int value) => Set(key, value);
        public static void SetFloat(string key, float value) => Set(key, value);
        public static void SetString(string key, string value) => Set(key, value);
    }

    public enum KeyCode { Escape = 27, Mouse0 = 323 }

    // The host sets the pointer and the held keys and buttons for a frame.
    public static class Input
    {
        public static Vector3 mousePosition;
        public static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        static HashSet<KeyCode> heldBefore = new HashSet<KeyCode>();

        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !heldBefore.Contains(key);
        public static bool GetMouseButton(int button) => GetKey(KeyCode.Mouse0 + button);
        public static bool GetMouseButtonDown(int button) => GetKeyDown(KeyCode.Mouse0 + button);
        public static bool GetMouseButtonUp(int button) => !held.Contains(KeyCode.Mouse0 + button) && heldBefore.Contains(KeyCode.Mouse0 + button);

        internal static void EndFrame() => heldBefore = new HashSet<KeyCode>(held);
    }

    public static class Screen
    {
        /// <summary>
        /// These are writable fields here; in Unity they are read-only and report the display's
        /// size.
        /// </summary>
        public static int width = 800, height = 480;
    }

    public static class Resources
    {
        // A sound file of that name in the Resources folder beside the program, or null.
        public static Object Load(string path) =>
            File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".wav")) ? new AudioClip { name = path } : null;
    }

    public class AudioClip : Object { }

    public class AnimationClip : Object { }

    public class AudioSource : Behaviour
    {
        public bool ignoreListenerVolume, ignoreListenerPause;

        public void PlayOneShot(AudioClip clip) => Console.WriteLine("sound: " + clip?.name);
    }

    public static class AudioListener
    {
        public static float volume = 1;
        public static bool pause;
    }

    public class Animation : Behaviour
    {
        /// <summary>
        /// This never turns false here, while in Unity it does once the animation stops.
        /// </summary>
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            Console.WriteLine(name + ": animation plays");
        }
    }

    public static class Handheld
    {
        public static void Vibrate() => Console.WriteLine("vibrate");
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public class TextMesh : Component
    {
        public string text = "";
    }

    public class SpriteRenderer : Behaviour { }

    public class SerializeField : Attribute { }

    public class HideInInspector : Attribute { }
}
