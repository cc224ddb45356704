// Stand-in for UnityEngine.SerializeField: a non-public field the inspector sets.
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }
}
