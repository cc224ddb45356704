// Stand-in for SLua's LuaCSFunction: a C# function called from Lua; it answers (true, results...) or (false, message).
using System;

namespace LuaInterface
{
    public delegate int LuaCSFunction(IntPtr l);
}
