// Stand-in for the Unity engine's 2D physics queries (not Unity itself): rays tested for real
// against the BoxCollider2D components in the scene, with layers and the layer mask.
using System;
using System.Linq;

namespace UnityEngine
{
    public class Collider2D : Behaviour { }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        public Vector2 offset;
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public Vector2 point;
        public float distance;
    }

    public static class LayerMask
    {
        /// <summary>The project's layers: the engine's built-in ones and the project's own.</summary>
        private static readonly string[] layers = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "Player", "Obstacle" };

        public static int NameToLayer(string name) { return Array.IndexOf(layers, name); }

        public static int GetMask(params string[] names)
        {
            int mask = 0;
            foreach (string n in names) if (NameToLayer(n) >= 0) mask |= 1 << NameToLayer(n);
            return mask;
        }
    }

    public static class Physics2D
    {
        /// <summary>The nearest box hit by the ray within distance on the mask's layers.</summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            Vector2 dir = direction.normalized;
            RaycastHit2D best = new RaycastHit2D { distance = float.MaxValue };
            foreach (BoxCollider2D box in GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<BoxCollider2D>())
            {
                if (!box.enabled || (layerMask & (1 << box.gameObject.layer)) == 0 || box.gameObject.layer == 2) continue;
                Vector2 center = (Vector2)box.transform.position + box.offset;
                float tMin = 0, tMax = distance;
                if (!Slab(origin.x, dir.x, center.x - box.size.x / 2, center.x + box.size.x / 2, ref tMin, ref tMax)) continue;
                if (!Slab(origin.y, dir.y, center.y - box.size.y / 2, center.y + box.size.y / 2, ref tMin, ref tMax)) continue;
                if (tMin < best.distance) best = new RaycastHit2D { collider = box, distance = tMin, point = origin + dir * tMin };
            }
            return best.collider == null ? new RaycastHit2D() : best;
        }

        private static bool Slab(float o, float d, float min, float max, ref float tMin, ref float tMax)
        {
            if (Math.Abs(d) < 1e-8f) return o >= min && o <= max;
            float t1 = (min - o) / d, t2 = (max - o) / d;
            tMin = Math.Max(tMin, Math.Min(t1, t2));
            tMax = Math.Min(tMax, Math.Max(t1, t2));
            return tMin <= tMax;
        }
    }
}
