// Stand-in for SLua's LuaDelegate: a Lua function held by C#, with the C# delegate made for it (d).
using System;
using System.Collections.Generic;
using KeraLua;

namespace SLua
{
    public class LuaDelegate
    {
        /// <summary>The C# delegate that calls this function, kept so the same function always gives the same delegate.</summary>
        public Delegate d;
        /// <summary>The delegates made for it by type where reflected members ask for one, so removing a listener finds it.</summary>
        internal readonly Dictionary<Type, Delegate> made = new Dictionary<Type, Delegate>();
        readonly LuaState state;
        internal readonly int reference;

        internal LuaDelegate(LuaState state, int reference)
        {
            this.state = state;
            this.reference = reference;
        }

        /// <summary>
        /// Calls the function with the nArgs values on top of the main stack, errFunc being the slot of
        /// pushTry's handler; results stay on the stack. A Lua error is logged and answers false.
        /// </summary>
        public bool pcall(int nArgs, int errFunc)
        {
            Lua L = state.lua;
            L.RawGetInteger(LuaRegistry.Index, reference);
            L.Insert(-nArgs - 1);
            if (L.PCall(nArgs, -1, errFunc) == LuaStatus.OK) return true;
            UnityEngine.Debug.LogError(L.ToString(-1, false));
            return false;
        }

        /// <summary>Calls the function with these arguments (the delegates LuaReflected makes call this).</summary>
        internal void call(object[] args)
        {
            int error = LuaObject.pushTry(state.L);
            foreach (object a in args) state.push(state.lua, a);
            pcall(args.Length, error);
            state.lua.SetTop(error - 1);
        }
    }
}
