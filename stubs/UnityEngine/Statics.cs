// Stand-in for Unity's engine (UnityEngine): the static services the scripts call. Time and Input
// hold what the host set for the current frame; PlayerPrefs is an in-memory typed store;
// Application.LoadLevel takes effect at the end of the frame; Debug writes to the console.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Unity's SystemLanguage has many more members, numbered differently, so casts to int do not
    /// match it.
    /// </summary>
    public enum SystemLanguage { Unknown, English, Italian, Spanish, French, German, Portuguese, Russian, Japanese, Chinese }

    public enum KeyCode { None, Escape }

    public enum SleepTimeout { NeverSleep = -1, SystemSetting = -2 }

    public static class Application
    {
        internal static string levelToLoad;

        public static string loadedLevelName { get; internal set; } = "";
        public static SystemLanguage systemLanguage { get; internal set; } = SystemLanguage.English;
        public static int targetFrameRate = -1;
        // The scripts run as a built game, never inside the editor.
        public static bool isEditor { get { return false; } }

        public static void LoadLevel(string name) { levelToLoad = name; }
        public static void OpenURL(string url) { Host.OpenedUrls.Add(url); }
        public static void Quit() { Host.QuitRequested = true; }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        public static float realtimeSinceStartup { get; internal set; }
    }

    public static class Screen
    {
        public static int width { get; internal set; } = 1080;
        public static int height { get; internal set; } = 1920;
        public static SleepTimeout sleepTimeout = SleepTimeout.SystemSetting;
    }

    public static class Input
    {
        internal static bool buttonDown, buttonHeld, buttonUp;
        internal static readonly HashSet<string> keysHeld = new HashSet<string>();
        internal static readonly HashSet<string> keysDown = new HashSet<string>();

        public static Vector3 mousePosition { get; internal set; }

        /// <summary>
        /// Only button 0 can read as pressed in this stub, whereas Unity also reports the other
        /// mouse buttons.
        /// </summary>
        public static bool GetMouseButtonDown(int button) { return button == 0 && buttonDown; }
        public static bool GetMouseButton(int button) { return button == 0 && buttonHeld; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && buttonUp; }
        public static bool GetKey(string name) { return keysHeld.Contains(name.ToLowerInvariant()) || keysDown.Contains(name.ToLowerInvariant()); }
        public static bool GetKey(KeyCode key) { return GetKey(key.ToString()); }
        public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key.ToString().ToLowerInvariant()); }
    }

    // GetInt, GetFloat and GetString of a missing key, or of a key stored as another type, give 0, 0 and "".
    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, object> store = new Dictionary<string, object>();

        public static int GetInt(string key) { object v; return store.TryGetValue(key, out v) && v is int ? (int)v : 0; }
        public static float GetFloat(string key) { object v; return store.TryGetValue(key, out v) && v is float ? (float)v : 0; }
        public static string GetString(string key) { object v; return store.TryGetValue(key, out v) && v is string ? (string)v : ""; }
        public static void SetInt(string key, int value) { store[key] = value; }
        public static void SetFloat(string key, float value) { store[key] = value; }
        public static void SetString(string key, string value) { store[key] = value; }
        public static void DeleteAll() { store.Clear(); }
        /// <summary>
        /// Save does nothing in this stub, whereas Unity writes the stored preferences to disk.
        /// </summary>
        public static void Save() { }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            string line = message == null ? "Null" : message.ToString();
            Host.Console.Add(line);
        }
    }

    public static class Resources
    {
        static readonly Dictionary<string, Sprite> placeholders = new Dictionary<string, Sprite>();

        // No art is here: each name gives one blank placeholder sprite.
        public static T Load<T>(string path) where T : Object
        {
            // Any type but Sprite gives null here, whereas Unity loads assets of any type.
            if (typeof(T) != typeof(Sprite)) return null;
            Sprite s;
            if (!placeholders.TryGetValue(path, out s)) placeholders[path] = s = new Sprite(path);
            return s as T;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class MultilineAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
    }

    public class Image : Graphic { }

    public class Text : Graphic { }
}

// Imported by the scripts; nothing in them is used.
namespace UnityEngine.SceneManagement { }
namespace UnityEngine.Events { }
namespace UnityEngine.EventSystems { }
namespace UnityEngine.Serialization { }
namespace UnityEngine.SocialPlatforms.Impl { }
namespace UnityEngine.SocialPlatforms.GameCenter { }
namespace Prime31 { }
namespace GoogleMobileAds.Api { }
