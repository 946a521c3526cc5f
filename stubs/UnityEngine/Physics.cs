// Stand-in for part of the Unity engine: Ray, RaycastHit, Collider, Physics and Camera (flat, screen = world).
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
    }

    /// <summary>A rectangle of the given size centred on its transform's world position (x, y only).</summary>
    public class Collider : Component
    {
        public Vector3 size = new Vector3(100f, 100f, 0f);
        public bool enabled = true;

        internal bool Contains(float x, float y)
        {
            Vector3 p = transform.position;
            return Mathf.Abs(x - p.x) <= Mathf.Abs(size.x) / 2f && Mathf.Abs(y - p.y) <= Mathf.Abs(size.y) / 2f;
        }
    }

    public static class Physics
    {
        /// <summary>
        /// Hits the most recently created enabled, live collider whose rectangle contains origin.x, origin.y
        /// (edges included); the direction is ignored.
        /// </summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit)
        {
            List<Collider> colliders = Engine.colliders;
            for (int i = colliders.Count - 1; i >= 0; i--)
            {
                Collider c = colliders[i];
                if (c.destroyed || !c.enabled || !c.go.live || !c.Contains(origin.x, origin.y)) continue;
                hit = new RaycastHit { collider = c, point = new Vector3(origin.x, origin.y, c.transform.position.z) };
                return true;
            }
            hit = default;
            return false;
        }
    }

    /// <summary>Screen and world coordinates are the same.</summary>
    public class Camera : Behaviour
    {
        public Ray ScreenPointToRay(Vector3 position) => new Ray(new Vector3(position.x, position.y, -10f), new Vector3(0f, 0f, 1f));
        public Vector3 WorldToScreenPoint(Vector3 position) => position;
        public Vector3 ScreenToWorldPoint(Vector3 position) => position;
    }
}
