// Stand-in for UnityEngine.RaycastHit: the collider a ray hit first.
namespace UnityEngine
{
    public struct RaycastHit
    {
        public Collider collider { get; internal set; }

        internal float distance;
    }
}
