// Stand-in for UnityEngine.Collider: a shape that rays (Physics, NGUI's UICamera) and the host's clicks
// hit while it is enabled.
namespace UnityEngine
{
    public abstract class Collider : Component
    {
        public bool enabled = true;

        /// <summary>Distance along the ray to the shape, when the ray meets it.</summary>
        internal abstract bool Intersect(Ray ray, out float distance);

        internal abstract Vector3 ClosestPoint(Vector3 position);
    }
}
