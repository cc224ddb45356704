/*
 * Exposes the fields of Cyrador.Game.HallInfo to Lua scripts through SLua, with one static getter
 * and one static setter per field, a constructor and the static instance reader. Lua calls enter
 * through the callbacks that reg hands to addMember; each reads the target object from the Lua
 * stack with checkSelf and converts the incoming value with checkType. Every callback pushes true
 * as a success flag before any result, so getters return 2 values and setters return 1. Any
 * exception thrown along the way goes to error instead. The class holds no state of its own, so
 * all the state read or written lives on the HallInfo objects and static instance reached from the
 * stack.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LuaInterface;
using SLua;
using Cyrador.Game;

/// <summary>
/// Holds only static callbacks that the Lua runtime invokes through function pointers, so each one
/// must take the raw state handle and return how many values it left on the stack.
/// </summary>
public class Lua_Cyrador_Game_HallInfo : LuaObject
{
	/// <summary>
	/// Builds a new HallInfo with its parameterless constructor when Lua calls the type, and leaves
	/// it on the stack after the success flag.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int constructor(IntPtr l)
	{
		try
		{
			// The new object is not stored anywhere here, so it is not the same as the static
			// instance unless HallInfo's constructor makes it so.
			HallInfo instance = new HallInfo();
			// The leading true tells the Lua caller that the call succeeded; the value that
			// follows is the actual result.
			pushValue(l, true);
			pushValue(l, (object)instance);
			// Two results: the success flag and the new object.
			return 2;
		}
		catch (Exception e)
		{
			// Any exception from the constructor or from pushing is turned into a Lua error
			// result, and the count error returns is handed back as this callback's result count.
			return error(l, e);
		}
	}

	/// <summary>
	/// Reads the onlineListSort dictionary from the HallInfo at the first stack slot and returns it
	/// after the success flag.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_onlineListSort(IntPtr l)
	{
		try
		{
			// checkSelf takes the target from the first stack slot; if what it returns is not a
			// HallInfo, the cast throws InvalidCastException, which the catch below routes to
			// error.
			HallInfo self = (HallInfo)checkSelf(l);
			pushValue(l, true);
			// The cast to object picks the general pushValue overload, so the dictionary reaches
			// Lua as a reference to the .NET object rather than being converted by a type-specific
			// overload.
			pushValue(l, (object)self.onlineListSort);
			// Two values are left: true, then the dictionary.
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	/// <summary>
	/// Replaces onlineListSort with a Dictionary&lt;int, NChatInfo&gt; passed as the second Lua
	/// argument, the first being the target object.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_onlineListSort(IntPtr l)
	{
		try
		{
			HallInfo self = (HallInfo)checkSelf(l);
			Dictionary<int, NChatInfo> value;
			// If the second argument cannot be read as this dictionary type and checkType throws,
			// the next line never runs and the field keeps its old value.
			checkType<Dictionary<int, NChatInfo>>(l, 2, out value);
			// The whole field is replaced by the passed dictionary; its entries are not merged
			// into the old one.
			self.onlineListSort = value;
			pushValue(l, true);
			// Only the success flag is returned; the assigned value is not echoed back to Lua.
			return 1;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	/// <summary>
	/// Reads the static HallInfo.instance without calling checkSelf, so it needs no target object
	/// on the stack and works before any HallInfo is created from Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_instance(IntPtr l)
	{
		try
		{
			pushValue(l, true);
			// Whatever HallInfo.instance holds at call time is pushed, including null if it has
			// not been set.
			pushValue(l, (object)HallInfo.instance);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	/// <summary>
	/// Returns the smileArr list of the target HallInfo, pushed as an object after the success
	/// flag.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_smileArr(IntPtr l)
	{
		try
		{
			HallInfo self = (HallInfo)checkSelf(l);
			pushValue(l, true);
			pushValue(l, (object)self.smileArr);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_smileArr(IntPtr l)
	{
		try
		{
			HallInfo self = (HallInfo)checkSelf(l);
			BetterList<SmileObj> value;
			// Reads the second argument as a BetterList<SmileObj>; a failed read leaves smileArr
			// untouched because the assignment comes after it.
			checkType<BetterList<SmileObj>>(l, 2, out value);
			self.smileArr = value;
			pushValue(l, true);
			return 1;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_sysboard(IntPtr l)
	{
		try
		{
			HallInfo self = (HallInfo)checkSelf(l);
			pushValue(l, true);
			// sysboard is a string, so it goes through the typed pushValue overload without an
			// object cast, unlike the collection fields.
			pushValue(l, self.sysboard);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_sysboard(IntPtr l)
	{
		try
		{
			HallInfo self = (HallInfo)checkSelf(l);
			string value;
			// The string overload of checkType reads the second argument; for example, Lua passing
			// "notice" sets sysboard to "notice" and the callback returns 1.
			checkType(l, 2, out value);
			self.sysboard = value;
			pushValue(l, true);
			return 1;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_isChatLogin(IntPtr l)
	{
		try
		{
			HallInfo self = (HallInfo)checkSelf(l);
			pushValue(l, true);
			// The bool is pushed with its own overload, so Lua receives a boolean value right
			// after the boolean success flag.
			pushValue(l, self.isChatLogin);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_isChatLogin(IntPtr l)
	{
		try
		{
			HallInfo self = (HallInfo)checkSelf(l);
			bool value;
			// Lua's second argument is read into a bool; with obj.isChatLogin = true the field
			// becomes true and only the success flag is returned.
			checkType(l, 2, out value);
			self.isChatLogin = value;
			pushValue(l, true);
			return 1;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_player(IntPtr l)
	{
		try
		{
			HallInfo self = (HallInfo)checkSelf(l);
			pushValue(l, true);
			// The Player object is pushed as a reference through the object overload.
			pushValue(l, (object)self.player);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_player(IntPtr l)
	{
		try
		{
			HallInfo self = (HallInfo)checkSelf(l);
			Player value;
			// Assigning a new Player replaces the reference held by this HallInfo; other code
			// holding the old Player keeps the old object.
			checkType<Player>(l, 2, out value);
			self.player = value;
			pushValue(l, true);
			return 1;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_pointInfo(IntPtr l)
	{
		try
		{
			HallInfo self = (HallInfo)checkSelf(l);
			pushValue(l, true);
			pushValue(l, (object)self.pointInfo);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_pointInfo(IntPtr l)
	{
		try
		{
			HallInfo self = (HallInfo)checkSelf(l);
			HallHotPointInfo value;
			checkType<HallHotPointInfo>(l, 2, out value);
			self.pointInfo = value;
			pushValue(l, true);
			return 1;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_roomlist(IntPtr l)
	{
		try
		{
			HallInfo self = (HallInfo)checkSelf(l);
			pushValue(l, true);
			// roomlist is returned as the List<RoomInfo> object itself.
			pushValue(l, (object)self.roomlist);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_roomlist(IntPtr l)
	{
		try
		{
			HallInfo self = (HallInfo)checkSelf(l);
			List<RoomInfo> value;
			checkType<List<RoomInfo>>(l, 2, out value);
			// roomlist, baccRoomlist and rouRoomlist all take List<RoomInfo>, so checkType accepts
			// the same kind of list for each of the three.
			self.roomlist = value;
			pushValue(l, true);
			return 1;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_baccRoomlist(IntPtr l)
	{
		try
		{
			HallInfo self = (HallInfo)checkSelf(l);
			pushValue(l, true);
			pushValue(l, (object)self.baccRoomlist);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_baccRoomlist(IntPtr l)
	{
		try
		{
			HallInfo self = (HallInfo)checkSelf(l);
			List<RoomInfo> value;
			checkType<List<RoomInfo>>(l, 2, out value);
			// Only baccRoomlist is changed here; roomlist and rouRoomlist are separate fields and
			// stay as they were.
			self.baccRoomlist = value;
			pushValue(l, true);
			return 1;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_rouRoomlist(IntPtr l)
	{
		try
		{
			HallInfo self = (HallInfo)checkSelf(l);
			pushValue(l, true);
			pushValue(l, (object)self.rouRoomlist);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_rouRoomlist(IntPtr l)
	{
		try
		{
			HallInfo self = (HallInfo)checkSelf(l);
			List<RoomInfo> value;
			checkType<List<RoomInfo>>(l, 2, out value);
			// The list read from the second argument replaces rouRoomlist whole, in the same way
			// as the other two room-list setters.
			self.rouRoomlist = value;
			pushValue(l, true);
			return 1;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_quick_in_room(IntPtr l)
	{
		try
		{
			HallInfo self = (HallInfo)checkSelf(l);
			pushValue(l, true);
			// quick_in_room is a bool and is pushed with the typed overload, not as an object.
			pushValue(l, self.quick_in_room);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_quick_in_room(IntPtr l)
	{
		try
		{
			HallInfo self = (HallInfo)checkSelf(l);
			bool value;
			checkType(l, 2, out value);
			self.quick_in_room = value;
			pushValue(l, true);
			return 1;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_currentRoomInfo(IntPtr l)
	{
		try
		{
			HallInfo self = (HallInfo)checkSelf(l);
			pushValue(l, true);
			// currentRoomInfo is returned as the RoomInfo object held by this HallInfo.
			pushValue(l, (object)self.currentRoomInfo);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_currentRoomInfo(IntPtr l)
	{
		try
		{
			HallInfo self = (HallInfo)checkSelf(l);
			RoomInfo value;
			// The RoomInfo read here becomes currentRoomInfo; currentBaccRoomInfo and
			// currentRouRoomInfo are separate fields with their own setters.
			checkType<RoomInfo>(l, 2, out value);
			self.currentRoomInfo = value;
			pushValue(l, true);
			return 1;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_currentBaccRoomInfo(IntPtr l)
	{
		try
		{
			HallInfo self = (HallInfo)checkSelf(l);
			pushValue(l, true);
			pushValue(l, (object)self.currentBaccRoomInfo);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_currentBaccRoomInfo(IntPtr l)
	{
		try
		{
			HallInfo self = (HallInfo)checkSelf(l);
			RoomInfo value;
			checkType<RoomInfo>(l, 2, out value);
			self.currentBaccRoomInfo = value;
			pushValue(l, true);
			return 1;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_currentRouRoomInfo(IntPtr l)
	{
		try
		{
			HallInfo self = (HallInfo)checkSelf(l);
			pushValue(l, true);
			pushValue(l, (object)self.currentRouRoomInfo);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_currentRouRoomInfo(IntPtr l)
	{
		try
		{
			HallInfo self = (HallInfo)checkSelf(l);
			RoomInfo value;
			checkType<RoomInfo>(l, 2, out value);
			self.currentRouRoomInfo = value;
			pushValue(l, true);
			return 1;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_setVolume(IntPtr l)
	{
		try
		{
			HallInfo self = (HallInfo)checkSelf(l);
			pushValue(l, true);
			// setVolume is a float field despite its name; this getter only reads it and does not
			// apply it anywhere.
			pushValue(l, self.setVolume);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_setVolume(IntPtr l)
	{
		try
		{
			HallInfo self = (HallInfo)checkSelf(l);
			float value;
			// A Lua number is read into a float; for example, 0.5 sets setVolume to 0.5f. No range
			// check is made here.
			checkType(l, 2, out value);
			self.setVolume = value;
			pushValue(l, true);
			return 1;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_mailnum(IntPtr l)
	{
		try
		{
			HallInfo self = (HallInfo)checkSelf(l);
			pushValue(l, true);
			// mailnum is an int pushed with its own overload.
			pushValue(l, self.mailnum);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_mailnum(IntPtr l)
	{
		try
		{
			HallInfo self = (HallInfo)checkSelf(l);
			int value;
			// The second argument is read as an int; Lua passing 3 sets mailnum to 3.
			checkType(l, 2, out value);
			self.mailnum = value;
			pushValue(l, true);
			return 1;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_isSign(IntPtr l)
	{
		try
		{
			HallInfo self = (HallInfo)checkSelf(l);
			pushValue(l, true);
			pushValue(l, self.isSign);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_isSign(IntPtr l)
	{
		try
		{
			HallInfo self = (HallInfo)checkSelf(l);
			int value;
			// isSign is typed int, not bool, so the setter reads a number from Lua rather than a
			// boolean.
			checkType(l, 2, out value);
			self.isSign = value;
			pushValue(l, true);
			return 1;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_isSignDay(IntPtr l)
	{
		try
		{
			HallInfo self = (HallInfo)checkSelf(l);
			pushValue(l, true);
			pushValue(l, self.isSignDay);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_isSignDay(IntPtr l)
	{
		try
		{
			HallInfo self = (HallInfo)checkSelf(l);
			int value;
			// isSignDay is also an int field and is read the same way as isSign.
			checkType(l, 2, out value);
			self.isSignDay = value;
			pushValue(l, true);
			return 1;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_rewardArr(IntPtr l)
	{
		try
		{
			HallInfo self = (HallInfo)checkSelf(l);
			pushValue(l, true);
			pushValue(l, (object)self.rewardArr);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_rewardArr(IntPtr l)
	{
		try
		{
			HallInfo self = (HallInfo)checkSelf(l);
			ArrayList value;
			// rewardArr is an untyped ArrayList, so checkType checks only that the argument is an
			// ArrayList, not what its elements are.
			checkType<ArrayList>(l, 2, out value);
			self.rewardArr = value;
			pushValue(l, true);
			return 1;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_isFirstLogin(IntPtr l)
	{
		try
		{
			HallInfo self = (HallInfo)checkSelf(l);
			pushValue(l, true);
			pushValue(l, self.isFirstLogin);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_isFirstLogin(IntPtr l)
	{
		try
		{
			HallInfo self = (HallInfo)checkSelf(l);
			bool value;
			// The bool read from the second argument is written to isFirstLogin before the success
			// flag is pushed.
			checkType(l, 2, out value);
			self.isFirstLogin = value;
			pushValue(l, true);
			return 1;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_offline(IntPtr l)
	{
		try
		{
			HallInfo self = (HallInfo)checkSelf(l);
			pushValue(l, true);
			pushValue(l, self.offline);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_offline(IntPtr l)
	{
		try
		{
			HallInfo self = (HallInfo)checkSelf(l);
			bool value;
			// offline takes a bool; a failed read throws before this assignment, so the old value
			// is kept.
			checkType(l, 2, out value);
			self.offline = value;
			pushValue(l, true);
			return 1;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_TaskStatus(IntPtr l)
	{
		try
		{
			HallInfo self = (HallInfo)checkSelf(l);
			pushValue(l, true);
			pushValue(l, self.TaskStatus);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_TaskStatus(IntPtr l)
	{
		try
		{
			HallInfo self = (HallInfo)checkSelf(l);
			bool value;
			// TaskStatus is a bool field; Lua passing false sets it to false and the call returns
			// 1.
			checkType(l, 2, out value);
			self.TaskStatus = value;
			pushValue(l, true);
			return 1;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_fourhour(IntPtr l)
	{
		try
		{
			HallInfo self = (HallInfo)checkSelf(l);
			pushValue(l, true);
			pushValue(l, (object)self.fourhour);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_fourhour(IntPtr l)
	{
		try
		{
			HallInfo self = (HallInfo)checkSelf(l);
			Hashtable value;
			// fourhour is replaced by the Hashtable from the second argument; the keys and values
			// inside it are not checked here.
			checkType<Hashtable>(l, 2, out value);
			self.fourhour = value;
			pushValue(l, true);
			return 1;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_threehour(IntPtr l)
	{
		try
		{
			HallInfo self = (HallInfo)checkSelf(l);
			pushValue(l, true);
			pushValue(l, (object)self.threehour);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_threehour(IntPtr l)
	{
		try
		{
			HallInfo self = (HallInfo)checkSelf(l);
			Hashtable value;
			// threehour gets the same Hashtable handling as fourhour but is stored in its own
			// field.
			checkType<Hashtable>(l, 2, out value);
			self.threehour = value;
			pushValue(l, true);
			return 1;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_quickJoin(IntPtr l)
	{
		try
		{
			HallInfo self = (HallInfo)checkSelf(l);
			pushValue(l, true);
			pushValue(l, (object)self.quickJoin);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_quickJoin(IntPtr l)
	{
		try
		{
			HallInfo self = (HallInfo)checkSelf(l);
			Hashtable value;
			// quickJoin is read as a Hashtable and assigned whole.
			checkType<Hashtable>(l, 2, out value);
			self.quickJoin = value;
			pushValue(l, true);
			return 1;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_systime(IntPtr l)
	{
		try
		{
			HallInfo self = (HallInfo)checkSelf(l);
			pushValue(l, true);
			pushValue(l, self.systime);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_systime(IntPtr l)
	{
		try
		{
			HallInfo self = (HallInfo)checkSelf(l);
			int value;
			// systime is stored as an int as read from the second argument, with no conversion of
			// units.
			checkType(l, 2, out value);
			self.systime = value;
			pushValue(l, true);
			return 1;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_CountDown(IntPtr l)
	{
		try
		{
			HallInfo self = (HallInfo)checkSelf(l);
			pushValue(l, true);
			pushValue(l, self.CountDown);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_CountDown(IntPtr l)
	{
		try
		{
			HallInfo self = (HallInfo)checkSelf(l);
			int value;
			// CountDown is an int field; this setter only stores the value, so any counting down
			// happens elsewhere.
			checkType(l, 2, out value);
			self.CountDown = value;
			pushValue(l, true);
			return 1;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_PreferHash1(IntPtr l)
	{
		try
		{
			HallInfo self = (HallInfo)checkSelf(l);
			pushValue(l, true);
			pushValue(l, (object)self.PreferHash1);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_PreferHash1(IntPtr l)
	{
		try
		{
			HallInfo self = (HallInfo)checkSelf(l);
			Hashtable value;
			// PreferHash1 takes a Hashtable read from the second argument.
			checkType<Hashtable>(l, 2, out value);
			self.PreferHash1 = value;
			pushValue(l, true);
			return 1;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_PreferHash2(IntPtr l)
	{
		try
		{
			HallInfo self = (HallInfo)checkSelf(l);
			pushValue(l, true);
			pushValue(l, (object)self.PreferHash2);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_PreferHash2(IntPtr l)
	{
		try
		{
			HallInfo self = (HallInfo)checkSelf(l);
			Hashtable value;
			// PreferHash2 is handled like PreferHash1 but written to its own field.
			checkType<Hashtable>(l, 2, out value);
			self.PreferHash2 = value;
			pushValue(l, true);
			return 1;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_growing(IntPtr l)
	{
		try
		{
			HallInfo self = (HallInfo)checkSelf(l);
			pushValue(l, true);
			pushValue(l, (object)self.growing);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_growing(IntPtr l)
	{
		try
		{
			HallInfo self = (HallInfo)checkSelf(l);
			ArrayList value;
			// growing is an ArrayList field and is replaced as a whole.
			checkType<ArrayList>(l, 2, out value);
			self.growing = value;
			pushValue(l, true);
			return 1;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_first_pay_bonus(IntPtr l)
	{
		try
		{
			HallInfo self = (HallInfo)checkSelf(l);
			pushValue(l, true);
			pushValue(l, (object)self.first_pay_bonus);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_first_pay_bonus(IntPtr l)
	{
		try
		{
			HallInfo self = (HallInfo)checkSelf(l);
			Hashtable value;
			// first_pay_bonus is a Hashtable, while first_pay and second_pay below are ArrayLists,
			// so Lua must pass the matching kind of collection to each.
			checkType<Hashtable>(l, 2, out value);
			self.first_pay_bonus = value;
			pushValue(l, true);
			return 1;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_first_pay(IntPtr l)
	{
		try
		{
			HallInfo self = (HallInfo)checkSelf(l);
			pushValue(l, true);
			pushValue(l, (object)self.first_pay);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_first_pay(IntPtr l)
	{
		try
		{
			HallInfo self = (HallInfo)checkSelf(l);
			ArrayList value;
			// first_pay is replaced by the ArrayList from the second argument.
			checkType<ArrayList>(l, 2, out value);
			self.first_pay = value;
			pushValue(l, true);
			return 1;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_second_pay(IntPtr l)
	{
		try
		{
			HallInfo self = (HallInfo)checkSelf(l);
			pushValue(l, true);
			pushValue(l, (object)self.second_pay);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_second_pay(IntPtr l)
	{
		try
		{
			HallInfo self = (HallInfo)checkSelf(l);
			ArrayList value;
			// second_pay is replaced in the same way, independent of first_pay.
			checkType<ArrayList>(l, 2, out value);
			self.second_pay = value;
			pushValue(l, true);
			return 1;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_default_chat(IntPtr l)
	{
		try
		{
			HallInfo self = (HallInfo)checkSelf(l);
			pushValue(l, true);
			pushValue(l, (object)self.default_chat);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_default_chat(IntPtr l)
	{
		try
		{
			HallInfo self = (HallInfo)checkSelf(l);
			Hashtable value;
			// default_chat is read as a Hashtable and assigned whole.
			checkType<Hashtable>(l, 2, out value);
			self.default_chat = value;
			pushValue(l, true);
			return 1;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	/// <summary>
	/// Registers every member under the name "Cyrador.Game.HallInfo". The table must be opened first
	/// and the metatable created last, after all the members are added.
	/// </summary>
	public static void reg(IntPtr l)
	{
		// The type table has to be opened first because each addMember call that follows adds its
		// entry to it.
		getTypeTable(l, "Cyrador.Game.HallInfo");
		// Each member is added under the same name as the HallInfo field, pairing one getter with
		// one setter; the true flag is used for every member except instance.
		addMember(l, "onlineListSort", get_onlineListSort, set_onlineListSort, true);
		// instance has no setter and is the only member registered with false, matching
		// get_instance, which reads a static value and never calls checkSelf.
		addMember(l, "instance", get_instance, null, false);
		addMember(l, "smileArr", get_smileArr, set_smileArr, true);
		addMember(l, "sysboard", get_sysboard, set_sysboard, true);
		addMember(l, "isChatLogin", get_isChatLogin, set_isChatLogin, true);
		addMember(l, "player", get_player, set_player, true);
		addMember(l, "pointInfo", get_pointInfo, set_pointInfo, true);
		addMember(l, "roomlist", get_roomlist, set_roomlist, true);
		addMember(l, "baccRoomlist", get_baccRoomlist, set_baccRoomlist, true);
		addMember(l, "rouRoomlist", get_rouRoomlist, set_rouRoomlist, true);
		addMember(l, "quick_in_room", get_quick_in_room, set_quick_in_room, true);
		addMember(l, "currentRoomInfo", get_currentRoomInfo, set_currentRoomInfo, true);
		addMember(l, "currentBaccRoomInfo", get_currentBaccRoomInfo, set_currentBaccRoomInfo, true);
		addMember(l, "currentRouRoomInfo", get_currentRouRoomInfo, set_currentRouRoomInfo, true);
		addMember(l, "setVolume", get_setVolume, set_setVolume, true);
		addMember(l, "mailnum", get_mailnum, set_mailnum, true);
		addMember(l, "isSign", get_isSign, set_isSign, true);
		addMember(l, "isSignDay", get_isSignDay, set_isSignDay, true);
		addMember(l, "rewardArr", get_rewardArr, set_rewardArr, true);
		addMember(l, "isFirstLogin", get_isFirstLogin, set_isFirstLogin, true);
		addMember(l, "offline", get_offline, set_offline, true);
		addMember(l, "TaskStatus", get_TaskStatus, set_TaskStatus, true);
		addMember(l, "fourhour", get_fourhour, set_fourhour, true);
		addMember(l, "threehour", get_threehour, set_threehour, true);
		addMember(l, "quickJoin", get_quickJoin, set_quickJoin, true);
		addMember(l, "systime", get_systime, set_systime, true);
		addMember(l, "CountDown", get_CountDown, set_CountDown, true);
		addMember(l, "PreferHash1", get_PreferHash1, set_PreferHash1, true);
		addMember(l, "PreferHash2", get_PreferHash2, set_PreferHash2, true);
		addMember(l, "growing", get_growing, set_growing, true);
		addMember(l, "first_pay_bonus", get_first_pay_bonus, set_first_pay_bonus, true);
		addMember(l, "first_pay", get_first_pay, set_first_pay, true);
		addMember(l, "second_pay", get_second_pay, set_second_pay, true);
		addMember(l, "default_chat", get_default_chat, set_default_chat, true);
		// This call closes the registration: it attaches constructor as the function called when
		// Lua creates a HallInfo, and passes DependencyObject as the parent type whose registered
		// members are linked to this type's metatable.
		createTypeMetatable(l, constructor, typeof(HallInfo), typeof(obtarix.framework.data.DependencyObject));
	}
}
