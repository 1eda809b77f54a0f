// Stand-in for Unity's runtime services: Time, Input, KeyCode, PlayerPrefs (kept in a file), Debug,
// Application and SceneManager (through Engine), Resources (files under the output's Resources/),
// WaitForSeconds, the inspector attributes, UnityEvent, UI.Text and the pointer-click interface.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1f;
        internal static void Reset() { time = 0f; deltaTime = 0f; timeScale = 1f; }
    }

    /// <summary>
    /// Only these keys exist here, numbered from zero in order, unlike Unity's KeyCode, whose
    /// values follow character codes (A is 97).
    /// </summary>
    public enum KeyCode { None, A, C, F, P, Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5 }

    // The host presses keys and holds the mouse button for the next frame.
    public static class Input
    {
        static HashSet<KeyCode> keys = new HashSet<KeyCode>();
        static bool held, wasHeld;
        public static Vector3 mousePosition;

        public static void Press(KeyCode key) { keys.Add(key); }
        public static void SetMouse(bool down, Vector3 position) { held = down; mousePosition = position; }
        internal static void EndFrame() { keys.Clear(); wasHeld = held; }

        public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }
        /// <summary>
        /// The button argument is ignored and all three mouse queries follow one held flag, unlike
        /// Unity, which tracks the left, right and middle buttons apart.
        /// </summary>
        public static bool GetMouseButton(int button) { return held; }
        public static bool GetMouseButtonDown(int button) { return held && !wasHeld; }
        public static bool GetMouseButtonUp(int button) { return !held && wasHeld; }
    }

    public static class PlayerPrefs
    {
        class Store
        {
            public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int>();
            public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>();
        }

        public static string path = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.json");
        static string loadedPath;
        static Store store;
        static bool dirty;

        static Store Data()
        {
            if (loadedPath != path)
            {
                loadedPath = path;
                store = File.Exists(path) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(path)) : new Store();
            }
            return store;
        }

        public static int GetInt(string key, int defaultValue = 0) { return Data().ints.TryGetValue(key, out int v) ? v : defaultValue; }
        public static string GetString(string key, string defaultValue = "") { return Data().strings.TryGetValue(key, out string v) ? v : defaultValue; }
        public static bool HasKey(string key) { return Data().ints.ContainsKey(key) || store.strings.ContainsKey(key); }
        public static void SetInt(string key, int value) { Data().strings.Remove(key); store.ints[key] = value; dirty = true; }
        public static void SetString(string key, string value) { Data().ints.Remove(key); store.strings[key] = value; dirty = true; }
        public static void DeleteAll() { Data().ints.Clear(); store.strings.Clear(); dirty = true; }

        // Written at the end of each frame where something changed.
        public static void Save()
        {
            if (!dirty) return;
            dirty = false;
            File.WriteAllText(path, JsonSerializer.Serialize(Data()));
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.Error.WriteLine(message); }
        public static void LogWarning(object message) { Console.Error.WriteLine("Warning: " + message); }
        public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
    }

    public static class Application
    {
        public static int loadedLevel { get { return Engine.SceneIndex(Engine.loadedScene); } }
        // The scene is built again at the end of the frame.
        public static void LoadLevel(int index) { Engine.RequestLoad(Engine.SceneName(index)); }
    }

    public static class Resources
    {
        // A file under the output's Resources/ folder: a .wav gives an AudioClip.
        public static Object Load(string path)
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".wav");
            if (!File.Exists(file)) return null;
            byte[] wav = File.ReadAllBytes(file);
            int byteRate = 0, dataSize = 0;
            for (int i = 12; i + 8 <= wav.Length; i += 8 + BitConverter.ToInt32(wav, i + 4))
            {
                string id = System.Text.Encoding.ASCII.GetString(wav, i, 4);
                if (id == "fmt ") byteRate = BitConverter.ToInt32(wav, i + 16);
                if (id == "data") dataSize = BitConverter.ToInt32(wav, i + 4);
            }
            return new AudioClip { name = Path.GetFileNameWithoutExtension(file), length = byteRate > 0 ? (float)dataSize / byteRate : 0f };
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    public class SerializeField : Attribute { }
    public class ExecuteInEditMode : Attribute { }
    public class ContextMenu : Attribute
    {
        public string menuItem;
        public ContextMenu(string itemName) { menuItem = itemName; }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) { Engine.RequestLoad(sceneName); }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) { listeners.Add(call); }
        public void Invoke() { foreach (UnityAction a in listeners.ToArray()) a(); }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData { }
    public interface IPointerClickHandler { void OnPointerClick(PointerEventData eventData); }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour { public string text; }
}

namespace UnityEngine.SocialPlatforms
{
    public enum TimeScope { Today, Week, AllTime }
}
