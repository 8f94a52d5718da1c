/*
 * Exposes Unity UI's StencilMaterial static API to Lua through ToLua. Register opens a static Lua
 * library named "StencilMaterial" and binds Add, Remove and ClearAll to the callbacks below, so it
 * must run on the LuaState before Lua code can call them. Each callback reads and checks its
 * arguments from the Lua stack, calls the matching Unity method, pushes any result, and turns
 * thrown exceptions into Lua errors.
 */
using System;
using LuaInterface;
using UnityEngine;
using SunyouGame.GamePlay;
using UnityEngine.UI;
using System.Collections.Generic;

public class UnityEngine_UI_StencilMaterialWrap
{
	public static void Register(LuaState L)
	{
		L.BeginStaticLibs("StencilMaterial");
		L.RegFunction("Add", Add);
		L.RegFunction("Remove", Remove);
		L.RegFunction("ClearAll", ClearAll);
		L.EndStaticLibs();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Add(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// The overload is picked only by argument count. Five arguments call the
			// five-parameter Add, and seven also pass two integers from slots 6 and 7. Any other
			// count raises a Lua error.
			if (count == 5)
			{
				UnityEngine.Material arg0 = (UnityEngine.Material)ToLua.CheckObject<UnityEngine.Material>(L, 1);
				// Lua numbers are read as doubles and cast to int, so 1.9 becomes 1.
				int arg1 = (int)LuaDLL.luaL_checknumber(L, 2);
				UnityEngine.Rendering.StencilOp arg2 = (UnityEngine.Rendering.StencilOp)ToLua.CheckObject(L, 3, typeof(UnityEngine.Rendering.StencilOp));
				UnityEngine.Rendering.CompareFunction arg3 = (UnityEngine.Rendering.CompareFunction)ToLua.CheckObject(L, 4, typeof(UnityEngine.Rendering.CompareFunction));
				UnityEngine.Rendering.ColorWriteMask arg4 = (UnityEngine.Rendering.ColorWriteMask)ToLua.CheckObject(L, 5, typeof(UnityEngine.Rendering.ColorWriteMask));
				UnityEngine.Material o = UnityEngine.UI.StencilMaterial.Add(arg0,arg1,arg2,arg3,arg4);
				ToLua.Push(L, o);
				// Returning 1 tells Lua that one value, the material, was pushed.
				return 1;
			}
			else if (count == 7)
			{
				UnityEngine.Material arg0 = (UnityEngine.Material)ToLua.CheckObject<UnityEngine.Material>(L, 1);
				int arg1 = (int)LuaDLL.luaL_checknumber(L, 2);
				UnityEngine.Rendering.StencilOp arg2 = (UnityEngine.Rendering.StencilOp)ToLua.CheckObject(L, 3, typeof(UnityEngine.Rendering.StencilOp));
				UnityEngine.Rendering.CompareFunction arg3 = (UnityEngine.Rendering.CompareFunction)ToLua.CheckObject(L, 4, typeof(UnityEngine.Rendering.CompareFunction));
				UnityEngine.Rendering.ColorWriteMask arg4 = (UnityEngine.Rendering.ColorWriteMask)ToLua.CheckObject(L, 5, typeof(UnityEngine.Rendering.ColorWriteMask));
				int arg5 = (int)LuaDLL.luaL_checknumber(L, 6);
				int arg6 = (int)LuaDLL.luaL_checknumber(L, 7);
				UnityEngine.Material o = UnityEngine.UI.StencilMaterial.Add(arg0,arg1,arg2,arg3,arg4,arg5,arg6);
				ToLua.Push(L, o);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to method: UnityEngine.UI.StencilMaterial.Add");
			}
		}
		catch(Exception e)
		{
			// Failed argument checks and Unity exceptions become a Lua error here instead of
			// escaping into native code.
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Remove(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			UnityEngine.Material arg0 = (UnityEngine.Material)ToLua.CheckObject<UnityEngine.Material>(L, 1);
			UnityEngine.UI.StencilMaterial.Remove(arg0);
			// Returns 0 because nothing is pushed back to Lua.
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ClearAll(IntPtr L)
	{
		try
		{
			// Passing any argument raises an error before anything is cleared.
			ToLua.CheckArgsCount(L, 0);
			UnityEngine.UI.StencilMaterial.ClearAll();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}
