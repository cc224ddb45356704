// Stand-in for SLua's LuaBinder attribute: marks a class whose GetBindList() LuaSvr registers, lists in ascending order.
using System;

namespace SLua
{
    [AttributeUsage(AttributeTargets.Class)]
    public class LuaBinderAttribute : Attribute
    {
        public readonly int order;

        public LuaBinderAttribute(int order) { this.order = order; }
    }
}
