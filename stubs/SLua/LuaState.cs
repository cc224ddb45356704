// Stand-in for SLua's LuaState: one Lua 5.4 state (KeraLua) with the SLua type system loaded, and the
// C# objects that Lua holds as userdata (a handle each, freed when Lua collects the userdata).
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using KeraLua;
using LuaInterface;

namespace SLua
{
    public class LuaState
    {
        // Type tables sit at their dotted global path; each registered type has one metatable that
        // holds its members and names its parent. A C# function answers (true, results...) or
        // (false, message); check turns the latter into an error at the caller's line.
        const string Boot = @"
local reg, free, tostr = ...
local metas, funcs = {}, {}
reg.SLua_metas, reg.SLua_funcs, reg.SLua_try = metas, funcs, debug.traceback
reg.SLua_cache = setmetatable({}, {__mode = 'v'})

local function check(ok, ...)
	if ok then return ... end
	error((...), 2)
end

local function wrap(f) return function(...) return check(f(...)) end end

local function find(M, part, k)
	repeat
		local v = M[part][k]
		if v ~= nil then return v end
		M = metas[M.parent]
	until not M
end

local function accessors(M, m, g, s)
	return function(self, k)
		local f = find(M, m, k)
		if f then return f end
		f = find(M, g, k)
		if f then return check(f(self)) end
		error(M.__name .. ' has no member ' .. tostring(k), 2)
	end, function(self, k, v)
		local f = find(M, s, k)
		if f then return check(f(self, v)) end
		error(M.__name .. '.' .. tostring(k) .. ' cannot be set', 2)
	end
end

local function meta(name, parent)
	local M = {__name = name, parent = parent, __gc = free, __tostring = tostr, methods = {}, get = {}, set = {}, smethods = {}, sget = {}, sset = {}}
	M.__index, M.__newindex = accessors(M, 'methods', 'get', 'set')
	metas[name] = M
	return M
end

reg.SLua_build = function(path, b, name, parent, ctor)
	local T = _G
	for part in path:gmatch('[^.]+') do
		local t = rawget(T, part)
		if t == nil then t = {}; rawset(T, part, t) end
		T = t
	end
	local M = meta(name, parent)
	M.bare = next(b) == nil or nil
	for k, v in pairs(b) do
		if type(v) == 'table' then
			local s = v.inst and '' or 's'
			M[s .. 'get'][k], M[s .. 'set'][k] = v[1], v[2]
		elseif k:sub(-2) == '_s' then
			M.smethods[k:sub(1, -3)] = wrap(v)
		else
			M.methods[k] = wrap(v)
		end
	end
	local S = {}
	S.__index, S.__newindex = accessors(M, 'smethods', 'sget', 'sset')
	if ctor then S.__call = function(...) return check(ctor(...)) end end
	setmetatable(T, S)
end
";
        static readonly Dictionary<IntPtr, LuaState> states = new Dictionary<IntPtr, LuaState>();
        static readonly List<LuaFunction> keep = new List<LuaFunction>();
        static readonly Dictionary<Type, string> aliases = new Dictionary<Type, string>
        {
            { typeof(bool), "bool" }, { typeof(int), "int" }, { typeof(float), "float" }, { typeof(double), "double" }, { typeof(string), "string" },
        };

        /// <summary>The main state; C# callbacks that run later use it, not the coroutine that handed them over.</summary>
        public readonly IntPtr L;
        internal readonly Lua lua;
        readonly Dictionary<int, object> objects = new Dictionary<int, object>();
        readonly Dictionary<object, int> handles = new Dictionary<object, int>(ReferenceEqualityComparer.Instance);
        readonly Dictionary<int, LuaDelegate> delegates = new Dictionary<int, LuaDelegate>();
        readonly Dictionary<Type, string> metaNames = new Dictionary<Type, string>();
        int lastHandle;

        public LuaState()
        {
            lua = new Lua();
            lua.Encoding = Encoding.UTF8;
            L = lua.Handle;
            states[L] = this;
            lua.LoadString(Boot, "slua");
            lua.PushCopy((int)LuaRegistry.Index);
            pushFunction(lua, free);
            pushFunction(lua, tostr);
            if (lua.PCall(3, 0, 0) != LuaStatus.OK) throw error(0);
        }

        public static LuaState get(IntPtr l) { return states[Lua.FromIntPtr(l).MainThread.Handle]; }

        /// <summary>A global variable, converted as pushValue and checkType convert values.</summary>
        public object this[string name]
        {
            get { lua.GetGlobal(name); object o = toObject(lua, -1); lua.Pop(1); return o; }
            set { push(lua, value); lua.SetGlobal(name); }
        }

        internal object doString(string chunk) { return run(L => L.LoadString(chunk, "chunk")); }

        internal object doFile(string path) { return run(L => L.LoadFile(path)); }

        /// <summary>Loads a chunk and calls it under a traceback handler: its first result, or a Lua error as an exception.</summary>
        object run(Func<Lua, LuaStatus> load)
        {
            int top = lua.GetTop();
            lua.GetField(LuaRegistry.Index, "SLua_try");
            if (load(lua) != LuaStatus.OK || lua.PCall(0, 1, top + 1) != LuaStatus.OK) throw error(top);
            object o = toObject(lua, -1);
            lua.SetTop(top);
            return o;
        }

        Exception error(int top)
        {
            string message = lua.ToString(-1, false);
            lua.SetTop(top);
            return new Exception(message);
        }

        internal static void pushFunction(Lua L, LuaCSFunction f)
        {
            LuaFunction fn = new LuaFunction(f);
            keep.Add(fn);
            L.PushCFunction(fn);
        }

        internal void push(Lua L, object o)
        {
            if (o == null) L.PushNil();
            else if (o is bool) L.PushBoolean((bool)o);
            else if (o is string) L.PushString((string)o);
            else if (o is Enum) L.PushInteger(Convert.ToInt64(o));
            else if (o is float || o is double) L.PushNumber(Convert.ToDouble(o));
            else if (o.GetType().IsPrimitive && o is IConvertible) L.PushInteger(Convert.ToInt64(o));
            else if (o is LuaTable) L.RawGetInteger(LuaRegistry.Index, ((LuaTable)o).reference);
            else if (o is LuaDelegate) L.RawGetInteger(LuaRegistry.Index, ((LuaDelegate)o).reference);
            else pushObject(L, o);
        }

        /// <summary>The same object comes back as the same userdata while Lua still holds it.</summary>
        void pushObject(Lua L, object o)
        {
            int h;
            L.GetField(LuaRegistry.Index, "SLua_cache");
            if (handles.TryGetValue(o, out h))
            {
                if (L.RawGetInteger(-1, h) == LuaType.UserData)
                {
                    L.Remove(-2);
                    return;
                }
                L.Pop(1);
            }
            h = ++lastHandle;
            objects[h] = o;
            handles[o] = h;
            Marshal.WriteInt32(L.NewUserData(sizeof(int)), h);
            L.GetField(LuaRegistry.Index, "SLua_metas");
            L.GetField(-1, metaName(L, o.GetType()));
            L.SetMetaTable(-3);
            L.Pop(1);
            L.PushCopy(-1);
            L.RawSetInteger(-3, h);
            L.Remove(-2);
        }

        /// <summary>
        /// The metatable for a C# type: its wrapper's, else (also in place of a type registered without
        /// members, as the engine glue) one by reflection. A type registered without a parent gets its
        /// base type's as one.
        /// </summary>
        internal string metaName(Lua L, Type t)
        {
            string n;
            if (metaNames.TryGetValue(t, out n)) return n;
            int top = L.GetTop();
            n = luaName(t);
            L.GetField(LuaRegistry.Index, "SLua_metas");
            if (L.GetField(-1, n) != LuaType.Table || L.GetField(-1, "bare") != LuaType.Nil) LuaReflected.reg(L.Handle, t);
            L.SetTop(top + 1);
            L.GetField(-1, n);
            if (t.BaseType != null && L.GetField(-1, "parent") == LuaType.Nil)
            {
                L.PushString(metaName(L, t.BaseType));
                L.SetField(-3, "parent");
            }
            L.SetTop(top);
            return metaNames[t] = n;
        }

        /// <summary>The full name, with '.' for nested types; a closed generic type is named after its wrapper, as LuaUnityEvent_bool.</summary>
        internal static string luaName(Type t)
        {
            if (!t.IsConstructedGenericType) return t.FullName.Replace('+', '.');
            string n = "SLua.Lua" + t.Name.Substring(0, t.Name.IndexOf('`'));
            foreach (Type a in t.GetGenericArguments())
            {
                string s;
                n += "_" + (aliases.TryGetValue(a, out s) ? s : a.Name);
            }
            return n;
        }

        internal object toObject(Lua L, int i)
        {
            switch (L.Type(i))
            {
                case LuaType.Boolean: return L.ToBoolean(i);
                case LuaType.Number: return L.IsInteger(i) ? (object)L.ToInteger(i) : L.ToNumber(i);
                case LuaType.String: return L.ToString(i, false);
                case LuaType.Table: L.PushCopy(i); return new LuaTable(this, L.Ref(LuaRegistry.Index));
                case LuaType.Function: return toDelegate(L, i);
                case LuaType.UserData:
                    object o;
                    return L.RawLen(i) == sizeof(int) && objects.TryGetValue(Marshal.ReadInt32(L.ToUserData(i)), out o) ? o : null;
                default: return null;
            }
        }

        /// <summary>One LuaDelegate per Lua function, so a function handed over twice gives the same delegate.</summary>
        internal LuaDelegate toDelegate(Lua L, int i)
        {
            i = L.AbsIndex(i);
            L.GetField(LuaRegistry.Index, "SLua_funcs");
            L.PushCopy(i);
            if (L.RawGet(-2) == LuaType.Number)
            {
                LuaDelegate d = delegates[(int)L.ToInteger(-1)];
                L.Pop(2);
                return d;
            }
            L.Pop(1);
            L.PushCopy(i);
            L.PushCopy(i);
            int r = L.Ref(LuaRegistry.Index);
            L.PushInteger(r);
            L.RawSet(-3);
            L.Pop(1);
            return delegates[r] = new LuaDelegate(this, r);
        }

        /// <summary>__tostring: the object's ToString.</summary>
        static int tostr(IntPtr l)
        {
            Lua L = Lua.FromIntPtr(l);
            try { L.PushString(Convert.ToString(get(l).toObject(L, 1))); }
            catch (Exception e) { L.PushString(e.Message); }
            return 1;
        }

        static int free(IntPtr l)
        {
            try
            {
                LuaState s = get(l);
                int h = Marshal.ReadInt32(Lua.FromIntPtr(l).ToUserData(1));
                object o = s.objects[h];
                s.objects.Remove(h);
                int current;
                if (s.handles.TryGetValue(o, out current) && current == h) s.handles.Remove(o);
            }
            catch (Exception e)
            {
                UnityEngine.Debug.LogException(e);
            }
            return 0;
        }
    }
}
