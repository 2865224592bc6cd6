// Stand-in for the Unity engine's player loop (UnityEngine): the frame, coroutines, box physics,
// scene loading through builders that the host registers, and the engine's static services
// (Time, Application, Input, PlayerPrefs kept in a file, Debug, WWW).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Engine
    {
        // The scripts assume 50 frames a second.
        public const float FrameTime = 0.02f;
        public static Dictionary<int, Action> Scenes = new Dictionary<int, Action>();
        public static bool QuitRequested;
        internal static List<GameObject> objects = new List<GameObject>();
        internal static HashSet<KeyCode> keys = new HashSet<KeyCode>();
        internal static double time, levelStart;
        internal static int loadedLevel;
        static int frame, pendingLevel = -1;
        static List<Object> doomed = new List<Object>();
        static List<Routine> routines = new List<Routine>();
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        class Routine
        {
            public MonoBehaviour owner;
            public Stack<IEnumerator> stack = new Stack<IEnumerator>();
            public double wakeAt;
            public int frame;
        }

        // Every object, active or not, by name.
        public static GameObject FindAny(string name) { return objects.FirstOrDefault(o => o.name == name); }

        // A fresh engine: no objects, no coroutines, time at 0.
        public static void Reset()
        {
            foreach (GameObject o in objects.ToList()) Kill(o);
            routines.Clear();
            touching.Clear();
            doomed.Clear();
            keys.Clear();
            time = levelStart = 0;
            pendingLevel = -1;
            Time.timeScale = 1;
            AudioListener.pause = false;
            Input.acceleration = Vector3.zero;
            QuitRequested = false;
        }

        public static void LoadLevel(int level)
        {
            foreach (GameObject o in objects.Where(o => !o.kept).ToList()) Kill(o);
            loadedLevel = level;
            levelStart = time;
            Scenes[level]();
        }

        public static void Run(float seconds)
        {
            for (int n = (int)Math.Round(seconds / FrameTime); n > 0; n--) Frame();
        }

        // The key is held down for one frame.
        public static void Press(KeyCode key)
        {
            keys.Add(key);
            Frame();
            keys.Clear();
        }

        // Sends a message to every script on every active object.
        public static void Broadcast(string method, object value)
        {
            foreach (GameObject o in objects.Where(o => o.activeInHierarchy).ToList()) o.Message(method, value, null);
        }

        static bool Live(MonoBehaviour m) { return m != null && m.enabled && m.gameObject.activeInHierarchy; }

        public static void Frame()
        {
            frame++;
            time += FrameTime * Time.timeScale;
            List<MonoBehaviour> scripts = objects.ToList().SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour m in scripts.Where(m => Live(m) && !m.started))
            {
                m.started = true;
                m.gameObject.Message("Start", null, m);
            }
            foreach (MonoBehaviour m in scripts.Where(m => Live(m) && m.started)) m.gameObject.Message("Update", null, m);
            foreach (Routine r in routines.ToList())
            {
                if (r.owner == null || !r.owner.gameObject.activeInHierarchy) routines.Remove(r);
                else if (frame > r.frame && time >= r.wakeAt - 1e-6 && !Advance(r)) routines.Remove(r);
            }
            iTween.Step(Time.deltaTime, FrameTime);
            // Physics runs here, after Update and the coroutines. In Unity the physics step and
            // its trigger and collision messages come before Update in a frame, and this stub
            // never calls FixedUpdate.
            Physics();
            foreach (Object o in doomed.ToList())
            {
                if (o is GameObject) Kill((GameObject)o);
                else if (o is Component) { ((Component)o).gameObject.components.Remove((Component)o); o.destroyed = true; }
            }
            doomed.Clear();
            if (pendingLevel >= 0)
            {
                int level = pendingLevel;
                pendingLevel = -1;
                LoadLevel(level);
            }
        }

        internal static void RequestLevel(int level) { pendingLevel = level; }
        internal static void Destroy(Object o) { doomed.Add(o); }

        // The object leaves its parent and takes its children with it.
        static void Kill(GameObject o)
        {
            if (o.destroyed) return;
            foreach (Transform child in o.transform.children.ToList()) Kill(child.gameObject);
            o.transform.parent = null;
            o.destroyed = true;
            foreach (Component c in o.components) c.destroyed = true;
            objects.Remove(o);
        }

        // Runs the coroutine up to its next wait. Returns false once it has finished.
        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Routine r = new Routine { owner = owner };
            r.stack.Push(routine);
            if (Advance(r)) routines.Add(r);
        }

        static bool Advance(Routine r)
        {
            while (r.stack.Count > 0)
            {
                IEnumerator e = r.stack.Peek();
                try
                {
                    if (!e.MoveNext()) { r.stack.Pop(); continue; }
                }
                catch (Exception x) { Debug.Log(x); return false; }
                if (e.Current is IEnumerator) { r.stack.Push((IEnumerator)e.Current); continue; }
                WaitForSeconds wait = e.Current as WaitForSeconds;
                // Any yielded value other than an enumerator or WaitForSeconds, null included,
                // waits exactly one frame. Unity instead waits on some yield objects until they
                // complete.
                r.wakeAt = wait == null ? 0 : time + wait.seconds;
                r.frame = frame;
                return true;
            }
            return false;
        }

        // Each rigidbody's velocity moves its object; two boxes that start to overlap, one of them
        // with a rigidbody, get the trigger or collision message, and a trigger pair gets
        // OnTriggerExit when they part.
        static void Physics()
        {
            // Bodies only drift by their velocity, with no gravity, drag or push-back between
            // solid boxes, unlike Unity's rigidbodies.
            foreach (Rigidbody body in objects.Where(o => o.activeInHierarchy).Select(o => o.rigidbody).Where(b => b != null).ToList())
                body.transform.position = body.transform.position + body.velocity * Time.deltaTime;
            List<Collider> colliders = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Collider>()).ToList();
            touching.RemoveWhere(p => !colliders.Contains(p.Item1) || !colliders.Contains(p.Item2));
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    if (a.rigidbody == null && b.rigidbody == null) continue;
                    bool now = a.bounds.Intersects(b.bounds), was = touching.Contains((a, b)), trigger = a.isTrigger || b.isTrigger;
                    // Only enter messages, and exit messages for trigger pairs, are sent. Unity
                    // also sends OnTriggerStay, OnCollisionStay and OnCollisionExit, which never
                    // arrive here.
                    if (now && !was)
                    {
                        touching.Add((a, b));
                        a.gameObject.Message(trigger ? "OnTriggerEnter" : "OnCollisionEnter", trigger ? (object)b : new Collision { gameObject = b.gameObject }, null);
                        b.gameObject.Message(trigger ? "OnTriggerEnter" : "OnCollisionEnter", trigger ? (object)a : new Collision { gameObject = a.gameObject }, null);
                    }
                    else if (!now && was)
                    {
                        touching.Remove((a, b));
                        if (!trigger) continue;
                        a.gameObject.Message("OnTriggerExit", b, null);
                        b.gameObject.Message("OnTriggerExit", a, null);
                    }
                }
            }
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
        /// <summary>
        /// Each frame is a fixed 0.02 s times timeScale, whereas Unity measures the real frame
        /// time.
        /// </summary>
        public static float deltaTime { get { return Engine.FrameTime * timeScale; } }
        public static float timeSinceLevelLoad { get { return (float)(Engine.time - Engine.levelStart); } }
    }

    public enum RuntimePlatform { Android }

    public static class Application
    {
        // The host runs as an Android phone.
        public static RuntimePlatform platform = RuntimePlatform.Android;
        public static int loadedLevel { get { return Engine.loadedLevel; } }
        // The scene changes at the end of the frame.
        public static void LoadLevel(int level) { Engine.RequestLevel(level); }
        public static void Quit() { Debug.Log("Application.Quit"); Engine.QuitRequested = true; }
        public static void OpenURL(string url) { Debug.Log("Application.OpenURL " + url); }
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        // The phone's tilt, set by the host.
        public static Vector3 acceleration;
        public static bool GetKey(KeyCode key) { return Engine.keys.Contains(key); }
    }

    // Kept as lines of key, kind and value in a file, so that the next start sees them.
    public static class PlayerPrefs
    {
        /// <summary>
        /// The file is a relative path, so it sits in the working directory; Unity on Android keeps
        /// prefs in the app's shared preferences.
        /// </summary>
        public static string Path = "PlayerPrefs.txt";
        static Dictionary<string, object> values;

        static Dictionary<string, object> Values()
        {
            if (values != null) return values;
            values = new Dictionary<string, object>();
            if (File.Exists(Path))
            {
                foreach (string[] f in File.ReadAllLines(Path).Select(l => l.Split('\t', 3)).Where(f => f.Length == 3))
                    values[f[0]] = f[1] == "int" ? int.Parse(f[2]) : (object)f[2];
            }
            return values;
        }

        static void Set(string key, object value)
        {
            Values()[key] = value;
            File.WriteAllLines(Path, values.Select(p => p.Key + "\t" + (p.Value is int ? "int" : "string") + "\t" + p.Value));
        }

        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { object v; return Values().TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
        public static void SetInt(string key, int value) { Set(key, value); }
        /// <summary>
        /// A key stored as an int gives null here, whereas Unity gives the default, an empty
        /// string.
        /// </summary>
        public static string GetString(string key) { object v; return Values().TryGetValue(key, out v) ? v as string : ""; }
        public static void SetString(string key, string value) { Set(key, value); }
        public static void DeleteAll()
        {
            values = new Dictionary<string, object>();
            File.Delete(Path);
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public class WWW
    {
        // Spaces become '+', as in Unity.
        public static string EscapeURL(string s) { return Uri.EscapeDataString(s).Replace("%20", "+"); }
    }
}
