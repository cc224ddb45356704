// Stand-in for UnityEngine.HideFlags: objects kept out of the host's listings.
namespace UnityEngine
{
    public enum HideFlags
    {
        None = 0,
        HideInHierarchy = 1,
        HideAndDontSave = 61
    }
}
