// Stand-in for UnityEngine's 2D physics: box colliders, trigger enter/exit checks, OverlapPoint, a plain Rigidbody2D.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        public Vector2 offset;
        public bool isTrigger;
        internal virtual Vector2 Size => Vector2.one;

        public Bounds bounds
        {
            get
            {
                var s = transform.lossyScale;
                // The box is scaled but never turns with the transform's rotation; Unity's
                // collider bounds enclose the rotated shape.
                return new Bounds(transform.TransformPoint(offset), new Vector3(Size.x * Mathf.Abs(s.x), Size.y * Mathf.Abs(s.y), 0));
            }
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = Vector2.one;
        internal override Vector2 Size => size;
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float mass = 1;
        public void AddForce(Vector2 force) { velocity += force / mass * Time.fixedDeltaTime; }
    }

    public static class Physics2D
    {
        internal static readonly HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        static List<Collider2D> Colliders()
        {
            var list = new List<Collider2D>();
            foreach (var go in EngineHost.SceneObjects())
                foreach (var c in go.components)
                    if (c is Collider2D col && col.enabled) list.Add(col);
            return list;
        }

        public static Collider2D OverlapPoint(Vector2 point)
        {
            Collider2D best = null;
            foreach (var c in Colliders())
            {
                var b = c.bounds;
                if (b.Contains(point) && (best == null || b.size.x * b.size.y < best.bounds.size.x * best.bounds.size.y)) best = c;
            }
            return best;
        }

        internal static void CheckTriggers()
        {
            var cols = Colliders();
            var alive = new HashSet<Collider2D>(cols);
            var boxes = cols.ConvertAll(c => c.bounds);
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < cols.Count; i++)
                for (int j = i + 1; j < cols.Count; j++)
                {
                    // Any enabled pair that includes a trigger is tested without needing a
                    // Rigidbody2D, unlike Unity, which sends trigger messages only when one of the
                    // two has one.
                    if (!(cols[i].isTrigger || cols[j].isTrigger) || !boxes[i].Intersects(boxes[j])) continue;
                    Collider2D a = cols[i].id < cols[j].id ? cols[i] : cols[j], b = a == cols[i] ? cols[j] : cols[i];
                    if (a.gameObject.Root != b.gameObject.Root) now.Add((a, b));
                }
            foreach (var (a, b) in now)
                if (!touching.Contains((a, b))) Tell(a, b, "OnTriggerEnter2D");
            foreach (var (a, b) in touching)
                if (!now.Contains((a, b)) && alive.Contains(a) && alive.Contains(b)) Tell(a, b, "OnTriggerExit2D");
            touching.Clear();
            touching.UnionWith(now);
        }

        static void Tell(Collider2D a, Collider2D b, string message)
        {
            foreach (var c in a.gameObject.components.ToArray())
                if (c is MonoBehaviour mb) EngineHost.Send(mb, message, b);
            foreach (var c in b.gameObject.components.ToArray())
                if (c is MonoBehaviour mb) EngineHost.Send(mb, message, a);
        }
    }
}
