// Stand-in for the iTween tweening library: MoveTo moves an object's world x/y over scaled time with an ease.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween
{
    public enum EaseType { linear, easeInOutQuad }

    internal class Tween
    {
        public GameObject target;
        public float? x, y;
        public float time, delay, elapsed;
        public EaseType ease;
        public Vector3 from;
        public bool begun;
    }

    internal static readonly List<Tween> tweens = new List<Tween>();

    public static Hashtable Hash(params object[] args)
    {
        var table = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
        return table;
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        float? Get(string key) { return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : (float?)null; }
        // Reads only x, y, time, delay and easeType, and falls back to a linear ease; iTween also
        // takes z, position and other keys, and defaults to easeOutExpo.
        var tween = new Tween
        {
            target = target, x = Get("x"), y = Get("y"), time = Get("time") ?? 1, delay = Get("delay") ?? 0,
            ease = args["easeType"] is EaseType e ? e : EaseType.linear
        };
        tweens.RemoveAll(t => t.target == target);
        tweens.Add(tween);
        if (tween.time <= 0 && tween.delay <= 0) Step(tween, 0);
    }

    internal static void Advance()
    {
        foreach (var t in tweens.ToArray()) Step(t, Time.deltaTime);
    }

    static void Step(Tween t, float dt)
    {
        if (!t.target)
        {
            tweens.Remove(t);
            return;
        }
        t.elapsed += dt;
        if (t.elapsed < t.delay) return;
        var tr = t.target.transform;
        if (!t.begun)
        {
            t.begun = true;
            t.from = tr.position;
        }
        float k = t.time <= 0 ? 1 : Mathf.Clamp01((t.elapsed - t.delay) / t.time);
        if (t.ease == EaseType.easeInOutQuad) k = k < 0.5f ? 2 * k * k : 1 - 2 * (1 - k) * (1 - k);
        var p = tr.position;
        if (t.x.HasValue) p.x = t.from.x + (t.x.Value - t.from.x) * k;
        if (t.y.HasValue) p.y = t.from.y + (t.y.Value - t.from.y) * k;
        tr.position = p;
        if (k >= 1) tweens.Remove(t);
    }
}
