/*
 * Exposes the com.adjust.sdk Adjust component to Lua scripts through SLua. Each static wrapper
 * reads its arguments off the Lua stack, forwards them to the matching Adjust call, and reports
 * back through the same stack. reg builds the Lua type table from these wrappers and must run
 * before any script can reach them. Instance wrappers take the Adjust object from stack slot 1 and
 * their argument from slot 2, while static wrappers (suffix _s) read arguments from slot 1. Every
 * wrapper pushes true as a success flag before any result and returns the number of values pushed;
 * a thrown exception goes to error instead.
 */
using System;
using LuaInterface;
using SLua;

/// <summary>
/// Holds no state of its own and inherits from LuaObject only to use its stack helpers (checkSelf,
/// checkType, pushValue, error) and its registration helpers.
/// </summary>
public class Lua_com_adjust_sdk_Adjust : LuaObject {

	public Lua_com_adjust_sdk_Adjust() {}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetNativeAttribution(IntPtr l) {
		try {
			// A wrong or missing object at slot 1 fails here, and like any later failure it lands
			// in the catch block below.
			com.adjust.sdk.Adjust self=(com.adjust.sdk.Adjust)checkSelf(l);
			System.String arg0;
			checkType(l,2,out arg0);
			self.GetNativeAttribution(arg0);
			// Returning 1 tells Lua that exactly one value was pushed: the success flag.
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			// Routing the exception through error(l,e) reports it to the Lua side, so no managed
			// exception leaves this callback into the native Lua caller.
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetNativeEventSuccess(IntPtr l) {
		try {
			com.adjust.sdk.Adjust self=(com.adjust.sdk.Adjust)checkSelf(l);
			System.String arg0;
			checkType(l,2,out arg0);
			self.GetNativeEventSuccess(arg0);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetNativeEventFailure(IntPtr l) {
		try {
			com.adjust.sdk.Adjust self=(com.adjust.sdk.Adjust)checkSelf(l);
			System.String arg0;
			checkType(l,2,out arg0);
			self.GetNativeEventFailure(arg0);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetNativeSessionSuccess(IntPtr l) {
		try {
			com.adjust.sdk.Adjust self=(com.adjust.sdk.Adjust)checkSelf(l);
			System.String arg0;
			checkType(l,2,out arg0);
			self.GetNativeSessionSuccess(arg0);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetNativeSessionFailure(IntPtr l) {
		try {
			com.adjust.sdk.Adjust self=(com.adjust.sdk.Adjust)checkSelf(l);
			System.String arg0;
			checkType(l,2,out arg0);
			self.GetNativeSessionFailure(arg0);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetNativeDeferredDeeplink(IntPtr l) {
		try {
			com.adjust.sdk.Adjust self=(com.adjust.sdk.Adjust)checkSelf(l);
			System.String arg0;
			checkType(l,2,out arg0);
			self.GetNativeDeferredDeeplink(arg0);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int start_s(IntPtr l) {
		try {
			com.adjust.sdk.AdjustConfig arg0;
			checkType<com.adjust.sdk.AdjustConfig>(l,1,out arg0);
			com.adjust.sdk.Adjust.start(arg0);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int trackEvent_s(IntPtr l) {
		try {
			com.adjust.sdk.AdjustEvent arg0;
			// The event must already be a managed AdjustEvent pushed to Lua; a value of any other
			// type fails in checkType and is reported through error.
			checkType<com.adjust.sdk.AdjustEvent>(l,1,out arg0);
			com.adjust.sdk.Adjust.trackEvent(arg0);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int setEnabled_s(IntPtr l) {
		try {
			System.Boolean arg0;
			// Reads a Lua boolean from slot 1; the value is forwarded unchanged to setEnabled.
			checkType(l,1,out arg0);
			com.adjust.sdk.Adjust.setEnabled(arg0);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int isEnabled_s(IntPtr l) {
		try {
			// The return count of 2 covers the success flag plus the enabled state. For example,
			// when isEnabled returns false, the stack holds true then false.
			System.Boolean a1=com.adjust.sdk.Adjust.isEnabled();
			pushValue(l,true);
			pushValue(l,a1);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int setOfflineMode_s(IntPtr l) {
		try {
			System.Boolean arg0;
			checkType(l,1,out arg0);
			com.adjust.sdk.Adjust.setOfflineMode(arg0);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int sendFirstPackages_s(IntPtr l) {
		try {
			com.adjust.sdk.Adjust.sendFirstPackages();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int addSessionPartnerParameter_s(IntPtr l) {
		try {
			System.String arg0;
			checkType(l,1,out arg0);
			System.String arg1;
			checkType(l,2,out arg1);
			// The key comes from slot 1 and the value from slot 2, in that stack order; swapping
			// them on the Lua side swaps them here.
			com.adjust.sdk.Adjust.addSessionPartnerParameter(arg0,arg1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int addSessionCallbackParameter_s(IntPtr l) {
		try {
			System.String arg0;
			checkType(l,1,out arg0);
			System.String arg1;
			checkType(l,2,out arg1);
			com.adjust.sdk.Adjust.addSessionCallbackParameter(arg0,arg1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int removeSessionPartnerParameter_s(IntPtr l) {
		try {
			System.String arg0;
			checkType(l,1,out arg0);
			// Only the key is needed to remove a parameter, so just slot 1 is read.
			com.adjust.sdk.Adjust.removeSessionPartnerParameter(arg0);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int removeSessionCallbackParameter_s(IntPtr l) {
		try {
			System.String arg0;
			checkType(l,1,out arg0);
			com.adjust.sdk.Adjust.removeSessionCallbackParameter(arg0);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int resetSessionPartnerParameters_s(IntPtr l) {
		try {
			// Takes no arguments; the Lua stack is only used for the success flag.
			com.adjust.sdk.Adjust.resetSessionPartnerParameters();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int resetSessionCallbackParameters_s(IntPtr l) {
		try {
			com.adjust.sdk.Adjust.resetSessionCallbackParameters();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int setDeviceToken_s(IntPtr l) {
		try {
			System.String arg0;
			checkType(l,1,out arg0);
			com.adjust.sdk.Adjust.setDeviceToken(arg0);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int getIdfa_s(IntPtr l) {
		try {
			// Like isEnabled_s, this pushes the flag and then the string returned by getIdfa, so 2
			// values are returned.
			System.String a1=com.adjust.sdk.Adjust.getIdfa();
			pushValue(l,true);
			pushValue(l,a1);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int setReferrer_s(IntPtr l) {
		try {
			System.String arg0;
			checkType(l,1,out arg0);
			com.adjust.sdk.Adjust.setReferrer(arg0);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int getGoogleAdId_s(IntPtr l) {
		try {
			System.Action<System.String> arg0;
			// LuaDelegation.checkDelegate wraps the Lua function at slot 1 as an Action<string>.
			// The Lua function runs whenever the SDK invokes that action with the id, and this
			// wrapper returns before that happens.
			LuaDelegation.checkDelegate(l,1,out arg0);
			com.adjust.sdk.Adjust.getGoogleAdId(arg0);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_startManually(IntPtr l) {
		try {
			// Property getters check self at slot 1, then push the success flag and the current
			// field value, returning 2.
			com.adjust.sdk.Adjust self=(com.adjust.sdk.Adjust)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.startManually);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_startManually(IntPtr l) {
		try {
			com.adjust.sdk.Adjust self=(com.adjust.sdk.Adjust)checkSelf(l);
			System.Boolean v;
			// Setters read the new value from slot 2, because slot 1 holds the instance being
			// assigned to from Lua.
			checkType(l,2,out v);
			self.startManually=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_eventBuffering(IntPtr l) {
		try {
			com.adjust.sdk.Adjust self=(com.adjust.sdk.Adjust)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.eventBuffering);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_eventBuffering(IntPtr l) {
		try {
			com.adjust.sdk.Adjust self=(com.adjust.sdk.Adjust)checkSelf(l);
			System.Boolean v;
			checkType(l,2,out v);
			self.eventBuffering=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_printAttribution(IntPtr l) {
		try {
			com.adjust.sdk.Adjust self=(com.adjust.sdk.Adjust)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.printAttribution);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_printAttribution(IntPtr l) {
		try {
			com.adjust.sdk.Adjust self=(com.adjust.sdk.Adjust)checkSelf(l);
			System.Boolean v;
			checkType(l,2,out v);
			self.printAttribution=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_sendInBackground(IntPtr l) {
		try {
			com.adjust.sdk.Adjust self=(com.adjust.sdk.Adjust)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.sendInBackground);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_sendInBackground(IntPtr l) {
		try {
			com.adjust.sdk.Adjust self=(com.adjust.sdk.Adjust)checkSelf(l);
			System.Boolean v;
			checkType(l,2,out v);
			self.sendInBackground=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_launchDeferredDeeplink(IntPtr l) {
		try {
			com.adjust.sdk.Adjust self=(com.adjust.sdk.Adjust)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.launchDeferredDeeplink);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_launchDeferredDeeplink(IntPtr l) {
		try {
			com.adjust.sdk.Adjust self=(com.adjust.sdk.Adjust)checkSelf(l);
			System.Boolean v;
			checkType(l,2,out v);
			self.launchDeferredDeeplink=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_appToken(IntPtr l) {
		try {
			com.adjust.sdk.Adjust self=(com.adjust.sdk.Adjust)checkSelf(l);
			pushValue(l,true);
			// appToken is pushed as a string, so a null field reaches Lua as whatever pushValue
			// uses for a null string.
			pushValue(l,self.appToken);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_appToken(IntPtr l) {
		try {
			com.adjust.sdk.Adjust self=(com.adjust.sdk.Adjust)checkSelf(l);
			System.String v;
			checkType(l,2,out v);
			self.appToken=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_logLevel(IntPtr l) {
		try {
			com.adjust.sdk.Adjust self=(com.adjust.sdk.Adjust)checkSelf(l);
			pushValue(l,true);
			// Enums cross the boundary as integers, so the logLevel value is cast to int before
			// pushEnum puts it on the stack.
			pushEnum(l,(int)self.logLevel);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_logLevel(IntPtr l) {
		try {
			com.adjust.sdk.Adjust self=(com.adjust.sdk.Adjust)checkSelf(l);
			com.adjust.sdk.AdjustLogLevel v;
			// checkEnum converts the number at slot 2 back into an AdjustLogLevel. Lua scripts
			// therefore assign the enum's integer value, not its name.
			checkEnum(l,2,out v);
			self.logLevel=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_environment(IntPtr l) {
		try {
			com.adjust.sdk.Adjust self=(com.adjust.sdk.Adjust)checkSelf(l);
			pushValue(l,true);
			// environment follows the same integer round trip as logLevel: it is cast to int here
			// and converted back by checkEnum in the setter.
			pushEnum(l,(int)self.environment);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_environment(IntPtr l) {
		try {
			com.adjust.sdk.Adjust self=(com.adjust.sdk.Adjust)checkSelf(l);
			com.adjust.sdk.AdjustEnvironment v;
			checkEnum(l,2,out v);
			self.environment=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	public static void reg(IntPtr l) {
		// Opens or creates the type table under the full name com.adjust.sdk.Adjust; every
		// addMember call below writes into this table, so it must come first.
		getTypeTable(l,"com.adjust.sdk.Adjust");
		// The method wrappers are registered as delegates, and each one decides from its own code
		// whether it expects an instance at slot 1.
		addMember(l,GetNativeAttribution);
		addMember(l,GetNativeEventSuccess);
		addMember(l,GetNativeEventFailure);
		addMember(l,GetNativeSessionSuccess);
		addMember(l,GetNativeSessionFailure);
		addMember(l,GetNativeDeferredDeeplink);
		addMember(l,start_s);
		addMember(l,trackEvent_s);
		addMember(l,setEnabled_s);
		addMember(l,isEnabled_s);
		addMember(l,setOfflineMode_s);
		addMember(l,sendFirstPackages_s);
		addMember(l,addSessionPartnerParameter_s);
		addMember(l,addSessionCallbackParameter_s);
		addMember(l,removeSessionPartnerParameter_s);
		addMember(l,removeSessionCallbackParameter_s);
		addMember(l,resetSessionPartnerParameters_s);
		addMember(l,resetSessionCallbackParameters_s);
		addMember(l,setDeviceToken_s);
		addMember(l,getIdfa_s);
		addMember(l,setReferrer_s);
		addMember(l,getGoogleAdId_s);
		// Each property pairs a getter and a setter under the given Lua name. The final true marks
		// it as an instance member, which matches the checkSelf call in both wrappers.
		addMember(l,"startManually",get_startManually,set_startManually,true);
		addMember(l,"eventBuffering",get_eventBuffering,set_eventBuffering,true);
		addMember(l,"printAttribution",get_printAttribution,set_printAttribution,true);
		addMember(l,"sendInBackground",get_sendInBackground,set_sendInBackground,true);
		addMember(l,"launchDeferredDeeplink",get_launchDeferredDeeplink,set_launchDeferredDeeplink,true);
		addMember(l,"appToken",get_appToken,set_appToken,true);
		addMember(l,"logLevel",get_logLevel,set_logLevel,true);
		addMember(l,"environment",get_environment,set_environment,true);
		// Finishes the type: null registers no constructor wrapper, and UnityEngine.MonoBehaviour
		// is given as the parent type of com.adjust.sdk.Adjust.
		createTypeMetatable(l,null, typeof(com.adjust.sdk.Adjust),typeof(UnityEngine.MonoBehaviour));
	}
}
