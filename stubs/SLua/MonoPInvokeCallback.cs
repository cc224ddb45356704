// Stand-in for the MonoPInvokeCallback attribute that SLua's wrappers carry (needed by ahead-of-time builds; only a marker here).
using System;

namespace SLua
{
    [AttributeUsage(AttributeTargets.Method)]
    public class MonoPInvokeCallbackAttribute : Attribute
    {
        public MonoPInvokeCallbackAttribute(Type type) { }
    }
}
