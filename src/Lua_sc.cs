/*
 * Exposes the static members of sc to Lua through SLua. Each wrapper reads its arguments from the
 * Lua stack and calls sc. On success it pushes true followed by any result, and returns the number
 * of values it pushed. If anything throws, it returns error(l, e) instead. reg builds the Lua type
 * table from these wrappers and then finishes it with the metatable, so every wrapper here becomes
 * reachable only after reg has run.
 */
using System;
using LuaInterface;
using SLua;
using Object = UnityEngine.Object;
public class Lua_sc : LuaObject
{
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int constructor(IntPtr l)
	{
		try
		{
			sc o = new sc();
			pushValue(l, true);
			pushValue(l, o);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetForceUnpack_s(IntPtr l)
	{
		try
		{
			System.String o = sc.GetForceUnpack();
			pushValue(l, true);
			pushValue(l, o);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int f_s(IntPtr l)
	{
		try
		{
			// Method arguments start at stack index 1 because these are static calls with no self
			// on the stack.
			System.String arg0;
			checkType(l, 1, out arg0);
			System.Object[] arg1;
			// checkParams gathers every argument from index 2 onward into one array, so a Lua call
			// f("a", 1, 2) gives arg0 "a" and an arg1 of two elements.
			checkParams(l, 2, out arg1);
			System.String o = sc.f(arg0, arg1);
			pushValue(l, true);
			pushValue(l, o);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int c_s(IntPtr l)
	{
		try
		{
			System.Object[] arg0;
			// Here the array starts at index 1, so every argument the caller passed goes into
			// arg0.
			checkParams(l, 1, out arg0);
			System.String o = sc.c(arg0);
			pushValue(l, true);
			pushValue(l, o);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int AddPrefab_s(IntPtr l)
	{
		try
		{
			System.String arg0;
			checkType(l, 1, out arg0);
			UnityEngine.GameObject arg1;
			checkType(l, 2, out arg1);
			// AddPrefab returns nothing, so only the flag is pushed and the count is 1, not 2.
			sc.AddPrefab(arg0, arg1);
			pushValue(l, true);
			return 1;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetPrefab_s(IntPtr l)
	{
		try
		{
			System.String arg0;
			checkType(l, 1, out arg0);
			UnityEngine.GameObject o = sc.GetPrefab(arg0);
			pushValue(l, true);
			pushValue(l, o);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int RemovePrefab_s(IntPtr l)
	{
		try
		{
			System.String arg0;
			checkType(l, 1, out arg0);
			sc.RemovePrefab(arg0);
			pushValue(l, true);
			return 1;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int LoadPrefab_s(IntPtr l)
	{
		try
		{
			System.String arg0;
			checkType(l, 1, out arg0);
			UnityEngine.GameObject o = sc.LoadPrefab(arg0);
			pushValue(l, true);
			pushValue(l, o);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetGifTexture_s(IntPtr l)
	{
		try
		{
			UnityEngine.GameObject arg0;
			checkType(l, 1, out arg0);
			// Returns the GifTexture that sc finds for the given object. Whatever sc returns, even
			// null, is pushed after the flag.
			GifTexture o = sc.GetGifTexture(arg0);
			pushValue(l, true);
			pushValue(l, o);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_isLocal(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			pushValue(l, sc.isLocal);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_isLocal(IntPtr l)
	{
		try
		{
			System.Boolean v;
			// The setter reads the new value from stack index 2, unlike the method wrappers, which
			// start at index 1.
			checkType(l, 2, out v);
			sc.isLocal = v;
			pushValue(l, true);
			return 1;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_manager(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			pushValue(l, sc.manager);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_gameManager(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			pushValue(l, sc.gameManager);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_resourceManager(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			pushValue(l, sc.resourceManager);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_timerManager(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			pushValue(l, sc.timerManager);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_musicManager(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			pushValue(l, sc.musicManager);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_net(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			pushValue(l, sc.net);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_MainUI(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			pushValue(l, sc.MainUI);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_UI(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			pushValue(l, sc.UI);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_EF(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			pushValue(l, sc.EF);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	public static void reg(IntPtr l)
	{
		// Opens the "sc" type table, which the addMember calls below fill in order.
		// createTypeMetatable must come last because it completes the table and makes it usable.
		getTypeTable(l, "sc");
		addMember(l, GetForceUnpack_s);
		addMember(l, f_s);
		addMember(l, c_s);
		addMember(l, AddPrefab_s);
		addMember(l, GetPrefab_s);
		addMember(l, RemovePrefab_s);
		addMember(l, LoadPrefab_s);
		addMember(l, GetGifTexture_s);
		// isLocal is the only property given a setter. Every other property passes null and so is
		// read-only from Lua. Each property passes false as the last argument, matching wrappers
		// that read static members of sc.
		addMember(l, "isLocal", get_isLocal, set_isLocal, false);
		addMember(l, "manager", get_manager, null, false);
		addMember(l, "gameManager", get_gameManager, null, false);
		addMember(l, "resourceManager", get_resourceManager, null, false);
		addMember(l, "timerManager", get_timerManager, null, false);
		addMember(l, "musicManager", get_musicManager, null, false);
		addMember(l, "net", get_net, null, false);
		addMember(l, "MainUI", get_MainUI, null, false);
		addMember(l, "UI", get_UI, null, false);
		addMember(l, "EF", get_EF, null, false);
		// Passing constructor here makes calling the sc type from Lua run the constructor wrapper
		// above.
		createTypeMetatable(l, constructor, typeof(sc));
	}
}
