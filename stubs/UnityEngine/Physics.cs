// Stand-in for Unity's physics, plain: colliders are boxes in world space (rotation ignored).
// CharacterController.Move stops at solid colliders axis by axis; triggers send OnTriggerEnter to both
// objects when an overlap starts; Raycast tests a ray against the boxes.
using System.Collections.Generic;

namespace UnityEngine
{
    public abstract class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        internal int id;

        internal abstract void Box(out Vector3 min, out Vector3 max);
        internal bool Live { get { return enabled && !destroyed && gameObject.activeInHierarchy; } }

        internal static bool Overlap(Vector3 aMin, Vector3 aMax, Vector3 bMin, Vector3 bMax)
        {
            return aMin.x < bMax.x && aMax.x > bMin.x && aMin.y < bMax.y && aMax.y > bMin.y && aMin.z < bMax.z && aMax.z > bMin.z;
        }

        // A vector's component along axis 0 (x), 1 (y) or 2 (z).
        internal static float Get(Vector3 v, int a) { return a == 0 ? v.x : a == 1 ? v.y : v.z; }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        internal override void Box(out Vector3 min, out Vector3 max)
        {
            Vector3 s = transform.lossyScale;
            Vector3 c = transform.position + Vector3.Scale(center, s);
            Vector3 half = new Vector3(Mathf.Abs(size.x * s.x), Mathf.Abs(size.y * s.y), Mathf.Abs(size.z * s.z)) / 2;
            min = c - half;
            max = c + half;
        }
    }

    public class ControllerColliderHit
    {
        public Collider collider;
    }

    public class CharacterController : Collider
    {
        public Vector3 center;
        public float radius = 0.5f;
        public float height = 2f;
        public bool isGrounded { get; private set; }

        internal override void Box(out Vector3 min, out Vector3 max)
        {
            Vector3 c = transform.position + center;
            Vector3 half = new Vector3(radius, Mathf.Abs(height) < 2 * radius ? radius : height / 2, radius);
            min = c - half;
            max = c + half;
        }

        // Moves along y, x and z in turn; a solid collider in the way stops that axis at its face
        // (or, where the two already overlap, holds that axis), and is reported once as a hit.
        public void Move(Vector3 motion)
        {
            var hits = new List<Collider>();
            isGrounded = false;
            for (int axis = 0; axis < 3; axis++)
            {
                // Move climbs no steps or slopes: a raised face blocks the horizontal axis, where
                // Unity's stepOffset and slopeLimit can lift the controller over it.
                int a = axis == 0 ? 1 : axis == 1 ? 0 : 2;
                float d = Get(motion, a);
                if (d == 0f) continue;
                Box(out Vector3 min, out Vector3 max);
                foreach (Collider c in Physics.colliders)
                {
                    if (c == this || c.isTrigger || !c.Live || c.gameObject == gameObject) continue;
                    c.Box(out Vector3 cMin, out Vector3 cMax);
                    if (!Overlap(Shift(min, a, d), Shift(max, a, d), cMin, cMax)) continue;
                    if (!hits.Contains(c)) hits.Add(c);
                    if (Overlap(min, max, cMin, cMax)) d = 0f;
                    else d = d > 0 ? Get(cMin, a) - Get(max, a) : Get(cMax, a) - Get(min, a);
                    if (a == 1 && Get(motion, 1) < 0) isGrounded = true;
                }
                transform.position = Shift(transform.position, a, d);
            }
            foreach (Collider c in hits)
                gameObject.Send("OnControllerColliderHit", new ControllerColliderHit { collider = c }, true, false);
        }

        static Vector3 Shift(Vector3 v, int a, float d)
        {
            if (a == 0) v.x += d; else if (a == 1) v.y += d; else v.z += d;
            return v;
        }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
    }

    public static class Physics
    {
        internal static List<Collider> colliders = new List<Collider>();
        internal static int ids;
        internal static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        // Trigger overlaps that started this frame, found by sorting the boxes along z.
        internal static void Step()
        {
            colliders.RemoveAll(c => c.destroyed);
            var live = new List<(Collider c, Vector3 min, Vector3 max)>();
            foreach (Collider c in colliders)
                if (c.Live) { c.Box(out Vector3 min, out Vector3 max); live.Add((c, min, max)); }
            live.Sort((p, q) => p.min.z.CompareTo(q.min.z));
            var now = new HashSet<(Collider, Collider)>();
            var started = new List<(Collider, Collider)>();
            for (int i = 0; i < live.Count; i++)
                for (int j = i + 1; j < live.Count && live[j].min.z < live[i].max.z; j++)
                {
                    var p = live[i];
                    var q = live[j];
                    // Neither object needs a Rigidbody here; Unity sends trigger messages only
                    // where one of the two has one.
                    if (!p.c.isTrigger && !q.c.isTrigger || p.c.gameObject == q.c.gameObject) continue;
                    if (!Collider.Overlap(p.min, p.max, q.min, q.max)) continue;
                    var pair = p.c.id < q.c.id ? (p.c, q.c) : (q.c, p.c);
                    now.Add(pair);
                    if (!touching.Contains(pair)) started.Add(pair);
                }
            touching = now;
            // Only OnTriggerEnter is sent. A pair that stops overlapping just drops out of
            // touching, with no OnTriggerExit or OnTriggerStay as Unity would send.
            foreach (var (a, b) in started)
            {
                if (!a.Live || !b.Live) continue;
                a.gameObject.Send("OnTriggerEnter", b, true, false);
                if (a.Live && b.Live) b.gameObject.Send("OnTriggerEnter", a, true, false);
            }
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            Vector3 dir = direction.normalized;
            float best = maxDistance;
            foreach (Collider c in colliders)
            {
                if (!c.Live) continue;
                c.Box(out Vector3 min, out Vector3 max);
                // near starts at 0, so a ray whose origin is inside a box hits it at the origin.
                // Unity's Raycast skips a collider that contains the origin.
                float near = 0f, far = best;
                bool miss = false;
                for (int a = 0; a < 3 && !miss; a++)
                {
                    float o = Collider.Get(origin, a), d = Collider.Get(dir, a), lo = Collider.Get(min, a), hi = Collider.Get(max, a);
                    if (Mathf.Abs(d) < 1e-8f) { miss = o < lo || o > hi; continue; }
                    float t1 = (lo - o) / d, t2 = (hi - o) / d;
                    if (t1 > t2) { float t = t1; t1 = t2; t2 = t; }
                    if (t1 > near) near = t1;
                    if (t2 < far) far = t2;
                    miss = near > far;
                }
                if (miss || near >= best) continue;
                best = near;
                hitInfo = new RaycastHit { collider = c, point = origin + dir * near };
            }
            return hitInfo.collider != null;
        }
    }
}
