// Stand-in for Unity's physics: colliders as world-space boxes and spheres, Physics.RaycastAll against them,
// rigidbodies that fall and take AddForce, OnTriggerEnter / OnCollisionEnter when shapes meet, and a
// particle system whose particles report OnParticleCollision for what lies ahead of it. Plain, not a solver.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
        public Vector3 GetPoint(float d) => origin + direction * d;
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public Vector3 point { get; internal set; }
        public Vector3 normal { get; internal set; }
        public float distance { get; internal set; }
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        public Vector3 center;
        public Rigidbody attachedRigidbody => GetComponentInParent<Rigidbody>();
        internal bool Live => !destroyed && enabled && gameObject.activeInHierarchy;
        internal virtual Vector3 HalfSize => Vector3.one * 0.5f;
        internal Vector3 WorldCenter => transform.TransformPoint(center);
        /// <summary>
        /// Extents are taken along world axes and ignore rotation, so every collider acts as an
        /// axis-aligned box, while Unity's colliders turn with their transform.
        /// </summary>
        internal Vector3 WorldHalf { get { var s = transform.lossyScale; var h = HalfSize; return new Vector3(Math.Abs(h.x * s.x), Math.Abs(h.y * s.y), Math.Abs(h.z * s.z)); } }
    }
    public class BoxCollider : Collider { public Vector3 size = Vector3.one; internal override Vector3 HalfSize => size * 0.5f; }
    public class SphereCollider : Collider { public float radius = 0.5f; internal override Vector3 HalfSize => Vector3.one * radius; }

    public class Collision
    {
        public Collider collider { get; internal set; }
        public GameObject gameObject => collider.gameObject;
        public ContactPoint[] contacts { get; internal set; }
    }
    public struct ContactPoint { public Vector3 point { get; internal set; } }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float mass = 1;
        public bool useGravity = true;
        public bool isKinematic;
        /// <summary>
        /// Velocity changes at once, where Unity applies forces at the next physics step.
        /// </summary>
        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
        {
            float dt = Time.fixedDeltaTime;
            velocity += mode == ForceMode.Impulse ? force / mass : mode == ForceMode.VelocityChange ? force
                : mode == ForceMode.Acceleration ? force * dt : force / mass * dt;
        }
    }

    public class ControllerColliderHit
    {
        public GameObject gameObject { get; internal set; }
    }

    /// <summary>A particle emitter: while active, its particles hit the first collider ahead of it within
    /// six units and report OnParticleCollision to the scripts on the emitter, ten times a second.</summary>
    public class ParticleSystem : Behaviour
    {
        const float Range = 6;
        float next;
        internal override void Tick(float dt)
        {
            if (Time.time < next) return;
            next = Time.time + 0.1f;
            var own = transform.root;
            var hits = Physics.Cast(new Ray(transform.position, transform.forward), Range)
                .Where(h => h.collider.transform.root != own).ToList();
            if (hits.Count > 0) Engine.Send(gameObject, "OnParticleCollision", hits[0].collider.gameObject);
        }
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
        internal static List<Collider> colliders = new List<Collider>();
        internal static List<Rigidbody> bodies = new List<Rigidbody>();
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        static HashSet<(Collider, Collider)> ignored = new HashSet<(Collider, Collider)>();

        internal static void Reset() { colliders.Clear(); bodies.Clear(); touching.Clear(); ignored.Clear(); }

        public static void IgnoreCollision(Collider a, Collider b, bool ignore = true)
        {
            if (ignore) { ignored.Add((a, b)); ignored.Add((b, a)); } else { ignored.Remove((a, b)); ignored.Remove((b, a)); }
        }

        public static RaycastHit[] RaycastAll(Ray ray, float maxDistance = Mathf.Infinity) => Cast(ray, maxDistance).ToArray();

        internal static IEnumerable<RaycastHit> Cast(Ray ray, float max)
        {
            var hits = new List<RaycastHit>();
            foreach (var c in colliders.ToList())
            {
                if (!c.Live) continue;
                float d = c is SphereCollider ? SphereHit(ray, c) : BoxHit(ray, c);
                // normal is the reversed ray direction, not the surface normal Unity reports.
                if (d >= 0 && d <= max) hits.Add(new RaycastHit { collider = c, distance = d, point = ray.GetPoint(d), normal = -ray.direction });
            }
            return hits.OrderBy(h => h.distance);
        }

        static float BoxHit(Ray r, Collider c)
        {
            Vector3 min = c.WorldCenter - c.WorldHalf, max = c.WorldCenter + c.WorldHalf;
            float t0 = 0, t1 = float.MaxValue;
            for (int i = 0; i < 3; i++)
            {
                float o = r.origin[i], d = r.direction[i];
                if (Math.Abs(d) < 1e-8f) { if (o < min[i] || o > max[i]) return -1; continue; }
                float a = (min[i] - o) / d, b = (max[i] - o) / d;
                if (a > b) (a, b) = (b, a);
                t0 = Math.Max(t0, a); t1 = Math.Min(t1, b);
                if (t0 > t1) return -1;
            }
            return t0;
        }

        static float SphereHit(Ray r, Collider c)
        {
            var oc = r.origin - c.WorldCenter; float rad = c.WorldHalf.x;
            float b = Vector3.Dot(oc, r.direction), k = oc.sqrMagnitude - rad * rad;
            // A ray starting inside a sphere hits it at distance 0 here, and BoxHit does the same,
            // while Unity does not report a collider that contains the ray's origin.
            if (k <= 0) return 0;
            float disc = b * b - k;
            if (disc < 0 || b > 0) return -1;
            return -b - (float)Math.Sqrt(disc);
        }

        static bool Overlap(Collider a, Collider b)
        {
            Vector3 d = a.WorldCenter - b.WorldCenter, h = a.WorldHalf + b.WorldHalf;
            return Math.Abs(d.x) <= h.x && Math.Abs(d.y) <= h.y && Math.Abs(d.z) <= h.z;
        }

        internal static void Step(float dt)
        {
            colliders.RemoveAll(c => c.destroyed);
            bodies.RemoveAll(b => b.destroyed);
            foreach (var b in bodies.ToList())
            {
                if (b.isKinematic || !b.gameObject.activeInHierarchy) continue;
                if (b.useGravity) b.velocity += gravity * dt;
                b.transform.position += b.velocity * dt;
            }
            var now = new HashSet<(Collider, Collider)>();
            var live = colliders.Where(c => c.Live).ToList();
            var body = live.ToDictionary(c => c, c => c.attachedRigidbody);
            // Triggers fire here even when neither collider has a rigidbody, which Unity requires,
            // and only enter messages are sent, never exit or stay.
            foreach (var a in live.Where(c => c.isTrigger || body[c] != null))
                foreach (var b in live)
                {
                    if (a == b || ignored.Contains((a, b)) || (body[a] != null && body[a] == body[b])) continue;
                    var key = a.GetHashCode() < b.GetHashCode() ? (a, b) : (b, a);
                    if (now.Contains(key) || !Overlap(a, b)) continue;
                    now.Add(key);
                    if (!touching.Contains(key)) Enter(a, b);
                }
            touching = now;
        }

        static void Enter(Collider a, Collider b)
        {
            if (a.isTrigger || b.isTrigger) { Tell(a, "OnTriggerEnter", b); Tell(b, "OnTriggerEnter", a); return; }
            // Bodies are stopped dead rather than pushed apart or bounced as Unity's solver would.
            foreach (var body in new[] { a.attachedRigidbody, b.attachedRigidbody }) if (body != null && !body.isKinematic) body.velocity = Vector3.zero;
            var point = (a.WorldCenter + b.WorldCenter) * 0.5f;
            Tell(a, "OnCollisionEnter", new Collision { collider = b, contacts = new[] { new ContactPoint { point = point } } });
            Tell(b, "OnCollisionEnter", new Collision { collider = a, contacts = new[] { new ContactPoint { point = point } } });
        }

        static void Tell(Collider c, string message, object arg)
        {
            if (c.destroyed) return;
            Engine.Send(c.gameObject, message, arg);
            var body = c.attachedRigidbody;
            if (body != null && body.gameObject != c.gameObject) Engine.Send(body.gameObject, message, arg);
        }
    }
}
