// Stand-in for SLua's LuaObject: the base of the Lua wrappers, with the helpers they call to read
// arguments, push results, report errors and register a type.
using System;
using KeraLua;
using LuaInterface;

namespace SLua
{
    public class LuaObject
    {
        static Lua lua(IntPtr l) { return Lua.FromIntPtr(l); }

        static object toObject(IntPtr l, int p) { return LuaState.get(l).toObject(lua(l), p); }

        static ArgumentException bad(IntPtr l, int p, string expected)
        {
            return new ArgumentException(string.Format("bad argument #{0} ({1} expected, got {2})", p, expected, lua(l).TypeName(p)));
        }

        /// <summary>The C# object at slot 1 (the object a member was called on).</summary>
        public static object checkSelf(IntPtr l)
        {
            object o = lua(l).Type(1) == LuaType.UserData ? toObject(l, 1) : null;
            if (o == null) throw bad(l, 1, "object");
            return o;
        }

        public static bool checkType(IntPtr l, int p, out string v)
        {
            Lua L = lua(l);
            if (!L.IsNoneOrNil(p) && !L.IsStringOrNumber(p)) throw bad(l, p, "string");
            v = L.ToString(p, false);
            return true;
        }

        public static bool checkType(IntPtr l, int p, out bool v)
        {
            if (!lua(l).IsBoolean(p)) throw bad(l, p, "boolean");
            v = lua(l).ToBoolean(p);
            return true;
        }

        public static bool checkType(IntPtr l, int p, out int v)
        {
            if (!lua(l).IsNumber(p)) throw bad(l, p, "number");
            v = (int)lua(l).ToNumber(p);
            return true;
        }

        public static bool checkType(IntPtr l, int p, out float v)
        {
            if (!lua(l).IsNumber(p)) throw bad(l, p, "number");
            v = (float)lua(l).ToNumber(p);
            return true;
        }

        public static bool checkType(IntPtr l, int p, out LuaDelegate v)
        {
            LuaDLL.luaL_checktype(l, p, LuaTypes.LUA_TFUNCTION);
            v = LuaState.get(l).toDelegate(lua(l), p);
            return true;
        }

        /// <summary>nil gives null; a C# object (or a Lua table as LuaTable) is cast to T, numbers are converted.</summary>
        public static bool checkType<T>(IntPtr l, int p, out T v)
        {
            object o = toObject(l, p);
            v = o == null ? default(T) : typeof(T).IsPrimitive && !(o is T) ? (T)Convert.ChangeType(o, typeof(T)) : (T)o;
            return true;
        }

        public static bool checkEnum<T>(IntPtr l, int p, out T v) where T : struct
        {
            if (!lua(l).IsNumber(p)) throw bad(l, p, "number");
            v = (T)Enum.ToObject(typeof(T), lua(l).ToInteger(p));
            return true;
        }

        /// <summary>The values from slot p to the top, as objects.</summary>
        public static bool checkParams(IntPtr l, int p, out object[] v)
        {
            v = new object[Math.Max(0, lua(l).GetTop() - p + 1)];
            for (int i = 0; i < v.Length; i++) v[i] = toObject(l, p + i);
            return true;
        }

        public static void pushValue(IntPtr l, bool v) { lua(l).PushBoolean(v); }

        public static void pushValue(IntPtr l, int v) { lua(l).PushInteger(v); }

        public static void pushValue(IntPtr l, float v) { lua(l).PushNumber(v); }

        public static void pushValue(IntPtr l, string v) { lua(l).PushString(v); }

        /// <summary>Strings, numbers and booleans as Lua values; any other object as userdata.</summary>
        public static void pushValue(IntPtr l, object v) { LuaState.get(l).push(lua(l), v); }

        /// <summary>Engine objects convert to bool implicitly; this overload keeps them from taking pushValue(bool).</summary>
        public static void pushValue(IntPtr l, UnityEngine.Object v) { pushValue(l, (object)v); }

        public static void pushEnum(IntPtr l, int v) { lua(l).PushInteger(v); }

        /// <summary>Answers (false, message): the Lua side raises it as an error at the calling line.</summary>
        public static int error(IntPtr l, Exception e)
        {
            lua(l).PushBoolean(false);
            lua(l).PushString(e.Message);
            return 2;
        }

        /// <summary>Pushes the error handler for a pcall and answers its slot.</summary>
        public static int pushTry(IntPtr l)
        {
            lua(l).GetField(LuaRegistry.Index, "SLua_try");
            return lua(l).GetTop();
        }

        /// <summary>Opens the members of the type that will sit at this dotted global path (e.g. Cyrador.Game.HallInfo).</summary>
        public static void getTypeTable(IntPtr l, string name)
        {
            lua(l).GetField(LuaRegistry.Index, "SLua_build");
            lua(l).PushString(name);
            lua(l).NewTable();
        }

        /// <summary>A method: named ..._s it is static (called on the type table), else called on an object.</summary>
        public static void addMember(IntPtr l, LuaCSFunction f)
        {
            LuaState.pushFunction(lua(l), f);
            lua(l).SetField(-2, f.Method.Name);
        }

        /// <summary>A property: get(self) and set(self, value), self being the object, or the type table when static.</summary>
        public static void addMember(IntPtr l, string name, LuaCSFunction get, LuaCSFunction set, bool isInstance)
        {
            Lua L = lua(l);
            L.CreateTable(2, 1);
            LuaState.pushFunction(L, get);
            L.RawSetInteger(-2, 1);
            if (set != null)
            {
                LuaState.pushFunction(L, set);
                L.RawSetInteger(-2, 2);
            }
            L.PushBoolean(isInstance);
            L.SetField(-2, "inst");
            L.SetField(-2, name);
        }

        /// <summary>Closes the type: its objects get its metatable; calling the type table calls ctor(typeTable, args...); a parent named is registered now.</summary>
        public static void createTypeMetatable(IntPtr l, LuaCSFunction ctor, Type self, Type parent = null)
        {
            createTypeMetatable(l, ctor, LuaState.luaName(self), parent == null ? null : LuaState.get(l).metaName(lua(l), parent));
        }

        internal static void createTypeMetatable(IntPtr l, LuaCSFunction ctor, string self, string parent)
        {
            Lua L = lua(l);
            L.PushString(self);
            if (parent == null) L.PushNil(); else L.PushString(parent);
            if (ctor == null) L.PushNil(); else LuaState.pushFunction(L, ctor);
            if (L.PCall(5, 0, 0) != LuaStatus.OK) throw new Exception(L.ToString(-1, false));
        }
    }
}
