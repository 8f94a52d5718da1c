/*
 * Publishes ChannelSortUtil to Lua as a static table named ChannelSortUtil, with no constructor
 * and no instance. Register binds five functions and nine read-only values. Because there is no
 * self, each callback takes its arguments from stack slot 1 upward, calls the matching static
 * member and pushes exactly one result. Exceptions are turned into Lua errors in each catch block.
 */
using UnityEngine;
using LuaInterface;
using System;
using System.Collections.Specialized;

public class ETModel_ChannelSortUtilWrap
{
	public static void Register(LuaState L)
	{
		L.BeginStaticLibs("ChannelSortUtil");
		L.RegFunction("GetLoginChannel", GetLoginChannel);
		L.RegFunction("ParseWebUrl", ParseWebUrl);
		L.RegFunction("ParseWebUrlToUniMsg", ParseWebUrlToUniMsg);
		L.RegFunction("GetGameCopyRightNumber", GetGameCopyRightNumber);
		L.RegFunction("OpenWeChat", OpenWeChat);
		// Every variable here has a null setter, so Lua can read these values but cannot assign
		// them.
		L.RegVar("BundleId", get_BundleId, null);
		L.RegVar("IsThirdChannel", get_IsThirdChannel, null);
		L.RegVar("Channel", get_Channel, null);
		L.RegVar("ChannelName", get_ChannelName, null);
		L.RegVar("SDKName", get_SDKName, null);
		L.RegVar("ChannelId", get_ChannelId, null);
		L.RegVar("WebSendMacUrl", get_WebSendMacUrl, null);
		L.RegVar("WebOppoPayCBUrl", get_WebOppoPayCBUrl, null);
		L.RegVar("WebOppoPayCBSandboxUrl", get_WebOppoPayCBSandboxUrl, null);
		L.EndStaticLibs();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetLoginChannel(IntPtr L)
	{
		try
		{
			// The call takes zero arguments, and the enum result is pushed through ToLua.Push as a
			// single value.
			ToLua.CheckArgsCount(L, 0);
			ETModel.EM_LoginChannel o = ETModel.ChannelSortUtil.GetLoginChannel();
			ToLua.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ParseWebUrl(IntPtr L)
	{
		try
		{
			// Static functions have no self, so the string to parse is at slot 1.
			ToLua.CheckArgsCount(L, 1);
			string arg0 = ToLua.CheckString(L, 1);
			NameValueCollection o = ETModel.ChannelSortUtil.ParseWebUrl(arg0);
			// The NameValueCollection is handed to Lua as a userdata reference, not converted to a
			// Lua table.
			ToLua.PushObject(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ParseWebUrlToUniMsg(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			string arg0 = ToLua.CheckString(L, 1);
			var o = ETModel.ChannelSortUtil.ParseWebUrlToUniMsg(arg0);
			// This result is pushed with PushValue, not the PushObject used in ParseWebUrl.
			ToLua.PushValue(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetGameCopyRightNumber(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			string arg0 = ToLua.CheckString(L, 1);
			string o = ETModel.ChannelSortUtil.GetGameCopyRightNumber(arg0);
			// The string result is pushed as a Lua string.
			LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OpenWeChat(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 0);
			bool o = ETModel.ChannelSortUtil.OpenWeChat();
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BundleId(IntPtr L)
	{
		try
		{
			// Each getter reads its member on every access, so Lua sees the current value rather
			// than one captured at registration.
			LuaDLL.lua_pushstring(L, ETModel.ChannelSortUtil.BundleId);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsThirdChannel(IntPtr L)
	{
		try
		{
			LuaDLL.lua_pushboolean(L, ETModel.ChannelSortUtil.IsThirdChannel);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Channel(IntPtr L)
	{
		try
		{
			ToLua.Push(L, ETModel.ChannelSortUtil.Channel);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ChannelName(IntPtr L)
	{
		try
		{
			LuaDLL.lua_pushstring(L, ETModel.ChannelSortUtil.ChannelName);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SDKName(IntPtr L)
	{
		try
		{
			LuaDLL.lua_pushstring(L, ETModel.ChannelSortUtil.SDKName);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ChannelId(IntPtr L)
	{
		try
		{
			// ChannelId is pushed as a Lua number, whatever its C# numeric type.
			LuaDLL.lua_pushnumber(L, ETModel.ChannelSortUtil.ChannelId);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_WebSendMacUrl(IntPtr L)
	{
		try
		{
			LuaDLL.lua_pushstring(L, ETModel.ChannelSortUtil.WebSendMacUrl);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_WebOppoPayCBUrl(IntPtr L)
	{
		try
		{
			LuaDLL.lua_pushstring(L, ETModel.ChannelSortUtil.WebOppoPayCBUrl);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_WebOppoPayCBSandboxUrl(IntPtr L)
	{
		try
		{
			LuaDLL.lua_pushstring(L, ETModel.ChannelSortUtil.WebOppoPayCBSandboxUrl);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}
