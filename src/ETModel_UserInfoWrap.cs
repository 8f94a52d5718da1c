/*
 * Binds the static fields of ETModel.UserInfo into Lua as a global table named UserInfo. Two
 * delegate slots can be installed by Lua and read back. Four strings (SettingConfigJsonStr,
 * SDKLocationJsonStr, IpLocation, IpCityCode) can be overwritten from Lua, while the user ID,
 * cached public IP, device fields, machine number and UUID are read-only. Each getter reads the C#
 * value at the moment of access, and each setter replaces it outright.
 */
using UnityEngine;
using LuaInterface;
using System;

/// <summary>
/// Registers ETModel.UserInfo as a static library. Getters ignore the stack; setters read the new
/// value from slot 2.
/// </summary>
public class ETModel_UserInfoWrap
{
	public static void Register(LuaState L)
	{
		L.BeginStaticLibs("UserInfo");
		L.RegVar("HotFixGetUserId", get_HotFixGetUserId, set_HotFixGetUserId);
		L.RegVar("HotFixGetSettingConfig", get_HotFixGetSettingConfig, set_HotFixGetSettingConfig);
		// A null setter leaves UserID read-only from Lua; the same holds for every other field
		// registered with null here.
		L.RegVar("UserID", get_UserID, null);
		L.RegVar("SettingConfigJsonStr", get_SettingConfigJsonStr, set_SettingConfigJsonStr);
		L.RegVar("PublicIPCache", get_PublicIPCache, null);
		L.RegVar("SDKLocationJsonStr", get_SDKLocationJsonStr, set_SDKLocationJsonStr);
		L.RegVar("DeviceModel", get_DeviceModel, null);
		L.RegVar("DeviceSysVer", get_DeviceSysVer, null);
		L.RegVar("DeviceBrand", get_DeviceBrand, null);
		L.RegVar("DeviceBrandModel", get_DeviceBrandModel, null);
		L.RegVar("DeviceSys", get_DeviceSys, null);
		L.RegVar("IpLocation", get_IpLocation, set_IpLocation);
		L.RegVar("IpCityCode", get_IpCityCode, set_IpCityCode);
		L.RegVar("MachineNumber", get_MachineNumber, null);
		L.RegVar("UUID", get_UUID, null);
		L.EndStaticLibs();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HotFixGetUserId(IntPtr L)
	{
		try
		{
			// The current delegate, possibly one that Lua set through the setter below, is pushed
			// back.
			ToLua.Push(L, ETModel.UserInfo.HotFixGetUserId);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HotFixGetSettingConfig(IntPtr L)
	{
		try
		{
			ToLua.Push(L, ETModel.UserInfo.HotFixGetSettingConfig);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UserID(IntPtr L)
	{
		try
		{
			// Calls HotFixGetUserId on every read; 0 while it is unset.
			LuaDLL.lua_pushnumber(L, ETModel.UserInfo.UserID);
			// A Lua number is a double and holds integers exactly up to 2^53, so an ID in that
			// range arrives unchanged.
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SettingConfigJsonStr(IntPtr L)
	{
		try
		{
			// No parsing happens in C#; the JSON text reaches Lua as a plain string.
			LuaDLL.lua_pushstring(L, ETModel.UserInfo.SettingConfigJsonStr);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PublicIPCache(IntPtr L)
	{
		try
		{
			// PublicIPCache has no setter, so Lua can only read it.
			LuaDLL.lua_pushstring(L, ETModel.UserInfo.PublicIPCache);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SDKLocationJsonStr(IntPtr L)
	{
		try
		{
			LuaDLL.lua_pushstring(L, ETModel.UserInfo.SDKLocationJsonStr);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DeviceModel(IntPtr L)
	{
		try
		{
			LuaDLL.lua_pushstring(L, ETModel.UserInfo.DeviceModel);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DeviceSysVer(IntPtr L)
	{
		try
		{
			LuaDLL.lua_pushstring(L, ETModel.UserInfo.DeviceSysVer);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DeviceBrand(IntPtr L)
	{
		try
		{
			LuaDLL.lua_pushstring(L, ETModel.UserInfo.DeviceBrand);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DeviceBrandModel(IntPtr L)
	{
		try
		{
			LuaDLL.lua_pushstring(L, ETModel.UserInfo.DeviceBrandModel);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DeviceSys(IntPtr L)
	{
		try
		{
			LuaDLL.lua_pushstring(L, ETModel.UserInfo.DeviceSys);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IpLocation(IntPtr L)
	{
		try
		{
			LuaDLL.lua_pushstring(L, ETModel.UserInfo.IpLocation);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IpCityCode(IntPtr L)
	{
		try
		{
			LuaDLL.lua_pushstring(L, ETModel.UserInfo.IpCityCode);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MachineNumber(IntPtr L)
	{
		try
		{
			LuaDLL.lua_pushstring(L, ETModel.UserInfo.MachineNumber);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UUID(IntPtr L)
	{
		try
		{
			LuaDLL.lua_pushstring(L, ETModel.UserInfo.UUID);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_HotFixGetUserId(IntPtr L)
	{
		try
		{
			// nil clears the delegate.
			System.Func<uint> arg0 = (System.Func<uint>)ToLua.CheckDelegate<System.Func<uint>>(L, 2);
			// Plain assignment replaces any delegate installed before, so only the latest one is
			// kept.
			ETModel.UserInfo.HotFixGetUserId = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_HotFixGetSettingConfig(IntPtr L)
	{
		try
		{
			// nil clears the delegate.
			System.Action<bool, string> arg0 = (System.Action<bool, string>)ToLua.CheckDelegate<System.Action<bool, string>>(L, 2);
			// The callback must convert to Action<bool, string>; anything else fails in
			// CheckDelegate and becomes a Lua error.
			ETModel.UserInfo.HotFixGetSettingConfig = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_SettingConfigJsonStr(IntPtr L)
	{
		try
		{
			// CheckString enforces a string in slot 2 before the stored JSON text is replaced; its
			// content is not checked.
			string arg0 = ToLua.CheckString(L, 2);
			ETModel.UserInfo.SettingConfigJsonStr = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_SDKLocationJsonStr(IntPtr L)
	{
		try
		{
			string arg0 = ToLua.CheckString(L, 2);
			// The location JSON is replaced as a whole string, with no check of its content.
			ETModel.UserInfo.SDKLocationJsonStr = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IpLocation(IntPtr L)
	{
		try
		{
			string arg0 = ToLua.CheckString(L, 2);
			// Slot 2 must be a string; it overwrites IpLocation directly.
			ETModel.UserInfo.IpLocation = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IpCityCode(IntPtr L)
	{
		try
		{
			string arg0 = ToLua.CheckString(L, 2);
			// As with IpLocation, the string in slot 2 overwrites IpCityCode with no further
			// check.
			ETModel.UserInfo.IpCityCode = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}
