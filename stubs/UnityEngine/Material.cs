// Stand-in for UnityEngine.Material: a blank named material.
namespace UnityEngine
{
    public class Material : Object { }
}
