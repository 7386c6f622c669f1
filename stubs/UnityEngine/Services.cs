// Stand-in for the Unity engine (not Unity itself): PlayerPrefs (kept in one JSON file), scene
// loading, input and the event system.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        private class Store
        {
            public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int>();
            public Dictionary<string, float> floats { get; set; } = new Dictionary<string, float>();
            public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>();
        }

        private static Store store;

        /// <summary>Stand-in only: the file, from PLAYERPREFS_FILE, else playerprefs.json in the working folder.</summary>
        public static string FilePath
        {
            get { return Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "playerprefs.json"; }
        }

        /// <summary>Stand-in only: reads the file again (after PLAYERPREFS_FILE changed).</summary>
        public static void Reload()
        {
            store = File.Exists(FilePath) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(FilePath)) : new Store();
        }

        private static Store Data
        {
            get
            {
                if (store == null) Reload();
                return store;
            }
        }

        private static void Write()
        {
            File.WriteAllText(FilePath, JsonSerializer.Serialize(store));
        }

        private static void Remove(string key)
        {
            Data.ints.Remove(key);
            Data.floats.Remove(key);
            Data.strings.Remove(key);
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return Data.strings.TryGetValue(key, out string v) ? v : defaultValue;
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return Data.ints.TryGetValue(key, out int v) ? v : defaultValue;
        }

        public static float GetFloat(string key, float defaultValue = 0f)
        {
            return Data.floats.TryGetValue(key, out float v) ? v : defaultValue;
        }

        /// <summary>
        /// Each setter rewrites the whole JSON file at once, while Unity keeps changes in memory
        /// until PlayerPrefs.Save or quit.
        /// </summary>
        public static void SetString(string key, string value) { Remove(key); store.strings[key] = value; Write(); }
        public static void SetInt(string key, int value) { Remove(key); store.ints[key] = value; Write(); }
        public static void SetFloat(string key, float value) { Remove(key); store.floats[key] = value; Write(); }

        public static bool HasKey(string key)
        {
            return Data.ints.ContainsKey(key) || Data.floats.ContainsKey(key) || Data.strings.ContainsKey(key);
        }

        public static void DeleteKey(string key) { Remove(key); Write(); }

        public static void DeleteAll()
        {
            store = new Store();
            Write();
        }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId;
        public TouchPhase phase;
    }

    public static class Input
    {
        private static bool mouseDown;

        /// <summary>Stand-in only: the left button goes down in this frame.</summary>
        public static void SetMouseButtonDown() { mouseDown = true; }

        internal static void EndOfFrame() { mouseDown = false; }

        /// <summary>
        /// Only the left button ever reads as pressed, while Unity reports every button.
        /// </summary>
        public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
        /// <summary>
        /// Always zero here, so touch code paths never run; Unity reports the real touches.
        /// </summary>
        public static int touchCount { get { return 0; } }
        public static Touch GetTouch(int index) { throw new ArgumentOutOfRangeException(nameof(index), "no touches in the stand-in"); }
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem
    {
        /// <summary>
        /// Made up front, so it is never null. In Unity current is null when no EventSystem exists.
        /// </summary>
        public static EventSystem current = new EventSystem();

        /// <summary>Stand-in only: whether the pointer is over a UI element (false unless the start says so).</summary>
        public bool pointerOverUI;

        public bool IsPointerOverGameObject() { return pointerOverUI; }
        /// <summary>
        /// The pointer id is ignored here, and one flag answers for every pointer.
        /// </summary>
        public bool IsPointerOverGameObject(int pointerId) { return pointerOverUI; }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    /// <summary>
    /// Empty here, while Unity's AsyncOperation reports progress and completion.
    /// </summary>
    public class AsyncOperation
    {
    }

    public static class SceneManager
    {
        private static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        private static string pending;
        private static string current = "";

        /// <summary>Stand-in only: the builder that makes the roots of scene name.</summary>
        public static void Register(string name, Action builder) { builders[name] = builder; }

        public static Scene GetActiveScene() { return new Scene { name = current }; }

        /// <summary>At the end of this frame the current roots go and the scene's builder runs.</summary>
        public static void LoadScene(string name)
        {
            if (!builders.ContainsKey(name)) throw new ArgumentException("Scene '" + name + "' is not registered");
            pending = name;
        }

        public static AsyncOperation LoadSceneAsync(string name)
        {
            LoadScene(name);
            return new AsyncOperation();
        }

        internal static void Clear()
        {
            pending = null;
            current = "";
        }

        internal static void EndOfFrame()
        {
            if (pending == null) return;
            string name = pending;
            pending = null;
            foreach (GameObject root in Engine.roots.ToArray()) Object.Destroy(root);
            Engine.RunDestroysNow();
            current = name;
            Engine.Build(builders[name]);
        }
    }
}
