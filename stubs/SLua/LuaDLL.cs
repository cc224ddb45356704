// Stand-in for SLua's LuaDLL: the Lua C API calls the wrappers make, over KeraLua.
using System;
using KeraLua;

namespace LuaInterface
{
    public static class LuaDLL
    {
        /// <summary>Throws (and so, inside a wrapper, raises a Lua error) when the value at p is not of type t.</summary>
        public static void luaL_checktype(IntPtr l, int p, LuaTypes t)
        {
            Lua L = Lua.FromIntPtr(l);
            if ((int)L.Type(p) != (int)t)
                throw new ArgumentException(string.Format("bad argument #{0} ({1} expected, got {2})", p, L.TypeName((LuaType)t), L.TypeName(p)));
        }

        public static void lua_settop(IntPtr l, int top) { Lua.FromIntPtr(l).SetTop(top); }
    }
}
