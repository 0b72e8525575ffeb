using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace xLib.Tests
{
    /// <summary>Shared setup: a fresh engine, an empty data folder and scenes built as the engine would load them.</summary>
    public static class Helper
    {
        static int scenes;

        public static void Reset()
        {
            EngineHost.Reset();
            var path = Path.Combine(Path.GetTempPath(), "xLib-tests-" + Environment.ProcessId);
            if (Directory.Exists(path)) Directory.Delete(path, true);
            Environment.SetEnvironmentVariable("XLIB_DATA_PATH", path);
            Application.platform = RuntimePlatform.LinuxPlayer;
            MnTime.SetPause(false);
        }

        /// <summary>Loads a scene whose builder is build: what it makes wakes after it returns.</summary>
        public static void Scene(Action build)
        {
            var name = "Test" + ++scenes;
            EngineHost.AddScene(name, build);
            SceneManager.LoadScene(name);
        }

        /// <summary>What act writes to the console (the engine's log).</summary>
        public static string Out(Action act)
        {
            var old = Console.Out; var w = new StringWriter();
            Console.SetOut(w);
            try { act(); } finally { Console.SetOut(old); }
            return w.ToString();
        }

        public static T Add<T>(string name = "Object") where T : Component
        {
            return new GameObject(name).AddComponent<T>();
        }
    }
}
