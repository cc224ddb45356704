// Stand-in for SLua's LuaDelegation: turns a Lua function argument into the C# delegate type a wrapper passes on.
using System;
using LuaInterface;

namespace SLua
{
    public static class LuaDelegation
    {
        public static void checkDelegate(IntPtr l, int p, out Action<string> ua)
        {
            LuaDelegate ld;
            LuaObject.checkType(l, p, out ld);
            if (ld.d == null)
            {
                l = LuaState.get(l).L;
                ld.d = (Action<string>)(a1 =>
                {
                    int error = LuaObject.pushTry(l);
                    LuaObject.pushValue(l, a1);
                    ld.pcall(1, error);
                    LuaDLL.lua_settop(l, error - 1);
                });
            }
            ua = (Action<string>)ld.d;
        }
    }
}
