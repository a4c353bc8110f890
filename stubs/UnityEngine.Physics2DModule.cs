// Stand-in for Unity's 2D physics (UnityEngine.Physics2DModule): bodies that move by velocity or
// MovePosition, box and circle colliders at their object's position, enter and exit messages,
// ray and line casts and circle overlaps. No forces and no push-apart.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        internal Vector2? target;
        public Vector2 velocity;

        public Vector2 position
        {
            get => transform.position;
            set => transform.position = new Vector3(value.x, value.y, transform.position.z);
        }

        public void MovePosition(Vector2 position) => target = position;
    }

    public abstract class Collider2D : Behaviour
    {
        static int ids;
        internal readonly int id = ++ids;
        public bool isTrigger;
        public Vector2 offset;

        internal Vector2 Center => (Vector2)transform.position + offset;
        internal abstract bool Overlaps(Vector2 center, float radius);
        internal abstract bool Overlaps(Collider2D other);

        /// <summary>Distance along a unit direction to where the segment enters the shape (0 from inside), or -1.</summary>
        internal abstract float Cast(Vector2 origin, Vector2 direction, float maxDistance);
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);

        internal override bool Overlaps(Vector2 center, float radius)
        {
            Vector2 c = Center;
            float dx = Math.Max(Math.Abs(center.x - c.x) - size.x / 2, 0), dy = Math.Max(Math.Abs(center.y - c.y) - size.y / 2, 0);
            return dx * dx + dy * dy < radius * radius || (dx == 0 && dy == 0);
        }

        internal override bool Overlaps(Collider2D other)
        {
            if (other is BoxCollider2D box)
                return Math.Abs(Center.x - box.Center.x) < (size.x + box.size.x) / 2
                    && Math.Abs(Center.y - box.Center.y) < (size.y + box.size.y) / 2;
            return other.Overlaps(this);
        }

        internal override float Cast(Vector2 origin, Vector2 direction, float maxDistance)
        {
            double tMin = 0, tMax = maxDistance;
            float[] o = { origin.x, origin.y }, d = { direction.x, direction.y };
            float[] lo = { Center.x - size.x / 2, Center.y - size.y / 2 }, hi = { Center.x + size.x / 2, Center.y + size.y / 2 };
            for (int i = 0; i < 2; i++)
            {
                if (Math.Abs(d[i]) < 1e-9)
                {
                    if (o[i] < lo[i] || o[i] > hi[i]) return -1;
                    continue;
                }
                double t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
                tMin = Math.Max(tMin, Math.Min(t1, t2));
                tMax = Math.Min(tMax, Math.Max(t1, t2));
                if (tMin > tMax) return -1;
            }
            return (float)tMin;
        }
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;

        internal override bool Overlaps(Vector2 center, float r) => Vector2.Distance(center, Center) < radius + r;
        internal override bool Overlaps(Collider2D other) => other.Overlaps(Center, radius);

        internal override float Cast(Vector2 origin, Vector2 direction, float maxDistance)
        {
            Vector2 m = origin - Center;
            float b = m.x * direction.x + m.y * direction.y, c = m.x * m.x + m.y * m.y - radius * radius;
            if (c <= 0) return 0;
            float disc = b * b - c;
            if (b > 0 || disc < 0) return -1;
            float t = -b - (float)Math.Sqrt(disc);
            return t <= maxDistance ? t : -1;
        }
    }

    /// <summary>
    /// Only gameObject is carried here; Unity's Collision2D also gives the colliders, contact
    /// points and relative velocity.
    /// </summary>
    public class Collision2D
    {
        public GameObject gameObject { get; internal set; }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }
        public Vector2 point { get; internal set; }
    }

    public static class Physics2D
    {
        static readonly HashSet<(int, int)> ignored = new HashSet<(int, int)>();
        static Dictionary<(int, int), (Collider2D a, Collider2D b)> contacts = new Dictionary<(int, int), (Collider2D, Collider2D)>();

        static (int, int) Key(Collider2D a, Collider2D b) => a.id < b.id ? (a.id, b.id) : (b.id, a.id);

        public static void IgnoreCollision(Collider2D collider1, Collider2D collider2, bool ignore = true)
        {
            if (ignore) ignored.Add(Key(collider1, collider2));
            else ignored.Remove(Key(collider1, collider2));
        }

        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance = float.PositiveInfinity, int layerMask = ~4)
        {
            Vector2 dir = direction.normalized;
            RaycastHit2D best = new RaycastHit2D();
            float nearest = float.PositiveInfinity;
            foreach (Collider2D c in Colliders())
            {
                if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
                float t = c.Cast(origin, dir, distance);
                if (t >= 0 && t < nearest)
                {
                    nearest = t;
                    // Only collider and point are filled in; Unity's hit also carries distance,
                    // normal and fraction.
                    best = new RaycastHit2D { collider = c, point = origin + dir * t };
                }
            }
            return best;
        }

        public static RaycastHit2D Linecast(Vector2 start, Vector2 end, int layerMask = ~4) =>
            Raycast(start, end - start, Vector2.Distance(start, end), layerMask);

        /// <summary>
        /// No layer mask is taken or checked here, unlike Unity, whose default mask skips colliders
        /// on the Ignore Raycast layer.
        /// </summary>
        public static Collider2D[] OverlapCircleAll(Vector2 point, float radius) =>
            Colliders().Where(c => c.Overlaps(point, radius)).ToArray();

        static Collider2D[] Colliders() =>
            Host.World().Where(go => go.activeInHierarchy).SelectMany(go => go.components.OfType<Collider2D>()).Where(c => c.enabled).ToArray();

        internal static void Reset()
        {
            ignored.Clear();
            contacts.Clear();
        }

        /// <summary>Moves the bodies, then sends enter messages for new overlaps and exit messages for ended ones.</summary>
        internal static void Simulate()
        {
            float step = Time.fixedDeltaTime * Time.timeScale;
            foreach (GameObject go in Host.World())
                if (go.activeInHierarchy && go.GetComponent<Rigidbody2D>() is Rigidbody2D rb)
                {
                    rb.position = rb.target ?? rb.position + rb.velocity * step;
                    rb.target = null;
                }

            Collider2D[] all = Colliders();
            var now = new Dictionary<(int, int), (Collider2D a, Collider2D b)>();
            for (int i = 0; i < all.Length; i++)
                for (int j = i + 1; j < all.Length; j++)
                {
                    Collider2D a = all[i], b = all[j];
                    if (a.gameObject == b.gameObject || ignored.Contains(Key(a, b))) continue;
                    if (a.GetComponent<Rigidbody2D>() == null && b.GetComponent<Rigidbody2D>() == null) continue;
                    if (a.Overlaps(b)) now[Key(a, b)] = (a, b);
                }

            var before = contacts;
            contacts = now;
            foreach (var pair in now)
                if (!before.ContainsKey(pair.Key)) Touch(pair.Value.a, pair.Value.b, "Enter");
            // Pairs with a trigger get no exit message in this stub, unlike Unity, which sends
            // OnTriggerExit2D when they part.
            foreach (var pair in before)
                if (!now.ContainsKey(pair.Key) && !pair.Value.a.isTrigger && !pair.Value.b.isTrigger)
                    Touch(pair.Value.a, pair.Value.b, "Exit");
        }

        static void Touch(Collider2D a, Collider2D b, string phase)
        {
            foreach (var (self, other) in new[] { (a, b), (b, a) })
            {
                if (self.destroyed || other.destroyed) continue;
                object arg = a.isTrigger || b.isTrigger ? other : (object)new Collision2D { gameObject = other.gameObject };
                string message = (a.isTrigger || b.isTrigger ? "OnTrigger" : "OnCollision") + phase + "2D";
                foreach (MonoBehaviour mb in self.gameObject.components.OfType<MonoBehaviour>().ToArray())
                    Messages.Send(mb, message, arg);
            }
        }
    }
}
