// Stand-in for the Unity engine: plain 2D colliders, ray casts and rigid bodies. No physics
// simulation: nothing is moved by a velocity.
using System;

namespace UnityEngine
{
    /// <summary>A box from the object's position, offset, size and scale.</summary>
    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 size = new Vector2(1, 1);
        public Vector2 offset;

        internal (Vector3 center, Vector2 half) Box()
        {
            Vector3 s = transform.lossyScale;
            return (transform.TransformPoint(offset), new Vector2(Math.Abs(size.x * s.x) / 2, Math.Abs(size.y * s.y) / 2));
        }

        internal bool Overlaps(Collider2D other)
        {
            var (a, ha) = Box();
            var (b, hb) = other.Box();
            return Math.Abs(a.x - b.x) < ha.x + hb.x && Math.Abs(a.y - b.y) < ha.y + hb.y;
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 center { get => offset; set => offset = value; }
    }

    public class CapsuleCollider2D : Collider2D { }

    /// <summary>AddForce adds force / mass x 0.02 to the velocity; nothing is moved by it.</summary>
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float mass = 1;

        public void AddForce(Vector2 force) => velocity = new Vector2(velocity.x + force.x / mass * 0.02f, velocity.y + force.y / mass * 0.02f);
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
    }

    public static class Physics2D
    {
        /// <summary>The first collider on a layer of layerMask that the segment crosses.</summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            var hit = new RaycastHit2D();
            float best = float.MaxValue;
            float[] o = { origin.x, origin.y }, d = { direction.x / direction.magnitude, direction.y / direction.magnitude };
            foreach (Collider2D c in Engine.Colliders())
            {
                if ((layerMask & 1 << c.gameObject.layer) == 0) continue;
                var (center, half) = c.Box();
                float near = 0, far = distance;
                float[] lo = { center.x - half.x, center.y - half.y }, hi = { center.x + half.x, center.y + half.y };
                for (int i = 0; i < 2 && near <= far; i++)
                {
                    if (d[i] == 0)
                    {
                        if (o[i] < lo[i] || o[i] > hi[i]) far = -1;
                        continue;
                    }
                    float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                }
                if (near <= far && near < best)
                {
                    best = near;
                    hit.collider = c;
                }
            }
            return hit;
        }
    }
}
