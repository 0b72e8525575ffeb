// Stand-in for the Unity engine (not the engine): application, time, logging, player prefs, resources and attributes
// as src/ calls them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    public enum RuntimePlatform { LinuxPlayer, Android, IPhonePlayer }

    public enum TextureFormat { RGBA32 }

    public static class Application
    {
        /// <summary>This machine's platform; a host or test may set another one.</summary>
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;

        /// <summary>
        /// Gives the entry assembly's version in two parts, such as 1.0, where Unity gives the
        /// version set in the player settings.
        /// </summary>
        public static string version
        {
            get { return (Assembly.GetEntryAssembly()?.GetName().Version ?? new Version(1, 0)).ToString(2); }
        }

        /// <summary>The folder in XLIB_DATA_PATH, else one under the user's data folder; it exists when read.</summary>
        public static string persistentDataPath
        {
            get
            {
                var path = Environment.GetEnvironmentVariable("XLIB_DATA_PATH");
                if (string.IsNullOrEmpty(path))
                    path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "xLib");
                Directory.CreateDirectory(path);
                return path;
            }
        }

        /// <summary>
        /// Always true here, where in Unity it is false in the editor outside play mode.
        /// </summary>
        public static bool isPlaying { get { return true; } }

        /// <summary>
        /// Only logs, where Unity opens the address.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("Application.OpenURL: " + url); }

        /// <summary>Sends OnApplicationQuit and saves the player prefs, as the player does on the way out.</summary>
        public static void Quit()
        {
            EngineHost.SendAll("OnApplicationQuit");
            PlayerPrefs.Save();
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
        public static void LogError(object message) { Console.WriteLine("Error: " + message); }
    }

    public static class Time
    {
        internal static double now, unscaledNow;
        internal static bool inFixedStep;
        static float frameDelta;

        public static float timeScale { get; set; } = 1f;
        /// <summary>
        /// Fixed at 0.02 with no setter, where Unity starts at the same value but lets it be set.
        /// </summary>
        public static float fixedDeltaTime { get { return 0.02f; } }
        public static float unscaledDeltaTime { get; private set; }
        public static float deltaTime { get { return inFixedStep ? fixedDeltaTime : frameDelta; } }
        /// <summary>
        /// Gives the raw frame delta, where Unity smooths it over recent frames.
        /// </summary>
        public static float smoothDeltaTime { get { return frameDelta; } }
        public static float time { get { return (float)now; } }
        public static int frameCount { get; private set; }

        internal static void Advance(float delta)
        {
            frameCount++;
            unscaledDeltaTime = delta;
            frameDelta = delta * timeScale;
            now += frameDelta;
            unscaledNow += delta;
        }

        internal static void Reset()
        {
            now = unscaledNow = 0; frameDelta = unscaledDeltaTime = 0; frameCount = 0;
            timeScale = 1f;
        }
    }

    /// <summary>Kept in PlayerPrefs.json under persistentDataPath, written by Save, so a second start reads it.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, object> data;

        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

        static Dictionary<string, object> Data
        {
            get
            {
                if (data != null) return data;
                data = new Dictionary<string, object>();
                if (File.Exists(FilePath))
                {
                    foreach (var pair in JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(FilePath)))
                        data[pair.Key] = pair.Value.ValueKind == JsonValueKind.Number ? (object)pair.Value.GetInt32() : pair.Value.GetString();
                }
                return data;
            }
        }

        internal static void Forget() { data = null; }

        public static void SetInt(string key, int value) { Data[key] = value; }
        public static int GetInt(string key, int defaultValue = 0) { return Data.TryGetValue(key, out var v) && v is int i ? i : defaultValue; }
        public static void SetString(string key, string value) { Data[key] = value; }
        public static string GetString(string key, string defaultValue = "") { return Data.TryGetValue(key, out var v) && v is string s ? s : defaultValue; }
        public static bool HasKey(string key) { return Data.ContainsKey(key); }

        public static void DeleteAll()
        {
            Data.Clear();
            Save();
        }

        public static void Save() { File.WriteAllText(FilePath, JsonSerializer.Serialize(Data)); }
    }

    public static class SystemInfo
    {
        /// <summary>A hash of this machine's and user's names, the same on every start.</summary>
        public static string deviceUniqueIdentifier
        {
            get
            {
                var bytes = System.Security.Cryptography.SHA1.HashData(System.Text.Encoding.UTF8.GetBytes(Environment.MachineName + "/" + Environment.UserName));
                return Convert.ToHexString(bytes).ToLowerInvariant();
            }
        }
    }

    public class TextAsset : Object
    {
        public string text { get; internal set; }
    }

    /// <summary>Assets are the files of the Resources folder beside the program: images load as textures, the rest as text.</summary>
    public static class Resources
    {
        static string Root { get { return Path.Combine(AppContext.BaseDirectory, "Resources"); } }

        /// <summary>
        /// Takes the first file whose name matches, whatever its extension, and every file becomes
        /// a TextAsset, so asking for a Texture2D or Sprite gives null here, where Unity gives
        /// imported images as textures.
        /// </summary>
        public static T Load<T>(string path) where T : Object
        {
            var file = Directory.Exists(Path.GetDirectoryName(Path.Combine(Root, path)))
                ? Directory.GetFiles(Path.GetDirectoryName(Path.Combine(Root, path)), Path.GetFileName(path) + ".*").FirstOrDefault()
                : null;
            return file == null ? null : FromFile(file) as T;
        }

        public static Object[] LoadAll(string path)
        {
            var folder = Path.Combine(Root, path);
            if (!Directory.Exists(folder)) return new Object[0];
            return Directory.GetFiles(folder, "*", SearchOption.AllDirectories).OrderBy(f => f).Select(FromFile).ToArray();
        }

        /// <summary>
        /// Reports done at once, where Unity's unload runs over later frames.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { isDone = true }; }

        static Object FromFile(string file)
        {
            return new TextAsset { name = Path.GetFileNameWithoutExtension(file), text = File.ReadAllText(file) };
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExecuteInEditMode : Attribute { }

    [AttributeUsage(AttributeTargets.Method)]
    public sealed class ContextMenu : Attribute { public ContextMenu(string itemName) { } }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute { }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public sealed class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }
}
