/*
 * Exposes CommonManager to Lua as a static table whose single function passes a string and a
 * boolean to GetSettingConfig and returns nothing to Lua.
 */
using UnityEngine;
using LuaInterface;
using System;
using DG.Tweening;

public class ETModel_CommonManagerWrap
{
	public static void Register(LuaState L)
	{
		L.BeginStaticLibs("CommonManager");
		L.RegFunction("GetSettingConfig", GetSettingConfig);
		L.EndStaticLibs();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSettingConfig(IntPtr L)
	{
		try
		{
			// The call needs exactly two arguments, a string and then a boolean.
			ToLua.CheckArgsCount(L, 2);
			String arg0 = ToLua.CheckString(L, 1);
			bool arg1 = LuaDLL.luaL_checkboolean(L, 2);
			ETModel.CommonManager.GetSettingConfig(arg0, arg1);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}
