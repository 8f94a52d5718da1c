/*
 * Exposes ETModel.VersionManager to Lua through ToLua. Register declares the class and binds each
 * Lua-visible name to a static callback, and Lua then calls these callbacks with its state
 * pointer. Each callback reads its arguments from the Lua stack, calls into VersionManager, pushes
 * any result and returns how many values it pushed. That count is 1 for methods, getters and New,
 * and 0 for setters. Every callback catches its own exceptions and turns them into Lua errors
 * through toluaL_exception. Register has to run on a LuaState before scripts there can use these
 * VersionManager members.
 */
using System;
using LuaInterface;
using ETModel;

/// <summary>
/// Holds only static callbacks and keeps no state between calls.
/// </summary>
public class ETModel_VersionManagerWrap
{
	/// <summary>
	/// Every RegFunction and RegVar between BeginClass and EndClass attaches to the VersionManager
	/// table. RegVar pairs a getter with a setter, and a null setter makes the field read-only from
	/// Lua.
	/// </summary>
	public static void Register(LuaState L)
	{
		// Naming the base type lets Lua fields not found here resolve through the members
		// inherited from Eldeto.Singleton<VersionManager>.
		L.BeginClass(typeof(VersionManager), typeof(Eldeto.Singleton<VersionManager>), (string) null);
		L.RegFunction("GetHotFixMode", new LuaCSFunction(ETModel_VersionManagerWrap.GetHotFixMode));
		L.RegFunction("ReplaceUrlForOuterBeta", new LuaCSFunction(ETModel_VersionManagerWrap.ReplaceUrlForOuterBeta));
		L.RegFunction("RefreshShowVersion", new LuaCSFunction(ETModel_VersionManagerWrap.RefreshShowVersion));
		// Lua creates instances by calling New, which maps to _CreateETModel_VersionManager.
		L.RegFunction("New", new LuaCSFunction(ETModel_VersionManagerWrap._CreateETModel_VersionManager));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		L.RegVar("RemoteVersionInfo", new LuaCSFunction(ETModel_VersionManagerWrap.get_RemoteVersionInfo), new LuaCSFunction(ETModel_VersionManagerWrap.set_RemoteVersionInfo));
		L.RegVar("LocalVersionInfo", new LuaCSFunction(ETModel_VersionManagerWrap.get_LocalVersionInfo), new LuaCSFunction(ETModel_VersionManagerWrap.set_LocalVersionInfo));
		L.RegVar("RemoteCommonResConfig", new LuaCSFunction(ETModel_VersionManagerWrap.get_RemoteCommonResConfig), new LuaCSFunction(ETModel_VersionManagerWrap.set_RemoteCommonResConfig));
		L.RegVar("RemoteGameResConfig", new LuaCSFunction(ETModel_VersionManagerWrap.get_RemoteGameResConfig), new LuaCSFunction(ETModel_VersionManagerWrap.set_RemoteGameResConfig));
		L.RegVar("GameJson", new LuaCSFunction(ETModel_VersionManagerWrap.get_GameJson), new LuaCSFunction(ETModel_VersionManagerWrap.set_GameJson));
		L.RegVar("CodeJson", new LuaCSFunction(ETModel_VersionManagerWrap.get_CodeJson), new LuaCSFunction(ETModel_VersionManagerWrap.set_CodeJson));
		L.RegVar("GameInfo", new LuaCSFunction(ETModel_VersionManagerWrap.get_GameInfo), new LuaCSFunction(ETModel_VersionManagerWrap.set_GameInfo));
		// VersionSetter, DownloadUrlPrefix and ShowVersion get a null setter, so Lua can read them
		// but not assign them.
		L.RegVar("VersionSetter", new LuaCSFunction(ETModel_VersionManagerWrap.get_VersionSetter), (LuaCSFunction) null);
		L.RegVar("DownloadUrlPrefix", new LuaCSFunction(ETModel_VersionManagerWrap.get_DownloadUrlPrefix), (LuaCSFunction) null);
		L.RegVar("ShowVersion", new LuaCSFunction(ETModel_VersionManagerWrap.get_ShowVersion), (LuaCSFunction) null);
		L.EndClass();
	}

	/// <summary>
	/// The attribute marks the method as a callback that native Lua code invokes through the
	/// LuaCSFunction delegate.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateETModel_VersionManager(IntPtr L)
	{
		try
		{
			// Only a call with no arguments constructs an instance. New called with one or more
			// arguments raises the ctor error instead.
			if (LuaDLL.lua_gettop(L) == 0)
			{
				ETModel.VersionManager VersionManager = new ETModel.VersionManager();
				// PushObject hands the new instance to Lua, and returning 1 tells Lua that one
				// value was pushed.
				ToLua.PushObject(L, (object) VersionManager);
				return 1;
			}
			else
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: ETModel.VersionManager.New");
		}
		catch (Exception e)
		{
			// Any exception, including one thrown by the constructor, becomes a Lua error instead
			// of unwinding through the native caller.
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int GetHotFixMode(IntPtr L)
	{
		try
		{
			// Exactly one value is expected, the instance itself, as in a colon call
			// vm:GetHotFixMode(). Any other count raises an error.
			ToLua.CheckArgsCount(L, 1);
			// CheckObject raises a Lua error if slot 1 does not hold a VersionManager.
			ETModel.VersionManager VersionManager = (ETModel.VersionManager) ToLua.CheckObject<ETModel.VersionManager>(L, 1);
			HotFixMode o = VersionManager.GetHotFixMode();
			// The HotFixMode result is boxed as Enum so that the Enum overload of Push is chosen.
			ToLua.Push(L, (Enum) o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ReplaceUrlForOuterBeta(IntPtr L)
	{
		try
		{
			// Slot 1 is the instance and slot 2 the URL, so vm:ReplaceUrlForOuterBeta(url) passes
			// exactly two values.
			ToLua.CheckArgsCount(L, 2);
			ETModel.VersionManager versionManager = (ETModel.VersionManager) ToLua.CheckObject<ETModel.VersionManager>(L, 1);
			// CheckString raises a Lua error when slot 2 is not a string, before
			// ReplaceUrlForOuterBeta runs.
			string url = ToLua.CheckString(L, 2);
			string str = versionManager.ReplaceUrlForOuterBeta(url);
			LuaDLL.lua_pushstring(L, str);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int RefreshShowVersion(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			// Checks the instance, casts it and calls RefreshShowVersion in one step. The returned
			// string is pushed as the only result.
			string str = ((ETModel.VersionManager) ToLua.CheckObject<ETModel.VersionManager>(L, 1)).RefreshShowVersion();
			LuaDLL.lua_pushstring(L, str);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_RemoteVersionInfo(IntPtr L)
	{
		// o is declared outside try so the catch can pass whatever slot 1 held to
		// toluaL_exception, together with the nil-index message.
		object o = (object) null;
		try
		{
			// ToObject does no type check. A value in slot 1 that is not a VersionManager fails at
			// the cast below and lands in the catch.
			o = ToLua.ToObject(L, 1);
			ETModel.VersionManager VersionManager = (ETModel.VersionManager) o;
			// If slot 1 was nil, this property read throws, and the catch reports it with the
			// message about indexing a nil value.
			ETModel.VersionInfo remoteVersionInfo = VersionManager.RemoteVersionInfo;
			ToLua.PushObject(L, (object) remoteVersionInfo);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index RemoteVersionInfo on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_LocalVersionInfo(IntPtr L)
	{
		object o = (object) null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ETModel.VersionManager VersionManager = (ETModel.VersionManager) o;
			ETModel.VersionInfo localVersionInfo = VersionManager.LocalVersionInfo;
			ToLua.PushObject(L, (object) localVersionInfo);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index LocalVersionInfo on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_RemoteCommonResConfig(IntPtr L)
	{
		object o = (object) null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ETModel.VersionManager VersionManager = (ETModel.VersionManager) o;
			// Getters that return objects use PushObject, while string getters such as GameJson
			// use lua_pushstring.
			ETModel.ResConfig remoteCommonResConfig = VersionManager.RemoteCommonResConfig;
			ToLua.PushObject(L, (object) remoteCommonResConfig);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index RemoteCommonResConfig on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_RemoteGameResConfig(IntPtr L)
	{
		object o = (object) null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ETModel.VersionManager VersionManager = (ETModel.VersionManager) o;
			ETModel.ResConfig remoteGameResConfig = VersionManager.RemoteGameResConfig;
			ToLua.PushObject(L, (object) remoteGameResConfig);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index RemoteGameResConfig on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_GameJson(IntPtr L)
	{
		object o = (object) null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ETModel.VersionManager VersionManager = (ETModel.VersionManager) o;
			string gameJson = VersionManager.GameJson;
			LuaDLL.lua_pushstring(L, gameJson);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index GameJson on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_CodeJson(IntPtr L)
	{
		object o = (object) null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ETModel.VersionManager VersionManager = (ETModel.VersionManager) o;
			string codeJson = VersionManager.CodeJson;
			LuaDLL.lua_pushstring(L, codeJson);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index CodeJson on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_GameInfo(IntPtr L)
	{
		object o = (object) null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ETModel.VersionManager VersionManager = (ETModel.VersionManager) o;
			ETModel.GameFileVersionInfo gameInfo = VersionManager.GameInfo;
			ToLua.PushObject(L, (object) gameInfo);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index GameInfo on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_VersionSetter(IntPtr L)
	{
		try
		{
			// VersionSetter is read from the type, not from an instance, so slot 1 is never read.
			// The catch therefore passes no object. The cast to UnityEngine.Object selects the
			// Push overload for Unity objects.
			ToLua.Push(L, (UnityEngine.Object) ETModel.VersionManager.VersionSetter);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_DownloadUrlPrefix(IntPtr L)
	{
		object o = (object) null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ETModel.VersionManager VersionManager = (ETModel.VersionManager) o;
			// DownloadUrlPrefix follows the same instance-getter pattern, reading slot 1 unchecked
			// and reporting a nil instance through the catch.
			string downloadUrlPrefix = VersionManager.DownloadUrlPrefix;
			LuaDLL.lua_pushstring(L, downloadUrlPrefix);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index DownloadUrlPrefix on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_ShowVersion(IntPtr L)
	{
		object o = (object) null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ETModel.VersionManager VersionManager = (ETModel.VersionManager) o;
			string showVersion = VersionManager.ShowVersion;
			LuaDLL.lua_pushstring(L, showVersion);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index ShowVersion on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_RemoteVersionInfo(IntPtr L)
	{
		object o = (object) null;
		try
		{
			// A setter receives the instance in slot 1 and the assigned value in slot 2, as Lua
			// passes them for vm.RemoteVersionInfo = v.
			o = ToLua.ToObject(L, 1);
			ETModel.VersionManager VersionManager = (ETModel.VersionManager) o;
			// CheckObject raises a Lua error for a value of another type, so the property is not
			// touched in that case.
			ETModel.VersionInfo obj = (ETModel.VersionInfo) ToLua.CheckObject<ETModel.VersionInfo>(L, 2);
			VersionManager.RemoteVersionInfo = obj;
			// Returns 0 because an assignment produces no values for Lua.
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index RemoteVersionInfo on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_LocalVersionInfo(IntPtr L)
	{
		object o = (object) null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ETModel.VersionManager VersionManager = (ETModel.VersionManager) o;
			ETModel.VersionInfo obj = (ETModel.VersionInfo) ToLua.CheckObject<ETModel.VersionInfo>(L, 2);
			VersionManager.LocalVersionInfo = obj;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index LocalVersionInfo on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_RemoteCommonResConfig(IntPtr L)
	{
		object o = (object) null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ETModel.VersionManager VersionManager = (ETModel.VersionManager) o;
			ETModel.ResConfig obj = (ETModel.ResConfig) ToLua.CheckObject<ETModel.ResConfig>(L, 2);
			VersionManager.RemoteCommonResConfig = obj;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index RemoteCommonResConfig on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_RemoteGameResConfig(IntPtr L)
	{
		object o = (object) null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ETModel.VersionManager VersionManager = (ETModel.VersionManager) o;
			ETModel.ResConfig obj = (ETModel.ResConfig) ToLua.CheckObject<ETModel.ResConfig>(L, 2);
			VersionManager.RemoteGameResConfig = obj;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index RemoteGameResConfig on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_GameJson(IntPtr L)
	{
		object o = (object) null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ETModel.VersionManager VersionManager = (ETModel.VersionManager) o;
			// CheckString raises a Lua error for a non-string value before GameJson is assigned.
			string str = ToLua.CheckString(L, 2);
			VersionManager.GameJson = str;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index GameJson on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_CodeJson(IntPtr L)
	{
		object o = (object) null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ETModel.VersionManager VersionManager = (ETModel.VersionManager) o;
			// CodeJson is assigned only after slot 2 passes the string check.
			string str = ToLua.CheckString(L, 2);
			VersionManager.CodeJson = str;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index CodeJson on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_GameInfo(IntPtr L)
	{
		object o = (object) null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ETModel.VersionManager VersionManager = (ETModel.VersionManager) o;
			// A value that is not a GameFileVersionInfo raises a Lua error here, leaving GameInfo
			// unchanged.
			ETModel.GameFileVersionInfo obj = (ETModel.GameFileVersionInfo) ToLua.CheckObject<ETModel.GameFileVersionInfo>(L, 2);
			VersionManager.GameInfo = obj;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index GameInfo on a nil value");
		}
	}
}
