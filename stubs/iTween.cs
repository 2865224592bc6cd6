// Stand-in for iTween, the tween plug-in for Unity: MoveTo, RotateTo and ScaleTo move, turn and
// scale objects over frames (linearly: ease curves are not drawn), and the path helpers follow
// a Catmull-Rom curve through the waypoints. The engine stand-in steps the tweens each frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Keeps every tween in one static list that only Step advances, rather than as an iTween component
/// with its own Update on the object, as iTween does. A tween's first step after its delay reads
/// the start value and, for a rotation, turns each target angle the nearer way round. When it ends,
/// it sends oncomplete to oncompletetarget, or to the object itself if none is given.
/// </summary>
public class iTween
{
    public enum EaseType { linear, easeOutBounce }

    class Tween
    {
        public GameObject obj, target;
        public string kind, onComplete;
        public Vector3 from, to;
        public bool local, realTime, started;
        public float time, elapsed, delay;

        public Vector3 Value
        {
            get
            {
                Transform t = obj.transform;
                return kind == "move" ? (local ? t.localPosition : t.position) : kind == "rotate" ? t.eulerAngles : t.localScale;
            }
            set
            {
                Transform t = obj.transform;
                if (kind == "move" && local) t.localPosition = value;
                else if (kind == "move") t.position = value;
                else if (kind == "rotate") t.eulerAngles = value;
                else t.localScale = value;
            }
        }
    }

    static List<Tween> tweens = new List<Tween>();

    public static Hashtable Hash(params object[] args)
    {
        Hashtable h = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
        return h;
    }

    // Keys are read in any case.
    static object Get(Hashtable h, string key)
    {
        foreach (DictionaryEntry e in h)
        {
            if (e.Key is string && ((string)e.Key).Equals(key, StringComparison.OrdinalIgnoreCase)) return e.Value;
        }
        return null;
    }

    static void Add(GameObject obj, string kind, Hashtable h, Vector3 to)
    {
        // A new MoveTo replaces the one running on that object.
        if (kind == "move") tweens.RemoveAll(t => t.obj == obj && t.kind == kind);
        tweens.Add(new Tween
        {
            obj = obj, kind = kind, to = to,
            local = Get(h, "islocal") is bool && (bool)Get(h, "islocal"),
            realTime = Get(h, "ignoretimescale") is bool && (bool)Get(h, "ignoretimescale"),
            time = Convert.ToSingle(Get(h, "time") ?? 1f),
            delay = Convert.ToSingle(Get(h, "delay") ?? 0f),
            onComplete = Get(h, "oncomplete") as string,
            target = Get(h, "oncompletetarget") as GameObject ?? obj
        });
    }

    public static void MoveTo(GameObject obj, Hashtable h) { Add(obj, "move", h, (Vector3)Get(h, "position")); }
    public static void ScaleTo(GameObject obj, Hashtable h) { Add(obj, "scale", h, (Vector3)Get(h, "scale")); }

    // Turns to the angles given by "x", "y" and "z"; an axis not given keeps its angle.
    public static void RotateTo(GameObject obj, Hashtable h)
    {
        Vector3 e = obj.transform.eulerAngles;
        Add(obj, "rotate", h, new Vector3(Convert.ToSingle(Get(h, "x") ?? e.x), Convert.ToSingle(Get(h, "y") ?? e.y), Convert.ToSingle(Get(h, "z") ?? e.z)));
    }

    static float Turn(float from, float to) { return from + ((to - from) % 360 + 540) % 360 - 180; }

    internal static void Step(float deltaTime, float realTime)
    {
        foreach (Tween t in tweens.ToList())
        {
            if (t.obj == null) { tweens.Remove(t); continue; }
            float dt = t.realTime ? realTime : deltaTime;
            if (t.delay > 0) { t.delay -= dt; continue; }
            if (!t.started)
            {
                t.started = true;
                t.from = t.Value;
                if (t.kind == "rotate") t.to = new Vector3(Turn(t.from.x, t.to.x), Turn(t.from.y, t.to.y), Turn(t.from.z, t.to.z));
            }
            t.elapsed += dt;
            float k = t.time <= 0 ? 1 : Math.Min(1, t.elapsed / t.time);
            t.Value = Vector3.Lerp(t.from, t.to, k);
            if (k < 1) continue;
            tweens.Remove(t);
            if (t.onComplete != null && t.target != null) t.target.SendMessage(t.onComplete);
        }
    }

    public static Vector3 PointOnPath(Transform[] path, float percent)
    {
        int n = path.Length - 1, i = Math.Clamp((int)MathF.Floor(percent * n), 0, n - 1);
        float u = percent * n - i;
        Vector3 p0 = path[Math.Max(i - 1, 0)].position, p1 = path[i].position, p2 = path[i + 1].position, p3 = path[Math.Min(i + 2, n)].position;
        return 0.5f * (2 * p1 + (p2 - p0) * u + (2 * p0 - 5 * p1 + 4 * p2 - p3) * (u * u) + (3 * p1 - p0 - 3 * p2 + p3) * (u * u * u));
    }

    public static void PutOnPath(GameObject obj, Transform[] path, float percent) { obj.transform.position = PointOnPath(path, percent); }

    // A gizmo drawn in the editor only: nothing to do here.
    public static void DrawPath(Transform[] path) { }
}
