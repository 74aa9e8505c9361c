// A stand-in for the Unity engine: ray and box casts against the colliders' boxes. No rendering,
// physics simulation or audio output.
using System;
using System.Linq;

namespace UnityEngine
{
    public struct RaycastHit2D
    {
        public Collider2D collider;
    }

    public static class Physics2D
    {
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance) =>
            cast(origin, default, direction, distance, ~0);

        public static RaycastHit2D BoxCast(Vector2 origin, Vector2 size, float angle, Vector2 direction, float distance, int layerMask) =>
            cast(origin, size, direction, distance, layerMask);

        /// <summary>The nearest box (position ± size/2) that a box of this size, moved from origin, meets
        /// within distance; a box that holds the origin is skipped.</summary>
        static RaycastHit2D cast(Vector2 origin, Vector2 size, Vector2 direction, float distance, int layerMask)
        {
            var hit = new RaycastHit2D();
            float nearest = float.MaxValue;
            foreach (var o in Engine.objects.Where(o => o.activeInHierarchy && (layerMask >> o.layer & 1) == 1))
                foreach (var c in o.components.OfType<Collider2D>().Where(c => c.enabled && !c.isTrigger))
                {
                    Vector2 low = (Vector2)o.transform.position - c.size / 2, high = low + c.size;
                    if (origin.x >= low.x && origin.x <= high.x && origin.y >= low.y && origin.y <= high.y)
                        continue;
                    float along = reach(origin, direction.normalized, low - size / 2, high + size / 2);
                    if (along <= distance && along < nearest)
                    {
                        nearest = along;
                        hit.collider = c;
                    }
                }
            return hit;
        }

        /// <summary>How far along direction the point first enters the box, or MaxValue.</summary>
        static float reach(Vector2 origin, Vector2 direction, Vector2 low, Vector2 high)
        {
            float enter = 0, leave = float.MaxValue;
            bool axis(float from, float step, float min, float max)
            {
                if (step == 0)
                    return from >= min && from <= max;
                float a = (min - from) / step, b = (max - from) / step;
                enter = Math.Max(enter, Math.Min(a, b));
                leave = Math.Min(leave, Math.Max(a, b));
                return true;
            }
            bool open = axis(origin.x, direction.x, low.x, high.x) & axis(origin.y, direction.y, low.y, high.y);
            return open && enter <= leave ? enter : float.MaxValue;
        }
    }
}
