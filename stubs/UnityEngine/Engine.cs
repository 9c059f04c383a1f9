// Stand-in for the Unity engine, not the engine: the frame loop that Unity runs and the static
// services the game's scripts call (time, screen, input, settings, scenes, the handheld, resources).
// Nothing is drawn or played: what the engine would show is written out, one line each.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// The host's handle on the engine: it registers the scene builder, loads the first scene and
    /// runs frames. Each frame: Awake for behaviours not yet woken on active objects, Start once,
    /// Update, the Invoke calls and coroutine steps that are due, one OnGUI pass, then the
    /// Destroy calls and the scene load asked for. Lifecycle calls go only to enabled behaviours
    /// on active objects.
    /// </summary>
    public static class Engine
    {
        internal const double FrameTime = 0.02;

        /// <summary>
        /// Builds scene n's objects and sets their fields, as a scene file holds them.
        /// </summary>
        public static Action<int> sceneBuilder;

        public static readonly List<GameObject> objects = new List<GameObject>();

        /// <summary>
        /// Set once Application.Quit is called.
        /// </summary>
        public static bool quit;

        internal static double time;
        internal static bool building;
        internal static int levelToLoad = -1;
        internal static readonly List<Pending> invokes = new List<Pending>();
        internal static readonly List<Pending> routines = new List<Pending>();
        internal static readonly List<KeyValuePair<Object, double>> destroys = new List<KeyValuePair<Object, double>>();

        internal class Pending
        {
            public MonoBehaviour owner;
            public string method;
            public IEnumerator routine;
            public double due;
        }

        internal static void Log(string line)
        {
            Console.WriteLine(line);
        }

        /// <summary>
        /// Destroys every object, then builds scene n and wakes it. Static fields keep their values.
        /// </summary>
        public static void Load(int level)
        {
            foreach (GameObject o in objects.ToArray())
                Kill(o);
            invokes.Clear();
            routines.Clear();
            destroys.Clear();
            Application.loadedLevel = level;
            Log("scene " + level + " loaded");
            building = true;
            try
            {
                sceneBuilder(level);
            }
            finally
            {
                building = false;
            }
            foreach (GameObject o in objects.ToArray())
                Wake(o);
        }

        public static void Frame()
        {
            Time.frameCount++;
            time += FrameTime * Time.timeScale;
            foreach (GameObject o in objects.ToArray())
                Wake(o);
            foreach (MonoBehaviour b in Behaviours())
            {
                if (!b.started && Live(b))
                {
                    b.started = true;
                    Call(b, "Start", null);
                }
            }
            foreach (MonoBehaviour b in Behaviours())
            {
                if (Live(b))
                    Call(b, "Update", null);
            }
            foreach (Pending p in Due(invokes))
                Call(p.owner, p.method, null);
            foreach (Pending p in Due(routines))
                Step(p);
            GUI.BeginPass();
            foreach (MonoBehaviour b in Behaviours())
            {
                if (Live(b))
                {
                    GUI.matrix = new Matrix4x4();
                    Call(b, "OnGUI", null);
                }
            }
            foreach (KeyValuePair<Object, double> d in destroys.ToArray())
            {
                if (IsDue(d.Value))
                {
                    destroys.Remove(d);
                    Kill(d.Key);
                }
            }
            Input.EndFrame();
            if (levelToLoad >= 0)
            {
                int level = levelToLoad;
                levelToLoad = -1;
                Load(level);
            }
        }

        static List<MonoBehaviour> Behaviours()
        {
            return objects.ToArray().SelectMany(o => o.GetComponents(typeof(MonoBehaviour))).Cast<MonoBehaviour>().ToList();
        }

        /// <summary>
        /// Game time is summed in steps, so a time reached is due within a hair.
        /// </summary>
        static bool IsDue(double due)
        {
            return due <= time + 1e-6;
        }

        static bool Live(MonoBehaviour b)
        {
            return b && b.enabled && b.gameObject.activeInHierarchy;
        }

        /// <summary>
        /// Takes out the calls whose time has come and whose behaviour may run; a destroyed
        /// behaviour's calls are dropped.
        /// </summary>
        static List<Pending> Due(List<Pending> pending)
        {
            List<Pending> due = pending.FindAll(p => IsDue(p.due) && Live(p.owner));
            pending.RemoveAll(p => due.Contains(p) || !p.owner);
            return due;
        }

        internal static void Wake(GameObject o)
        {
            if (!o.activeInHierarchy)
                return;
            foreach (MonoBehaviour b in o.GetComponents(typeof(MonoBehaviour)))
            {
                if (!b.awoken)
                {
                    b.awoken = true;
                    Call(b, "Awake", null);
                }
            }
        }

        /// <summary>
        /// Runs a coroutine to its next yield and queues the rest: after WaitForSeconds on game
        /// time, after anything else on the next frame.
        /// </summary>
        internal static void Step(Pending p)
        {
            try
            {
                if (!p.routine.MoveNext())
                    return;
            }
            catch (Exception e)
            {
                Log("exception in " + p.owner.GetType().Name + " coroutine: " + e.Message);
                return;
            }
            WaitForSeconds wait = p.routine.Current as WaitForSeconds;
            p.due = time + (wait == null ? 0 : wait.seconds);
            routines.Add(p);
        }

        /// <summary>
        /// Calls a method found by name, with one argument where it takes one. What it throws is
        /// written out and the frame goes on, as in Unity.
        /// </summary>
        internal static void Call(Object target, string method, object arg)
        {
            MethodInfo m = target.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            if (m == null)
                return;
            try
            {
                m.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { arg });
            }
            catch (TargetInvocationException e)
            {
                Log("exception in " + target.GetType().Name + "." + method + ": " + e.InnerException.GetType().Name + ": " + e.InnerException.Message);
            }
        }

        static void Kill(Object obj)
        {
            if (!obj)
                return;
            obj.destroyed = true;
            GameObject o = obj as GameObject;
            if (o == null)
            {
                ((Component)obj).gameObject.Remove((Component)obj);
                return;
            }
            foreach (Component c in o.GetComponents(typeof(Component)))
                c.destroyed = true;
            foreach (Transform child in o.transform.children)
                Kill(child.gameObject);
            objects.Remove(o);
        }
    }

    public static class Time
    {
        public static float timeScale { get; set; } = 1;

        /// <summary>
        /// A fixed step of 0.02 s of real time, scaled.
        /// </summary>
        public static float deltaTime
        {
            get { return (float)(Engine.FrameTime * timeScale); }
        }

        public static float fixedDeltaTime
        {
            get { return (float)Engine.FrameTime; }
        }

        public static int frameCount { get; internal set; }
    }

    public static class Screen
    {
        public static int width
        {
            get { return 1280; }
        }

        public static int height
        {
            get { return 720; }
        }
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }

        /// <summary>
        /// Takes effect at the end of the frame.
        /// </summary>
        public static void LoadLevel(int index)
        {
            Engine.levelToLoad = index;
        }

        public static void OpenURL(string url)
        {
            Engine.Log("URL opened: " + url);
        }

        public static void Quit()
        {
            if (!Engine.quit)
                Engine.Log("quit");
            Engine.quit = true;
        }
    }

    public enum KeyCode
    {
        Escape
    }

    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary,
        Ended,
        Canceled
    }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
        public int fingerId;
    }

    /// <summary>
    /// The host sets what is held for the next frame (keys, the left mouse button and where it
    /// is, in screen pixels with y up, touches); a press or a release is a change from the frame
    /// before.
    /// </summary>
    public static class Input
    {
        public static readonly HashSet<KeyCode> keysHeld = new HashSet<KeyCode>();
        public static bool mouseHeld;
        static HashSet<KeyCode> keysBefore = new HashSet<KeyCode>();
        static bool mouseBefore;

        public static Vector3 mousePosition { get; set; }

        public static Touch[] touches { get; set; } = new Touch[0];

        internal static void EndFrame()
        {
            keysBefore = new HashSet<KeyCode>(keysHeld);
            mouseBefore = mouseHeld;
        }

        public static bool GetKey(KeyCode key)
        {
            return keysHeld.Contains(key);
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return keysHeld.Contains(key) && !keysBefore.Contains(key);
        }

        /// <summary>
        /// A key or a mouse button went down in this frame.
        /// </summary>
        public static bool anyKeyDown
        {
            get { return keysHeld.Except(keysBefore).Any() || GetMouseButtonDown(0); }
        }

        public static bool GetMouseButton(int button)
        {
            return button == 0 && mouseHeld;
        }

        public static bool GetMouseButtonDown(int button)
        {
            return GetMouseButton(button) && !mouseBefore;
        }

        public static bool GetMouseButtonUp(int button)
        {
            return button == 0 && !mouseHeld && mouseBefore;
        }
    }

    /// <summary>
    /// An in-memory store: a missing key reads "" and 0.
    /// </summary>
    public static class PlayerPrefs
    {
        public static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>();

        public static string GetString(string key)
        {
            object value;
            return values.TryGetValue(key, out value) && value is string ? (string)value : "";
        }

        public static void SetString(string key, string value)
        {
            values[key] = value;
        }

        public static int GetInt(string key)
        {
            object value;
            return values.TryGetValue(key, out value) && value is int ? (int)value : 0;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }
    }

    public enum AndroidActivityIndicatorStyle
    {
        Large
    }

    public static class Handheld
    {
        public static void Vibrate()
        {
            Engine.Log("vibrate");
        }

        public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style)
        {
            Engine.Log("activity indicator style " + style);
        }

        public static void StartActivityIndicator()
        {
            Engine.Log("activity indicator started");
        }
    }

    public static class Resources
    {
        /// <summary>
        /// Finds path, whatever its extension, under Resources/ beside the program, and returns a
        /// clip or a texture named after it; null where there is no such file.
        /// </summary>
        public static Object Load(string path, Type systemTypeInstance)
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            string folder = Path.GetDirectoryName(file);
            if (!Directory.Exists(folder) || Directory.GetFiles(folder, Path.GetFileName(file) + ".*").Length == 0)
                return null;
            Object loaded = systemTypeInstance == typeof(AudioClip) ? new AudioClip() : (Object)new Texture2D();
            loaded.name = Path.GetFileName(path);
            return loaded;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public RequireComponent(Type requiredComponent)
        {
        }
    }
}
