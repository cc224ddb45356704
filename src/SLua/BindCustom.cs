using System;

namespace SLua
{
	/// <summary>
	/// The project's own wrappers. They register after the engine (0) and UI (1) lists, since their
	/// metatables name engine types (MonoBehaviour, UnityEventBase) as parents.
	/// </summary>
	[LuaBinder(2)]
	public class BindCustom
	{
		public static Action<IntPtr>[] GetBindList()
		{
			Action<IntPtr>[] list = new Action<IntPtr>[]
			{
				global::Lua_Cyrador_Game_HallInfo.reg,
				global::Lua_com_adjust_sdk_Adjust.reg,
				global::Lua_sc.reg,
				global::SLua.LuaUnityEvent_bool.reg,
			};
			return list;
		}
	}
}
