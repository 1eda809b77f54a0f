// Stand-in for Unity's player loop: loads a scene (Awake and OnEnable wait until it is built), runs
// frames (Start, Update, LateUpdate, FixedUpdate, physics, coroutines) and reloads scenes.
// The host registers its scenes and steps the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public int frame;
            public float wake;
        }

        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Routine> routines = new List<Routine>();
        static List<Action> nextFrame = new List<Action>();
        static List<string> sceneNames = new List<string>();
        static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static string pendingScene;
        static bool building;
        static int frame;
        static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

        public static string loadedScene { get; private set; }
        public static IReadOnlyList<GameObject> Objects { get { return objects; } }
        public static List<Exception> exceptions = new List<Exception>();

        public static void AddScene(string name, Action build)
        {
            if (!scenes.ContainsKey(name)) sceneNames.Add(name);
            scenes[name] = build;
        }

        internal static int SceneIndex(string name) { return sceneNames.IndexOf(name); }
        internal static string SceneName(int index) { return sceneNames[index]; }
        internal static void RequestLoad(string name) { pendingScene = name; }

        // Unloads every object and builds the scene (a blank one for a name with no builder); statics stay.
        public static void LoadScene(string name)
        {
            foreach (GameObject go in objects.ToArray()) if (go.transform.parent == null) Object.DestroyImmediate(go);
            objects.Clear();
            routines.Clear();
            Physics.colliders.Clear();
            Physics.touching.Clear();
            loadedScene = name;
            building = true;
            try { if (scenes.TryGetValue(name, out Action build)) build(); }
            finally { building = false; }
            foreach (GameObject go in objects.ToArray())
                if (go.transform.parent == null && go.activeSelf) Activated(go);
        }

        // A fresh start of the player: no frame run, nothing pending, time at 0.
        public static void Reset()
        {
            nextFrame.Clear();
            pendingScene = null;
            exceptions.Clear();
            frame = 0;
            Time.Reset();
            Input.SetMouse(false, Vector3.zero);
            Input.EndFrame();
        }

        // Runs on the next frame, before its scripts (the Android side answers this way).
        public static void Later(Action action) { nextFrame.Add(action); }

        public static void Step(float seconds)
        {
            frame++;
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            var later = nextFrame.ToArray();
            nextFrame.Clear();
            foreach (Action a in later) a();
            var scripts = new List<MonoBehaviour>();
            foreach (GameObject go in objects.ToArray())
                foreach (Component c in go.components)
                    if (c is MonoBehaviour b) scripts.Add(b);
            foreach (MonoBehaviour b in scripts)
                if (Running(b) && !b.started) { b.started = true; Call(b, "Start"); }
            // FixedUpdate runs here exactly once per step, after Update and LateUpdate, whatever
            // the step's length. Unity runs it on its own fixed timestep, zero or more times per
            // frame, before Update.
            foreach (string message in new[] { "Update", "LateUpdate", "FixedUpdate" })
                foreach (MonoBehaviour b in scripts)
                    if (Running(b) && b.started) Call(b, message);
            // Trigger messages go out after LateUpdate here, while Unity runs physics and sends
            // them before Update.
            Physics.Step();
            // Coroutines resume after physics here, while Unity resumes a yield of null or
            // WaitForSeconds after Update and before LateUpdate. Any yielded value other than
            // WaitForSeconds waits just one frame here, so WaitForFixedUpdate or WaitForEndOfFrame
            // is not treated as such.
            foreach (Routine r in routines.ToArray())
                if (r.frame < frame && Time.time >= r.wake && routines.Contains(r)) Advance(r);
            Input.EndFrame();
            PlayerPrefs.Save();
            if (pendingScene != null)
            {
                string name = pendingScene;
                pendingScene = null;
                LoadScene(name);
            }
        }

        static bool Running(MonoBehaviour b) { return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy; }

        // Awake (once) and OnEnable for the scripts of an object that became active, and of its active children.
        internal static void Activated(GameObject go)
        {
            if (building) return;
            foreach (Component c in go.components.ToArray())
                if (c is MonoBehaviour b && go.activeInHierarchy) Wake(b);
            foreach (Transform child in go.transform.children.ToArray())
                if (child.gameObject.activeSelf && go.activeInHierarchy) Activated(child.gameObject);
        }

        internal static void Wake(MonoBehaviour b)
        {
            if (building) return;
            if (!b.awake) { b.awake = true; Call(b, "Awake"); }
            if (b.enabled && b.gameObject.activeInHierarchy) Call(b, "OnEnable");
        }

        internal static void Deactivated(GameObject go)
        {
            foreach (Transform child in go.transform.children.ToArray())
                if (child.gameObject.activeSelf) Deactivated(child.gameObject);
            foreach (Component c in go.components.ToArray())
                if (c is MonoBehaviour b)
                {
                    routines.RemoveAll(r => r.owner == b);
                    if (b.awake && b.enabled) Call(b, "OnDisable");
                }
        }

        internal static void StartRoutine(MonoBehaviour owner, IEnumerator body)
        {
            var r = new Routine { owner = owner, body = body };
            routines.Add(r);
            Advance(r);
        }

        static void Advance(Routine r)
        {
            bool more;
            try { more = r.body.MoveNext(); }
            catch (Exception e) { Report(e); more = false; }
            if (!more) { routines.Remove(r); return; }
            r.frame = frame;
            r.wake = r.body.Current is WaitForSeconds w ? Time.time + w.seconds : 0f;
        }

        internal static void Call(MonoBehaviour b, string name)
        {
            MethodInfo m = FindMethod(b.GetType(), name, null, false);
            if (m != null) Invoke(b, m, null);
        }

        // A method of the type or its bases, any visibility: one parameter that takes the value, or none.
        internal static MethodInfo FindMethod(Type type, string name, object value, bool hasValue)
        {
            string key = type.FullName + "." + name + (hasValue ? ":" + value?.GetType() : "");
            if (methods.TryGetValue(key, out MethodInfo found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name != name) continue;
                    ParameterInfo[] p = m.GetParameters();
                    if (p.Length == 1 && hasValue && (value == null ? !p[0].ParameterType.IsValueType : p[0].ParameterType.IsInstanceOfType(value)))
                    { found = m; break; }
                    if (p.Length == 0 && found == null) found = m;
                }
            methods[key] = found;
            return found;
        }

        internal static object Invoke(object target, MethodInfo m, object[] args)
        {
            try { return m.Invoke(target, args); }
            catch (TargetInvocationException e) { Report(e.InnerException); return null; }
        }

        // As Unity does, an exception in a script is logged and the frame goes on; the list keeps it.
        static void Report(Exception e)
        {
            exceptions.Add(e);
            Debug.LogError(e.ToString());
        }
    }
}
