// Stand-in for the Unity engine: the player loop, scenes, time, input, PlayerPrefs and the
// application. A host (the example, the tests) registers scenes, loads one and steps frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineHost
    {
        static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(MonoBehaviour target, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<(GameObject target, float due)> destroys = new List<(GameObject, float)>();
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        internal static bool anyKey;
        internal static AsyncOperation loading;
        internal static int loadingScene, levelToLoad = -1;
        static bool building;

        public static bool QuitRequested { get; internal set; }
        public static int LoadedScene { get; private set; } = -1;
        public static IEnumerable<GameObject> Objects => objects.ToList();
        public static IEnumerable<KeyValuePair<string, object>> Prefs => PlayerPrefs.values.ToList();

        /// <summary>Drops the scene, time, input and prefs; prefs are read from, and saved to, prefsFile when given.</summary>
        public static void Reset(string prefsFile = null)
        {
            Unload();
            Time.time = Time.deltaTime = Time.realtimeSinceStartup = 0f;
            Time.timeScale = 1f;
            Time.frameCount = 0;
            keys.Clear();
            anyKey = QuitRequested = false;
            AudioListener.paused = false;
            PlayerPrefs.Load(prefsFile);
        }

        /// <summary>Lists a scene under its build index, as Unity's build settings do.</summary>
        public static void RegisterScene(int buildIndex, Action build) => scenes[buildIndex] = build;

        /// <summary>Destroys the current scene, builds the given one, then wakes its active objects.</summary>
        public static void LoadScene(int buildIndex)
        {
            Unload();
            LoadedScene = buildIndex;
            building = true;
            try { scenes[buildIndex](); }
            finally { building = false; }
            foreach (var root in objects.Where(o => o.transform.parent == null).ToList())
                Wake(root);
        }

        /// <summary>A GameObject kept outside the scene, such as a prefab: it gets no messages.</summary>
        public static GameObject NewPrefab(string name)
        {
            var go = new GameObject(name) { outsideScene = true };
            objects.Remove(go);
            return go;
        }

        public static void PressKey(KeyCode key)
        {
            keys.Add(key);
            anyKey = true;
        }

        public static void Tap() => anyKey = true;

        /// <summary>One frame of dt seconds of real time.</summary>
        public static void Step(float dt)
        {
            Time.frameCount++;
            Time.realtimeSinceStartup += dt;
            Time.deltaTime = dt * Time.timeScale;
            Time.time += Time.deltaTime;
            if (loading != null)
            {
                // A fresh load's progress reads 0.3, 0.6 and 0.9 over three frames, and the scene
                // loads in the fourth if activation is allowed. Unity instead takes as long as the
                // real load does.
                if (loading.progress < 0.9f)
                    loading.progress = Math.Min(0.9f, loading.progress + 0.3f);
                else if (loading.allowSceneActivation)
                {
                    var done = loading;
                    LoadScene(loadingScene);
                    done.progress = 1f;
                    done.isDone = true;
                }
            }
            var behaviours = objects.SelectMany(o => o.GetComponents<MonoBehaviour>()).ToList();
            foreach (var b in behaviours)
                if (!b.started && Runs(b))
                {
                    b.started = true;
                    Call(b, "Start");
                }
            // FixedUpdate runs exactly once per Step, just before Update, whatever dt is. Unity
            // instead runs it zero or more times per frame on the fixed timestep.
            foreach (var message in new[] { "FixedUpdate", "Update" })
                foreach (var b in behaviours)
                    if (b.started && Runs(b))
                        Call(b, message);
            foreach (var body in objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<Rigidbody>()))
                body.transform.position += body.velocity * Time.deltaTime;
            foreach (var invoke in invokes.Where(i => i.due <= Time.time).ToList())
                if (invokes.Remove(invoke))
                    Call(invoke.target, invoke.method);
            foreach (var coroutine in coroutines.ToList())
                if (coroutines.Contains(coroutine) && coroutine.frame <= Time.frameCount && coroutine.until <= Time.time)
                    Resume(coroutine);
            foreach (var destroy in destroys.Where(d => d.due <= Time.time).ToList())
            {
                destroys.Remove(destroy);
                Kill(destroy.target);
            }
            if (levelToLoad >= 0)
                LoadScene(levelToLoad);
            keys.Clear();
            anyKey = false;
        }

        static bool Runs(MonoBehaviour b) => b.live && b.enabled && Live(b.gameObject);

        internal static bool Live(GameObject go) => !building && !go.outsideScene && !go.destroyed && go.activeInHierarchy;

        static IEnumerable<GameObject> Tree(GameObject go) => go.transform.children.ToList().SelectMany(c => Tree(c.gameObject)).Prepend(go);

        internal static void Wake(GameObject go)
        {
            foreach (var o in Tree(go).ToList())
                foreach (var b in o.GetComponents<MonoBehaviour>())
                    if (Live(o))
                        Enable(b);
        }

        internal static void Enable(MonoBehaviour b)
        {
            if (b.live)
                return;
            if (!b.awoken)
            {
                b.awoken = true;
                Call(b, "Awake");
            }
            b.live = true;
            Call(b, "OnEnable");
        }

        static void Disable(GameObject go)
        {
            foreach (var o in Tree(go).ToList())
                foreach (var b in o.GetComponents<MonoBehaviour>().Where(b => b.live && (o.destroyed || !o.activeInHierarchy)))
                {
                    b.live = false;
                    coroutines.RemoveAll(c => c.owner == b);
                    Call(b, "OnDisable");
                }
        }

        internal static void SetActive(GameObject go, bool value)
        {
            if (go.activeSelf == value)
                return;
            go.activeSelf = value;
            if (value)
                Wake(go);
            else
                Disable(go);
        }

        internal static void Destroy(GameObject go, float delay) => destroys.Add((go, Time.time + delay));

        static void Kill(GameObject go)
        {
            if (go.destroyed)
                return;
            foreach (var o in Tree(go).ToList())
                o.destroyed = true;
            Disable(go);
            foreach (var o in Tree(go).ToList())
            {
                objects.Remove(o);
                invokes.RemoveAll(i => i.target.gameObject == o);
            }
            go.transform.parent = null;
        }

        static void Unload()
        {
            foreach (var go in objects.Where(o => o.transform.parent == null).ToList())
                Kill(go);
            invokes.Clear();
            coroutines.Clear();
            destroys.Clear();
            loading = null;
            levelToLoad = -1;
        }

        /// <summary>Calls a method by name, private or public; an exception is printed and the frame goes on.</summary>
        internal static void Call(MonoBehaviour b, string name, object arg = null)
        {
            var method = b.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
            try
            {
                method?.Invoke(b, method.GetParameters().Length == 0 ? null : new[] { arg });
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine(e.InnerException);
            }
        }

        internal static void Resume(Coroutine coroutine)
        {
            bool more;
            try { more = coroutine.routine.MoveNext(); }
            catch (Exception e)
            {
                Console.WriteLine(e);
                more = false;
            }
            if (!more)
            {
                coroutines.Remove(coroutine);
                return;
            }
            coroutine.frame = Time.frameCount + 1;
            // Only WaitForSeconds delays beyond the next frame. Any other yielded value, a nested
            // Coroutine included, resumes the next frame, unlike Unity, which waits for a nested
            // coroutine to finish.
            coroutine.until = coroutine.routine.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0f;
        }
    }

    public static class Time
    {
        public static float time, deltaTime, realtimeSinceStartup, timeScale = 1f;
        public static float fixedDeltaTime = 0.02f;
        public static int frameCount;
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) => EngineHost.keys.Contains(key);
        public static bool anyKeyDown => EngineHost.anyKey;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        public static void Quit()
        {
            Console.WriteLine("Application.Quit");
            EngineHost.QuitRequested = true;
        }

        /// <summary>
        /// This prints the link instead of opening it.
        /// </summary>
        public static void OpenURL(string url) => Console.WriteLine("Application.OpenURL " + url);

        /// <summary>Loads the scene at the end of the frame.</summary>
        public static void LoadLevel(int index) => EngineHost.levelToLoad = index;
    }

    public class AsyncOperation
    {
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
        public bool allowSceneActivation = true;
    }

    /// <summary>Values live in memory; Save writes them to the host's prefs file, if it gave one.</summary>
    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        static string file;

        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0f) => values.TryGetValue(key, out var v) && v is float f ? f : defaultValue;
        public static void SetInt(string key, int value) => values[key] = value;
        public static void SetFloat(string key, float value) => values[key] = value;

        public static void Save()
        {
            if (file != null)
                File.WriteAllLines(file, values.Select(p => p.Key + "\t" + (p.Value is int ? "int" : "float") + "\t" + Convert.ToString(p.Value, CultureInfo.InvariantCulture)));
        }

        internal static void Load(string path)
        {
            values.Clear();
            file = path;
            if (path == null || !File.Exists(path))
                return;
            foreach (var fields in File.ReadAllLines(path).Select(l => l.Split('\t')).Where(f => f.Length == 3))
                values[fields[0]] = fields[1] == "int" ? int.Parse(fields[2], CultureInfo.InvariantCulture) : (object)float.Parse(fields[2], CultureInfo.InvariantCulture);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Progress climbs over a few frames and holds at 0.9 until activation is allowed.</summary>
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            EngineHost.loadingScene = sceneBuildIndex;
            return EngineHost.loading = new AsyncOperation();
        }
    }
}
