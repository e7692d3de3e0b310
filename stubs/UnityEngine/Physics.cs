// Stand-in for the Unity engine (not Unity): bodies and box colliders with trigger contacts and ray
// casts; no gravity and no collision response.
using System;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;

        /// <summary>
        /// In this stub only Impulse changes velocity, as if mass were 1; Unity divides by the
        /// body's mass and also applies Force mode over the physics step.
        /// </summary>
        public void AddForce(Vector2 force, ForceMode2D mode)
        {
            if (mode == ForceMode2D.Impulse) velocity = velocity + force;
        }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        public virtual Bounds bounds { get { return new Bounds { center = transform.position }; } }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        public Vector2 offset;

        // The box is the position plus offset, its size times the absolute scale.
        public override Bounds bounds
        {
            get
            {
                Vector3 scale = transform.localScale;
                return new Bounds { center = transform.position + (Vector3)offset, extents = new Vector3(Math.Abs(size.x * scale.x) / 2, Math.Abs(size.y * scale.y) / 2, 0) };
            }
        }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public Vector2 point;
        public float distance;
        public static implicit operator bool(RaycastHit2D hit) { return !(hit.collider is null); }
    }

    public static class Physics2D
    {
        // The nearest collider of a masked layer that the ray crosses within distance.
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            Vector2 d = direction.normalized;
            RaycastHit2D best = new RaycastHit2D();
            foreach (Collider2D col in Engine.Colliders())
            {
                if ((layerMask & (1 << col.gameObject.layer)) == 0) continue;
                Bounds b = col.bounds;
                float near = 0, far = distance;
                if (!Slab(origin.x, d.x, b.min.x, b.max.x, ref near, ref far) || !Slab(origin.y, d.y, b.min.y, b.max.y, ref near, ref far)) continue;
                if (best.collider is null || near < best.distance) best = new RaycastHit2D { collider = col, distance = near, point = origin + d * near };
            }
            return best;
        }

        static bool Slab(float origin, float dir, float min, float max, ref float near, ref float far)
        {
            if (dir == 0) return origin >= min && origin <= max;
            float a = (min - origin) / dir, b = (max - origin) / dir;
            near = Math.Max(near, Math.Min(a, b));
            far = Math.Min(far, Math.Max(a, b));
            return near <= far;
        }
    }
}
