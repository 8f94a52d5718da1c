/*
 * Exposes the static state of ETModel.ETManager to Lua as a global table named ETManager. It binds
 * four component getters, seven boolean status getters and one write-only delegate slot. Register
 * must run on the LuaState before any script touches that table. Each callback follows the Lua
 * C-function contract: it returns how many values it pushed. Any C# exception is turned into a Lua
 * error by toluaL_exception rather than crossing the native boundary.
 */
using System;
using LuaInterface;

/// <summary>
/// Registers ETManager as a static library: the scene's components (the network component that
/// GameController sends through) and the state of the hall and game sessions. Every member is
/// static, so nothing is read from the stack but a setter's value in slot 2.
/// </summary>
public class ETModel_ETManagerWrap
{
	public static void Register(LuaState L)
	{
		// The name passed here becomes the Lua-side table name, so scripts index
		// ETManager.NetworkCmp and so on. BeginStaticLibs and EndStaticLibs must bracket every
		// RegVar.
		L.BeginStaticLibs("ETManager");
		// Passing null as the setter leaves each of these fields read-only from Lua; only the
		// getter runs when a script reads the field.
		L.RegVar("ResourceCmp", new LuaCSFunction(get_ResourceCmp), null);
		L.RegVar("NetworkCmp", new LuaCSFunction(get_NetworkCmp), null);
		L.RegVar("SessionCallbackCmp", new LuaCSFunction(get_SessionCallbackCmp), null);
		L.RegVar("GameSessionCallbackCmp", new LuaCSFunction(get_GameSessionCallbackCmp), null);
		L.RegVar("HallSessionDisposed", new LuaCSFunction(get_HallSessionDisposed), null);
		L.RegVar("GameSessionDisposed", new LuaCSFunction(get_GameSessionDisposed), null);
		L.RegVar("HallChannelDisposed", new LuaCSFunction(get_HallChannelDisposed), null);
		L.RegVar("GameChannelDisposed", new LuaCSFunction(get_GameChannelDisposed), null);
		L.RegVar("HallChannelIsOpened", new LuaCSFunction(get_HallChannelIsOpened), null);
		L.RegVar("GameChannelIsOpened", new LuaCSFunction(get_GameChannelIsOpened), null);
		L.RegVar("BestHttpIsValid", new LuaCSFunction(get_BestHttpIsValid), null);
		// This is the reverse case: a setter with no getter, so Lua can install the callback but
		// cannot read it back through this table.
		L.RegVar("OnBeforeBestHttpApplicationQuit", null, new LuaCSFunction(set_OnBeforeBestHttpApplicationQuit));
		L.EndStaticLibs();
	}

	/// <summary>
	/// The attribute lets native Lua call this static callback on ahead-of-time platforms such as
	/// IL2CPP, which need reverse callbacks marked this way.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ResourceCmp(IntPtr L)
	{
		try
		{
			// The member is read fresh on every access, so Lua sees whichever component ETManager
			// holds at that moment rather than a value captured at registration.
			ToLua.PushObject(L, ETModel.ETManager.ResourceCmp);
			// Returning 1 tells Lua that exactly one value was pushed.
			return 1;
		}
		catch (Exception e)
		{
			// toluaL_exception raises a Lua error carrying the exception, so the failure surfaces
			// in the calling script.
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_NetworkCmp(IntPtr L)
	{
		try
		{
			ToLua.PushObject(L, ETModel.ETManager.NetworkCmp);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SessionCallbackCmp(IntPtr L)
	{
		try
		{
			ToLua.PushObject(L, ETModel.ETManager.SessionCallbackCmp);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_GameSessionCallbackCmp(IntPtr L)
	{
		try
		{
			ToLua.PushObject(L, ETModel.ETManager.GameSessionCallbackCmp);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HallSessionDisposed(IntPtr L)
	{
		try
		{
			// Each status getter pushes a Lua boolean read at the moment of access, so a script
			// polling HallSessionDisposed sees changes without re-registering.
			LuaDLL.lua_pushboolean(L, ETModel.ETManager.HallSessionDisposed);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_GameSessionDisposed(IntPtr L)
	{
		try
		{
			LuaDLL.lua_pushboolean(L, ETModel.ETManager.GameSessionDisposed);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HallChannelDisposed(IntPtr L)
	{
		try
		{
			LuaDLL.lua_pushboolean(L, ETModel.ETManager.HallChannelDisposed);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_GameChannelDisposed(IntPtr L)
	{
		try
		{
			LuaDLL.lua_pushboolean(L, ETModel.ETManager.GameChannelDisposed);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HallChannelIsOpened(IntPtr L)
	{
		try
		{
			LuaDLL.lua_pushboolean(L, ETModel.ETManager.HallChannelIsOpened);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_GameChannelIsOpened(IntPtr L)
	{
		try
		{
			LuaDLL.lua_pushboolean(L, ETModel.ETManager.GameChannelIsOpened);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BestHttpIsValid(IntPtr L)
	{
		try
		{
			LuaDLL.lua_pushboolean(L, ETModel.ETManager.BestHttpIsValid);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnBeforeBestHttpApplicationQuit(IntPtr L)
	{
		try
		{
			// CheckDelegate converts the Lua function into a Func<bool>. An argument it cannot
			// convert fails the check and reaches the catch below as a Lua error.
			ETModel.ETManager.OnBeforeBestHttpApplicationQuit = (Func<bool>)ToLua.CheckDelegate<Func<bool>>(L, 2);
			// Returning 0 means the assignment yields no values to Lua.
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}
