// Stand-in for the Unity engine (not Unity's code): the frame, scene loading and the static
// services (Time, Input, Random, Resources, PlayerPrefs, Application, Screen, Debug) that the game's
// scripts call. Host is not Unity's: it is what the program that plays Unity's part calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>The host's side of the engine: scenes, prefabs, frames and key presses.</summary>
    public static class Host
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Object> destroyQueue = new List<Object>();
        static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
        internal static string pendingScene;
        static HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        internal static HashSet<KeyCode> down = new HashSet<KeyCode>();
        static List<(MonoBehaviour, IEnumerator)> endOfFrame = new List<(MonoBehaviour, IEnumerator)>();
        /// <summary>True at the end of the frame, once the frame is drawn.</summary>
        internal static bool drawn;

        public static string scene;
        public static string openedUrl;
        public static bool quit;

        public static void AddScene(string name, Action build) { scenes[name] = build; }

        /// <summary>Takes a built tree out of the scene and keeps it as an asset for Resources.Load.</summary>
        public static void AddPrefab(string name, GameObject root)
        {
            RemoveTree(root);
            root.name = name;
            prefabs[name] = root;
        }

        static void RemoveTree(GameObject go)
        {
            objects.Remove(go);
            foreach (Transform child in go.transform.children) RemoveTree(child.gameObject);
        }

        public static void SetPlatform(RuntimePlatform platform) { Application.platform = platform; }
        public static void UsePrefsFile(string path) { PlayerPrefs.Open(path); }

        /// <summary>The key is down, and up, in the next frame.</summary>
        public static void Press(KeyCode key) { pressed.Add(key); }

        /// <summary>Loads the scene at once: every object not kept by DontDestroyOnLoad goes.</summary>
        public static void LoadScene(string name)
        {
            foreach (GameObject go in objects.ToList()) if (!go.destroyed && !Kept(go)) Kill(go);
            objects.RemoveAll(o => o.destroyed);
            Time.timeSinceLevelLoad = 0;
            scene = name;
            scenes[name]();
        }

        static bool Kept(GameObject go)
        {
            return go.kept || (go.transform.parent != null && Kept(go.transform.parent.gameObject));
        }

        /// <summary>One frame: Start where it is due, Update, the destroys, the coroutines waiting for the end of
        /// the frame, then a pending scene load.</summary>
        public static void Frame(float seconds)
        {
            down = pressed;
            pressed = new HashSet<KeyCode>();
            Time.deltaTime = seconds * Time.timeScale;
            Time.timeSinceLevelLoad += Time.deltaTime;
            List<MonoBehaviour> live = objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
            foreach (MonoBehaviour b in live)
            {
                if (!b.started && Runs(b))
                {
                    b.started = true;
                    Call(b, "Start");
                }
            }
            foreach (MonoBehaviour b in live) if (b.started && Runs(b)) Call(b, "Update");

            foreach (Object o in destroyQueue)
            {
                if (o is GameObject go)
                {
                    if (!go.destroyed) go.transform.parent?.children.Remove(go.transform);
                    Kill(go);
                }
                else if (o is Component c)
                {
                    c.gameObject.components.Remove(c);
                    c.destroyed = true;
                }
                else o.destroyed = true;
            }
            destroyQueue.Clear();
            objects.RemoveAll(o => o.destroyed);

            drawn = true;
            var waiting = endOfFrame;
            endOfFrame = new List<(MonoBehaviour, IEnumerator)>();
            foreach ((MonoBehaviour b, IEnumerator routine) in waiting) if (!b.destroyed) Resume(b, routine);
            drawn = false;

            if (pendingScene != null)
            {
                string name = pendingScene;
                pendingScene = null;
                LoadScene(name);
            }
        }

        static bool Runs(MonoBehaviour b) { return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy; }

        static void Kill(GameObject go)
        {
            if (go.destroyed) return;
            foreach (Transform child in go.transform.children) Kill(child.gameObject);
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>()) Call(b, "OnDestroy");
            foreach (Component c in go.components) c.destroyed = true;
            go.destroyed = true;
        }

        /// <summary>Runs a coroutine to its next yield, and keeps it for the end of the frame if it yielded.
        /// What it throws is printed.</summary>
        internal static void Resume(MonoBehaviour b, IEnumerator routine)
        {
            try
            {
                if (routine.MoveNext()) endOfFrame.Add((b, routine));
            }
            catch (Exception e)
            {
                Debug.Log(e.GetType().Name + ": " + e.Message);
            }
        }

        /// <summary>Calls a message method, private too, if the behaviour has one. What it throws is printed.</summary>
        internal static void Call(MonoBehaviour b, string method)
        {
            MethodInfo m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            try
            {
                m?.Invoke(b, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.Log(e.InnerException.GetType().Name + ": " + e.InnerException.Message);
            }
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
        public static float timeSinceLevelLoad { get; internal set; }
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) { return Host.down.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return Host.down.Contains(key); }
    }

    /// <summary>Seeded the same on every start, so a typed game replays.</summary>
    public static class Random
    {
        static System.Random generator = new System.Random(1);

        /// <summary>The upper bound is excluded.</summary>
        public static int Range(int min, int max) { return generator.Next(min, max); }
    }

    public static class Resources
    {
        public static Object Load(string path) { return Host.prefabs.TryGetValue(path, out GameObject prefab) ? prefab : null; }
    }

    /// <summary>Kept in memory, or in a plain key=value file once the host names one.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, string> values = new Dictionary<string, string>();
        static string file;

        internal static void Open(string path)
        {
            file = path;
            values = File.Exists(path) ? File.ReadAllLines(path).Select(l => l.Split('=', 2)).Where(p => p.Length == 2).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();
        }

        static void Set(string key, string value)
        {
            values[key] = value;
            Save();
        }

        static void Save()
        {
            if (file != null) File.WriteAllLines(file, values.Select(p => p.Key + "=" + p.Value));
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return values.TryGetValue(key, out string v) && int.TryParse(v, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i) ? i : defaultValue;
        }

        public static float GetFloat(string key, float defaultValue = 0)
        {
            return values.TryGetValue(key, out string v) && float.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : defaultValue;
        }

        public static string GetString(string key, string defaultValue = "") { return values.TryGetValue(key, out string v) ? v : defaultValue; }

        public static void SetInt(string key, int value) { Set(key, value.ToString(CultureInfo.InvariantCulture)); }
        public static void SetFloat(string key, float value) { Set(key, value.ToString(CultureInfo.InvariantCulture)); }
        public static void SetString(string key, string value) { Set(key, value); }

        public static void DeleteAll()
        {
            values.Clear();
            Save();
        }
    }

    public static class Application
    {
        public static RuntimePlatform platform { get; internal set; } = RuntimePlatform.Android;

        public static void OpenURL(string url)
        {
            Host.openedUrl = url;
            Debug.Log("Open URL: " + url);
        }

        /// <summary>The scene loads at the end of the frame.</summary>
        public static void LoadLevel(string name) { Host.pendingScene = name; }

        public static void Quit()
        {
            Host.quit = true;
            Debug.Log("Application.Quit");
        }
    }

    public static class Screen
    {
        public static int width { get { return 720; } }
        public static int height { get { return 1280; } }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }
}
