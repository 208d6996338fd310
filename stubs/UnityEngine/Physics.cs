// Stand-in for the engine's physics: colliders with world-space bounds, the character
// controller that walks on the ground plane y = 0, and raycasts against collider bounds.
// Trigger messages are sent by Engine's physics step.
using System;

namespace UnityEngine
{
    /// <summary>
    /// Axis-aligned boxes, colliders and a raycast that tests each enabled collider on an active
    /// object and keeps the nearest entry within maxDistance.
    /// </summary>
    public struct Bounds
    {
        public Vector3 min, max;

        /// <summary>
        /// The second argument is the half-size here, whereas Unity's Bounds constructor takes the
        /// full size.
        /// </summary>
        public Bounds(Vector3 center, Vector3 extents)
        {
            min = center - extents;
            max = center + extents;
        }

        public bool Intersects(Bounds o)
        {
            return min.x <= o.max.x && max.x >= o.min.x && min.y <= o.max.y && max.y >= o.min.y && min.z <= o.max.z && max.z >= o.min.z;
        }

        // Distance along the ray to where it enters the box; a ray that starts inside enters nothing.
        internal bool Enter(Vector3 origin, Vector3 dir, out float distance)
        {
            float near = float.NegativeInfinity, far = float.PositiveInfinity;
            float[] o = { origin.x, origin.y, origin.z }, d = { dir.x, dir.y, dir.z };
            float[] lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(d[i]) < 1e-6f)
                {
                    if (o[i] < lo[i] || o[i] > hi[i]) { distance = 0; return false; }
                    continue;
                }
                float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            distance = near;
            return near > 0 && near <= far;
        }
    }

    public abstract class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        public abstract Bounds bounds { get; }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        public override Bounds bounds
        {
            get
            {
                Quaternion r = transform.rotation;
                Vector3 a = r * new Vector3(size.x / 2, 0, 0), b = r * new Vector3(0, size.y / 2, 0), c = r * new Vector3(0, 0, size.z / 2);
                var extents = new Vector3(Math.Abs(a.x) + Math.Abs(b.x) + Math.Abs(c.x), Math.Abs(a.y) + Math.Abs(b.y) + Math.Abs(c.y), Math.Abs(a.z) + Math.Abs(b.z) + Math.Abs(c.z));
                return new Bounds(transform.position + r * center, extents);
            }
        }
    }

    public class CharacterController : Collider
    {
        public Vector3 center;
        public bool isGrounded;

        // A character-sized box: one unit across, two high.
        public override Bounds bounds { get { return new Bounds(transform.position + center, new Vector3(0.5f, 1, 0.5f)); } }

        public void Move(Vector3 motion)
        {
            Vector3 p = transform.position + motion;
            isGrounded = p.y <= 0;
            if (isGrounded) p.y = 0;
            transform.position = p;
        }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public float distance;
    }

    public static class Physics
    {
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance)
        {
            hit = new RaycastHit { distance = maxDistance };
            Vector3 dir = direction.normalized;
            foreach (Collider c in Engine.colliders)
                if (c.enabled && c.gameObject.activeInHierarchy && c.bounds.Enter(origin, dir, out float d) && d <= hit.distance)
                    hit = new RaycastHit { collider = c, distance = d };
            return hit.collider != null;
        }
    }
}
