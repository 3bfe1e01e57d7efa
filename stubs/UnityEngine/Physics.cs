// Stand-in for Unity physics: colliders keep their shapes; Physics.Raycast hits box, sphere and capsule colliders for real; nothing is simulated.
using System;
using System.Collections.Generic;

namespace UnityEngine
{

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
        public Bounds bounds { get { var (c, e) = WorldBox(); return new Bounds(c, e * 2f); } }
        internal virtual (Vector3 center, Vector3 extents) LocalBox() => (Vector3.zero, Vector3.zero);
        (Vector3, Vector3) WorldBox()
        {
            var (c, e) = LocalBox(); var m = transform.localToWorldMatrix;
            var wc = m.MultiplyPoint3x4(c);
            var ax = m.MultiplyVector(new Vector3(e.x, 0, 0)); var ay = m.MultiplyVector(new Vector3(0, e.y, 0)); var az = m.MultiplyVector(new Vector3(0, 0, e.z));
            return (wc, new Vector3(Mathf.Abs(ax.x) + Mathf.Abs(ay.x) + Mathf.Abs(az.x), Mathf.Abs(ax.y) + Mathf.Abs(ay.y) + Mathf.Abs(az.y), Mathf.Abs(ax.z) + Mathf.Abs(ay.z) + Mathf.Abs(az.z)));
        }
        // Ray against the collider's box in its own space (spheres and capsules use their bounding box).
        public bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
        {
            hit = default;
            var w2l = transform.worldToLocalMatrix;
            var lo = w2l.MultiplyPoint3x4(ray.origin); var ld = w2l.MultiplyVector(ray.direction);
            var (c, e) = LocalBox();
            var lb = new Bounds(c, e * 2f);
            if (!lb.IntersectRay(new Ray(lo, ld), out float tl)) return false;
            var lp = lo + ld.normalized * tl;
            var wp = transform.TransformPoint(lp);
            float d = Vector3.Distance(ray.origin, wp);
            if (d > maxDistance) return false;
            // The normal is always the reversed ray direction here; Unity gives the surface normal
            // at the hit point.
            hit = new RaycastHit { point = wp, distance = d, collider = this, normal = -ray.direction };
            return true;
        }
    }
    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;
        internal override (Vector3, Vector3) LocalBox() => (center, size * 0.5f);
    }
    public class CapsuleCollider : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;
        public float height { get; set; } = 2f;
        public int direction { get; set; } = 1;
        internal override (Vector3, Vector3) LocalBox() { var e = new Vector3(radius, radius, radius); e[direction] = Mathf.Max(radius, height * 0.5f); return (center, e); }
    }
    public class SphereCollider : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;
        internal override (Vector3, Vector3) LocalBox() => (center, new Vector3(radius, radius, radius));
    }
    public class CharacterController : Collider
    {
        public float radius { get; set; } = 0.5f;
        public float height { get; set; } = 2f;
        public Vector3 center { get; set; }
        /// <summary>
        /// Only adds motion to the position and always returns None; Unity's CharacterController is
        /// stopped by other colliders and reports which sides it touched.
        /// </summary>
        public CollisionFlags Move(Vector3 motion) { transform.position += motion; return CollisionFlags.None; }
        internal override (Vector3, Vector3) LocalBox() => (center, new Vector3(radius, height * 0.5f, radius));
    }
    [Flags] public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4 }

    public class Collider2D : Behaviour
    {
        public bool isTrigger { get; set; }
        public Vector2 offset { get; set; }
        internal virtual Vector2 Size => Vector2.zero;
        public bool OverlapPoint(Vector2 point)
        {
            var l = (Vector2)transform.InverseTransformPoint(point) - offset; var h = Size * 0.5f;
            return Mathf.Abs(l.x) <= h.x && Mathf.Abs(l.y) <= h.y;
        }
    }

    public class BoxCollider2D : Collider2D { public Vector2 size { get; set; } = Vector2.one; internal override Vector2 Size => size; }

    public class Rigidbody : Component
    {
        public float mass { get; set; } = 1f;
        public bool useGravity { get; set; } = true;
        public bool isKinematic { get; set; }
        public Vector3 position { get => transform.position; set => transform.position = value; }
        public Quaternion rotation { get => transform.rotation; set => transform.rotation = value; }
        public void MovePosition(Vector3 p) => transform.position = p;
        /// <summary>
        /// Empty here, and no Rigidbody is simulated: gravity, mass and isKinematic are only
        /// stored, while Unity moves non-kinematic bodies under gravity.
        /// </summary>
        public void Sleep() { }
    }

    public struct RaycastHit
    {
        public Vector3 point { get; set; }
        public Vector3 normal { get; set; }
        public float distance { get; set; }
        public Collider collider { get; set; }
        public Transform transform => collider != null ? collider.transform : null;
    }


    public static class Physics
    {
        internal const int DefaultRaycastLayers = -5;
        public static Vector3 gravity { get; set; } = new Vector3(0f, -9.81f, 0f);
        internal static bool queriesHitTriggers { get; set; } = true;
        static readonly HashSet<(int, int)> s_ignored = new HashSet<(int, int)>();

        public static RaycastHit[] RaycastAll(Ray ray) => RaycastAll(ray.origin, ray.direction, Mathf.Infinity, DefaultRaycastLayers);
        public static RaycastHit[] RaycastAll(Ray ray, float maxDistance) => RaycastAll(ray.origin, ray.direction, maxDistance, DefaultRaycastLayers);
        public static RaycastHit[] RaycastAll(Ray ray, float maxDistance, int layerMask) => RaycastAll(ray.origin, ray.direction, maxDistance, layerMask);
        public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance, int layerMask)
        {
            var ray = new Ray(origin, direction); var l = new List<RaycastHit>();
            foreach (var go in EngineLoop.SceneObjects())
            {
                if (!go.activeInHierarchy || (layerMask & (1 << go.layer)) == 0) continue;
                foreach (var c in go.m_components)
                    if (c is Collider col && Object.Alive(col) && col.enabled && (queriesHitTriggers || !col.isTrigger) && col.Raycast(ray, out var h, maxDistance)) l.Add(h);
            }
            // Hits are sorted nearest first here; Unity gives RaycastAll hits in no set order, so
            // code that relies on this order behaves differently in Unity.
            l.Sort((a, b) => a.distance.CompareTo(b.distance));
            return l.ToArray();
        }
        public static bool Raycast(Ray ray) => Raycast(ray, out _, Mathf.Infinity, DefaultRaycastLayers);
        public static bool Raycast(Ray ray, float maxDistance) => Raycast(ray, out _, maxDistance, DefaultRaycastLayers);
        public static bool Raycast(Ray ray, float maxDistance, int layerMask) => Raycast(ray, out _, maxDistance, layerMask);
        public static bool Raycast(Ray ray, out RaycastHit hit) => Raycast(ray, out hit, Mathf.Infinity, DefaultRaycastLayers);
        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance) => Raycast(ray, out hit, maxDistance, DefaultRaycastLayers);
        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance, int layerMask) { var all = RaycastAll(ray, maxDistance, layerMask); hit = all.Length > 0 ? all[0] : default; return all.Length > 0; }
        public static bool Raycast(Vector3 origin, Vector3 direction) => Raycast(new Ray(origin, direction), out _, Mathf.Infinity, DefaultRaycastLayers);
        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance) => Raycast(new Ray(origin, direction), out _, maxDistance, DefaultRaycastLayers);
        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance, int layerMask) => Raycast(new Ray(origin, direction), out _, maxDistance, layerMask);
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit) => Raycast(new Ray(origin, direction), out hit, Mathf.Infinity, DefaultRaycastLayers);
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance) => Raycast(new Ray(origin, direction), out hit, maxDistance, DefaultRaycastLayers);
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance, int layerMask) => Raycast(new Ray(origin, direction), out hit, maxDistance, layerMask);
    }
}
