// Stand-in for UnityEngine.Assertions: the namespace a file imports; nothing in it is called.
namespace UnityEngine.Assertions
{
    public static class Assert { }
}
