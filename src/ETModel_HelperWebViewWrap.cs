/*
 * Binds the static helper ETModel.HelperWebView into Lua under its own class table, with a New
 * constructor, eight static calls and the IsShow flag. Lua calls Show with a string, a
 * RectTransform and a result callback, optionally adding a message callback. Lua may then resize,
 * send commands to the page, toggle visibility or close it. Each callback checks argument count
 * and types before calling C#, and converts any C# exception into a Lua error.
 */
using UnityEngine;
using LuaInterface;
using System;

/// <summary>
/// Lua bindings for ETModel.HelperWebView. Its members are static, so arguments start at slot 1;
/// members marked [NoToLua] are not registered.
/// </summary>
public class ETModel_HelperWebViewWrap
{
	public static void Register(LuaState L)
	{
		// Naming System.Object as the base gives the Lua class no inherited Unity members.
		L.BeginClass(typeof(ETModel.HelperWebView), typeof(System.Object), null);
		L.RegFunction("UniViewInsetsForIOS", UniViewInsetsForIOS);
		L.RegFunction("GetViewInsets", GetViewInsets);
		L.RegFunction("SendCommondToJs", SendCommondToJs);
		L.RegFunction("Show", Show);
		L.RegFunction("OnRectTransformDimensionsChange", OnRectTransformDimensionsChange);
		L.RegFunction("OnReceivedMessage", OnReceivedMessage);
		L.RegFunction("Close", Close);
		L.RegFunction("SetActive", SetActive);
		// New is the only instance entry point; none of the other registered members need an
		// instance.
		L.RegFunction("New", _CreateETModel_HelperWebView);
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.RegVar("IsShow", get_IsShow, set_IsShow);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateETModel_HelperWebView(IntPtr L)
	{
		try
		{
			// lua_gettop gives the number of arguments, used here so that only a bare New() call
			// is accepted.
			int count = LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				ETModel.HelperWebView obj = new ETModel.HelperWebView();
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				// luaL_throw raises a Lua error with this text; any argument at all, even nil,
				// lands here.
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: ETModel.HelperWebView.New");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UniViewInsetsForIOS(IntPtr L)
	{
		try
		{
			// CheckArgsCount fails unless exactly two values are on the stack, before either
			// RectTransform is read.
			ToLua.CheckArgsCount(L, 2);
			// CheckObject enforces the RectTransform type at each slot, so a Transform that is not
			// a RectTransform, or a table, fails here.
			UnityEngine.RectTransform arg0 = (UnityEngine.RectTransform)ToLua.CheckObject(L, 1, typeof(UnityEngine.RectTransform));
			UnityEngine.RectTransform arg1 = (UnityEngine.RectTransform)ToLua.CheckObject(L, 2, typeof(UnityEngine.RectTransform));
			UnityEngine.Rect o = ETModel.HelperWebView.UniViewInsetsForIOS(arg0, arg1);
			// The Rect result is pushed as the single return value.
			ToLua.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetViewInsets(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UnityEngine.RectTransform arg0 = (UnityEngine.RectTransform)ToLua.CheckObject(L, 1, typeof(UnityEngine.RectTransform));
			UnityEngine.RectTransform arg1 = (UnityEngine.RectTransform)ToLua.CheckObject(L, 2, typeof(UnityEngine.RectTransform));
			UnityEngine.Rect o = ETModel.HelperWebView.GetViewInsets(arg0, arg1);
			ToLua.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SendCommondToJs(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			// CheckString requires a string in slot 1 before the command is forwarded.
			string arg0 = ToLua.CheckString(L, 1);
			ETModel.HelperWebView.SendCommondToJs(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Three arguments leave onMessage at its default null; referTrans and the callbacks may be nil.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Show(IntPtr L)
	{
		try
		{
			// The overload is chosen purely by argument count: three or four.
			int count = LuaDLL.lua_gettop(L);

			if (count == 3)
			{
				string arg0 = ToLua.CheckString(L, 1);
				UnityEngine.RectTransform arg1 = (UnityEngine.RectTransform)ToLua.CheckObject(L, 2, typeof(UnityEngine.RectTransform));
				System.Action<bool, int, string> arg2 = (System.Action<bool, int, string>)ToLua.CheckDelegate<System.Action<bool, int, string>>(L, 3);
				ETModel.HelperWebView.Show(arg0, arg1, arg2);
				return 0;
			}
			else if (count == 4)
			{
				string arg0 = ToLua.CheckString(L, 1);
				UnityEngine.RectTransform arg1 = (UnityEngine.RectTransform)ToLua.CheckObject(L, 2, typeof(UnityEngine.RectTransform));
				System.Action<bool, int, string> arg2 = (System.Action<bool, int, string>)ToLua.CheckDelegate<System.Action<bool, int, string>>(L, 3);
				// With four arguments, slot 4 must convert to Action<UniWebViewMessage> and is
				// passed as the extra message callback.
				System.Action<UniWebViewMessage> arg3 = (System.Action<UniWebViewMessage>)ToLua.CheckDelegate<System.Action<UniWebViewMessage>>(L, 4);
				ETModel.HelperWebView.Show(arg0, arg1, arg2, arg3);
				return 0;
			}
			else
			{
				// Any count other than three or four, including zero, ends here.
				return LuaDLL.luaL_throw(L, "invalid arguments to method: ETModel.HelperWebView.Show");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnRectTransformDimensionsChange(IntPtr L)
	{
		try
		{
			// Exactly zero arguments are required; passing an extra value raises an error rather
			// than being ignored.
			ToLua.CheckArgsCount(L, 0);
			ETModel.HelperWebView.OnRectTransformDimensionsChange();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnReceivedMessage(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			// Both slots are type-checked against UniWebView and UniWebViewMessage before the
			// handler runs.
			UniWebView arg0 = (UniWebView)ToLua.CheckObject(L, 1, typeof(UniWebView));
			UniWebViewMessage arg1 = (UniWebViewMessage)ToLua.CheckObject(L, 2, typeof(UniWebViewMessage));
			ETModel.HelperWebView.OnReceivedMessage(arg0, arg1);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Close(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 0);
			ETModel.HelperWebView.Close();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetActive(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			// luaL_checkboolean requires a boolean argument in slot 1.
			bool arg0 = LuaDLL.luaL_checkboolean(L, 1);
			ETModel.HelperWebView.SetActive(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsShow(IntPtr L)
	{
		try
		{
			// IsShow is read on each access, so Lua sees the current flag.
			LuaDLL.lua_pushboolean(L, ETModel.HelperWebView.IsShow);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsShow(IntPtr L)
	{
		try
		{
			// The new value comes from slot 2, not slot 1, as with every setter in this binding.
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			ETModel.HelperWebView.IsShow = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}
