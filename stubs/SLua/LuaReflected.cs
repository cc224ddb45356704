// Stand-in for SLua's reach to classes without a generated wrapper ([CustomLuaClass] ones, the engine glue,
// the plain classes whose objects Lua gets): public static and instance members by reflection; a Lua
// function passed where a delegate is asked for becomes that delegate (the same one each time for a type).
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using KeraLua;
using LuaInterface;

namespace SLua
{
    static class LuaReflected
    {
        const BindingFlags Static = BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy;
        const BindingFlags Instance = BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly;

        /// <summary>Registers the type as a wrapper would: static members on its type table, instance ones on its metatable.</summary>
        internal static void reg(IntPtr l, Type t)
        {
            Lua L = Lua.FromIntPtr(l);
            LuaObject.getTypeTable(l, LuaState.luaName(t));
            foreach (bool inst in new[] { false, true })
            {
                BindingFlags flags = inst ? Instance : Static;
                foreach (var g in t.GetMethods(flags).Where(m => !m.IsSpecialName && !m.IsGenericMethodDefinition).GroupBy(m => m.Name))
                {
                    LuaState.pushFunction(L, call(g.ToArray(), inst));
                    L.SetField(-2, inst ? g.Key : g.Key + "_s");
                }
                foreach (FieldInfo f in t.GetFields(flags))
                    LuaObject.addMember(l, f.Name, get(inst, f.GetValue), f.IsLiteral || f.IsInitOnly ? null : set(inst, f.FieldType, f.SetValue), inst);
                foreach (PropertyInfo p in t.GetProperties(flags).Where(p => p.GetIndexParameters().Length == 0 && p.GetGetMethod() != null))
                    LuaObject.addMember(l, p.Name, get(inst, p.GetValue), p.GetSetMethod() == null ? null : set(inst, p.PropertyType, p.SetValue), inst);
            }
            bool ctor = !t.IsAbstract && !typeof(UnityEngine.Component).IsAssignableFrom(t) && t.GetConstructor(Type.EmptyTypes) != null;
            LuaObject.createTypeMetatable(l, ctor ? l2 => answer(l2, Activator.CreateInstance(t), true) : null, LuaState.luaName(t), null);
        }

        static LuaCSFunction get(bool inst, Func<object, object> read)
        {
            return l => { try { return answer(l, read(inst ? LuaObject.checkSelf(l) : null), true); } catch (Exception e) { return fail(l, e); } };
        }

        static LuaCSFunction set(bool inst, Type type, Action<object, object> write)
        {
            return l =>
            {
                try
                {
                    object v;
                    if (!convert(LuaState.get(l).toObject(Lua.FromIntPtr(l), 2), type, out v)) throw new ArgumentException("bad argument #2 (" + type.Name + " expected)");
                    write(inst ? LuaObject.checkSelf(l) : null, v);
                    return answer(l, null, false);
                }
                catch (Exception e) { return fail(l, e); }
            };
        }

        /// <summary>Calls the first overload whose parameters take the arguments as given.</summary>
        static LuaCSFunction call(MethodInfo[] overloads, bool inst)
        {
            return l =>
            {
                try
                {
                    Lua L = Lua.FromIntPtr(l);
                    object self = inst ? LuaObject.checkSelf(l) : null;
                    int first = inst ? 2 : 1;
                    foreach (MethodInfo m in overloads)
                    {
                        ParameterInfo[] ps = m.GetParameters();
                        var args = new object[ps.Length];
                        bool fits = ps.Length == L.GetTop() - first + 1;
                        for (int i = 0; fits && i < ps.Length; i++)
                            fits = convert(LuaState.get(l).toObject(L, first + i), ps[i].ParameterType, out args[i]);
                        // Only the return value goes back to Lua. Values the method writes to ref
                        // or out parameters stay in args, while SLua's generated wrappers return
                        // them to Lua as extra results.
                        if (fits) return answer(l, m.Invoke(self, args), m.ReturnType != typeof(void));
                    }
                    throw new ArgumentException("no " + overloads[0].Name + " takes these arguments");
                }
                catch (Exception e) { return fail(l, e); }
            };
        }

        static int answer(IntPtr l, object result, bool hasResult)
        {
            LuaObject.pushValue(l, true);
            if (!hasResult) return 1;
            LuaObject.pushValue(l, result);
            return 2;
        }

        static int fail(IntPtr l, Exception e) { return LuaObject.error(l, e is TargetInvocationException ? e.InnerException : e); }

        /// <summary>A Lua value as a value of the type: nil for a reference, an object of the type, a number, or a function for a delegate.</summary>
        static bool convert(object v, Type t, out object r)
        {
            if (t.IsByRef) t = t.GetElementType();
            r = v;
            if (v == null) return !t.IsValueType;
            if (t.IsInstanceOfType(v)) return true;
            if (v is LuaDelegate && typeof(Delegate).IsAssignableFrom(t))
            {
                Delegate d;
                if (!((LuaDelegate)v).made.TryGetValue(t, out d))
                {
                    ParameterExpression[] ps = t.GetMethod("Invoke").GetParameters().Select(p => Expression.Parameter(p.ParameterType)).ToArray();
                    Expression args = Expression.NewArrayInit(typeof(object), ps.Select(p => Expression.Convert(p, typeof(object))));
                    ((LuaDelegate)v).made[t] = d = Expression.Lambda(t, Expression.Call(Expression.Constant(v), typeof(LuaDelegate).GetMethod("call", BindingFlags.NonPublic | BindingFlags.Instance), args), ps).Compile();
                }
                r = d;
                return true;
            }
            if ((v is long || v is double) && (t.IsPrimitive || t.IsEnum) && t != typeof(bool))
            {
                r = t.IsEnum ? Enum.ToObject(t, Convert.ToInt64(v)) : Convert.ChangeType(v, t);
                return true;
            }
            return false;
        }
    }
}
