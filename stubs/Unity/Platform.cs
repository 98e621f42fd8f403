// Stand-in for the Unity engine's input, PlayerPrefs, scene loading and video playback (not Unity
// itself). The host's part sets Input, registers the scenes' builders and steps the frames.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;

namespace UnityEngine
{
    public static class Input
    {
        public static int touchCount { get; set; }
        public static bool anyKey { get; set; }
        /// <summary>The keys pressed down in this frame: the host adds them, the frame step clears them.</summary>
        public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
    }

    public enum KeyCode { Return, Escape }

    /// <summary>Kept in a JSON file, by default beside the program.</summary>
    public static class PlayerPrefs
    {
        public static string FilePath = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.json");
        private static Dictionary<string, string> values;

        private static Dictionary<string, string> Values
        {
            get
            {
                if (values == null)
                    values = File.Exists(FilePath) ? JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(FilePath)) : new Dictionary<string, string>();
                return values;
            }
        }

        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static string GetString(string key, string defaultValue = "") { return Values.TryGetValue(key, out string v) ? v : defaultValue; }
        public static void SetString(string key, string value) { Values[key] = value; }
        public static int GetInt(string key, int defaultValue = 0) { return Values.TryGetValue(key, out string v) ? int.Parse(v) : defaultValue; }
        public static void SetInt(string key, int value) { Values[key] = value.ToString(); }
        public static void DeleteAll() { Values.Clear(); Save(); }
        public static void Save() { File.WriteAllText(FilePath, JsonConvert.SerializeObject(Values)); }
        /// <summary>Forgets what was read, so the file is read again, as after a restart.</summary>
        public static void Reload() { values = null; }
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public static class SceneManager
    {
        private static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();

        /// <summary>The host's part: what a scene holds, built when it loads.</summary>
        public static void RegisterScene(string name, Action builder) { scenes[name] = builder; }

        /// <summary>The scene loads on the next frame; Single replaces what is loaded.</summary>
        public static AsyncOperation LoadSceneAsync(string name, LoadSceneMode mode)
        {
            if (!scenes.ContainsKey(name)) throw new ArgumentException("scene not registered: " + name);
            AsyncOperation op = new AsyncOperation();
            op.onFrame = () =>
            {
                MonoBehaviour.operations.Remove(op);
                if (mode == LoadSceneMode.Single)
                    foreach (GameObject go in GameObject.all.Where(g => !g.keepOnLoad && g.transform.parent == null).ToList()) go.DestroyTree();
                scenes[name]();
                op.isDone = true;
            };
            MonoBehaviour.operations.Add(op);
            return op;
        }
    }
}

namespace UnityEngine.Video
{
    /// <summary>Plays a clip of length seconds as frames pass, and tells when it ends.</summary>
    public class VideoPlayer : Behaviour
    {
        public delegate void EventHandler(VideoPlayer source);
        public event EventHandler loopPointReached;
        public double length = 3;
        public double time;
        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = true; }
        public void Pause() { isPlaying = false; }

        private void Update()
        {
            if (!isPlaying) return;
            time += Time.deltaTime;
            if (time >= length)
            {
                isPlaying = false;
                loopPointReached?.Invoke(this);
            }
        }
    }
}
