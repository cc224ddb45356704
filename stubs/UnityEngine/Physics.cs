// Stand-in for UnityEngine.Physics: ray and sphere queries against the enabled colliders of the active
// objects in the scene.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Each query walks every active scene object's enabled colliders, with no layers or triggers.
    /// Raycast keeps the nearest hit, and OverlapSphere keeps any collider whose closest point lies
    /// within radius.
    /// </summary>
    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = new RaycastHit { distance = float.MaxValue };
            foreach (Collider c in Colliders())
                if (c.Intersect(ray, out float d) && d < hitInfo.distance) hitInfo = new RaycastHit { collider = c, distance = d };
            return hitInfo.collider != null;
        }

        public static Collider[] OverlapSphere(Vector3 position, float radius)
        {
            var found = new List<Collider>();
            foreach (Collider c in Colliders())
                if (Vector3.Distance(c.ClosestPoint(position), position) <= radius) found.Add(c);
            return found.ToArray();
        }

        static IEnumerable<Collider> Colliders()
        {
            foreach (GameObject go in Engine.SceneObjects())
                if (go.activeInHierarchy)
                    foreach (Component c in go.components.ToArray())
                        if (c is Collider col && col.enabled && !col.destroyed) yield return col;
        }
    }
}
