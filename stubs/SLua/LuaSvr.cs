// Stand-in for SLua's LuaSvr: makes a Lua state, registers every [LuaBinder] list of the loaded
// assemblies (lower order first), then each [CustomLuaClass] class without a wrapper, and runs scripts in it.
using System;
using System.Linq;
using System.Reflection;

namespace SLua
{
    public class LuaSvr
    {
        public readonly LuaState luaState = new LuaState();

        public LuaSvr()
        {
            var binders = from a in AppDomain.CurrentDomain.GetAssemblies()
                          from t in a.GetTypes()
                          let b = t.GetCustomAttribute<LuaBinderAttribute>()
                          where b != null
                          orderby b.order
                          select t;
            foreach (Type t in binders)
                foreach (Action<IntPtr> reg in (Action<IntPtr>[])t.GetMethod("GetBindList").Invoke(null, null))
                    reg(luaState.L);
            foreach (Type t in from a in AppDomain.CurrentDomain.GetAssemblies() from t in a.GetTypes() where t.IsDefined(typeof(CustomLuaClassAttribute), false) select t)
                luaState.metaName(luaState.lua, t);
        }

        /// <summary>Runs a chunk of Lua source and answers its first result.</summary>
        public object doString(string chunk) { return luaState.doString(chunk); }

        /// <summary>Runs a Lua file and answers its first result.</summary>
        public object start(string path) { return luaState.doFile(path); }
    }
}
