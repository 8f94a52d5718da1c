/*
 * Binds the static platform and SDK entry points of ETModel.PlatformHandle into Lua. These cover
 * initialization, location, file scanning, sharing, login and user info, purchases and payment,
 * and SDK quit, plus two static fields. Each call is checked for argument count and type, then
 * forwarded to PlatformHandle, and a result, where one exists, comes back as a single pushed
 * value. The type derives from MonoBehaviour, but none of the registered calls need an instance;
 * only __eq compares instances.
 */
using UnityEngine;
using LuaInterface;
using System;

/// <summary>
/// Lua bindings for ETModel.PlatformHandle. Every public member is static, so arguments start at
/// slot 1 and setters read the value from slot 2.
/// </summary>
public class ETModel_PlatformHandleWrap
{
	public static void Register(LuaState L)
	{
		// MonoBehaviour is named as the base, which is why __eq below relies on Unity object
		// equality.
		L.BeginClass(typeof(ETModel.PlatformHandle), typeof(UnityEngine.MonoBehaviour), null);
		L.RegFunction("Init", Init);
		L.RegFunction("GetLocation", GetLocation);
		L.RegFunction("StartLocation", StartLocation);
		L.RegFunction("ScanFiles", ScanFiles);
		L.RegFunction("SharePhoto", SharePhoto);
		L.RegFunction("SetThirdCenterVisible", SetThirdCenterVisible);
		L.RegFunction("ConsumeOwnedPurchase", ConsumeOwnedPurchase);
		L.RegFunction("ShareWebpage", ShareWebpage);
		L.RegFunction("QueryProducts", QueryProducts);
		L.RegFunction("ReportGameUserInfo", ReportGameUserInfo);
		L.RegFunction("BindWeChat", BindWeChat);
		L.RegFunction("Login", Login);
		L.RegFunction("GetUserInfo", GetUserInfo);
		L.RegFunction("Buy", Buy);
		L.RegFunction("Pay", Pay);
		L.RegFunction("ThirdSDKQuit", ThirdSDKQuit);
		L.RegFunction("__eq", op_Equality);
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.RegVar("NeedReqSettingConfig", get_NeedReqSettingConfig, set_NeedReqSettingConfig);
		L.RegVar("HotFixPlatformHandler", get_HotFixPlatformHandler, set_HotFixPlatformHandler);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Init(IntPtr L)
	{
		try
		{
			// Init takes no arguments; passing any makes CheckArgsCount raise a Lua error before
			// Init runs.
			ToLua.CheckArgsCount(L, 0);
			ETModel.PlatformHandle.Init();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetLocation(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 0);
			string o = ETModel.PlatformHandle.GetLocation();
			// The location string is returned to Lua as one value.
			LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int StartLocation(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 0);
			bool o = ETModel.PlatformHandle.StartLocation();
			// The bool result of StartLocation is returned to Lua.
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ScanFiles(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			string arg0 = ToLua.CheckString(L, 1);
			ETModel.PlatformHandle.ScanFiles(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// A Lua string (or nil) as arg 2 selects the imgUrl overload; the byte[] overload is used only
	/// when arg 2 is a byte[] userdata.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SharePhoto(IntPtr L)
	{
		try
		{
			// Both overloads take three arguments, so the count alone cannot choose one;
			// TypeChecker inspects slots 1 to 3 to pick.
			int count = LuaDLL.lua_gettop(L);

			if (count == 3 && TypeChecker.CheckTypes<int, string, string>(L, 1))
			{
				int arg0 = (int)LuaDLL.luaL_checknumber(L, 1);
				string arg1 = ToLua.CheckString(L, 2);
				string arg2 = ToLua.CheckString(L, 3);
				ETModel.PlatformHandle.SharePhoto(arg0, arg1, arg2);
				return 0;
			}
			else if (count == 3 && TypeChecker.CheckTypes<int, byte[], string>(L, 1))
			{
				int arg0 = (int)LuaDLL.luaL_checknumber(L, 1);
				// ToObject is used without its own check because TypeChecker has already accepted
				// slot 2 as a byte[].
				byte[] arg1 = (byte[])ToLua.ToObject(L, 2);
				string arg2 = ToLua.CheckString(L, 3);
				ETModel.PlatformHandle.SharePhoto(arg0, arg1, arg2);
				return 0;
			}
			else
			{
				// Any other count, or a set of types matching neither overload, ends here.
				return LuaDLL.luaL_throw(L, "invalid arguments to method: ETModel.PlatformHandle.SharePhoto");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetThirdCenterVisible(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			bool arg0 = LuaDLL.luaL_checkboolean(L, 1);
			ETModel.PlatformHandle.SetThirdCenterVisible(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ConsumeOwnedPurchase(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			string arg0 = ToLua.CheckString(L, 1);
			ETModel.PlatformHandle.ConsumeOwnedPurchase(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShareWebpage(IntPtr L)
	{
		try
		{
			// ShareWebpage has a four-argument and a five-argument overload, chosen only by count.
			int count = LuaDLL.lua_gettop(L);

			if (count == 4)
			{
				// The leading number is truncated to int, as with every int argument in this
				// binding: 1.9 passes 1.
				int arg0 = (int)LuaDLL.luaL_checknumber(L, 1);
				string arg1 = ToLua.CheckString(L, 2);
				string arg2 = ToLua.CheckString(L, 3);
				string arg3 = ToLua.CheckString(L, 4);
				ETModel.PlatformHandle.ShareWebpage(arg0, arg1, arg2, arg3);
				return 0;
			}
			else if (count == 5)
			{
				int arg0 = (int)LuaDLL.luaL_checknumber(L, 1);
				string arg1 = ToLua.CheckString(L, 2);
				string arg2 = ToLua.CheckString(L, 3);
				string arg3 = ToLua.CheckString(L, 4);
				string arg4 = ToLua.CheckString(L, 5);
				// The fifth string is checked like the other four and goes to the longer overload.
				ETModel.PlatformHandle.ShareWebpage(arg0, arg1, arg2, arg3, arg4);
				return 0;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to method: ETModel.PlatformHandle.ShareWebpage");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int QueryProducts(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			string arg0 = ToLua.CheckString(L, 1);
			ETModel.PlatformHandle.QueryProducts(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ReportGameUserInfo(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			string arg0 = ToLua.CheckString(L, 1);
			ETModel.PlatformHandle.ReportGameUserInfo(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int BindWeChat(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 0);
			ETModel.PlatformHandle.BindWeChat();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// EM_LoginChannel values reach C# as Lua integers, so the int overload serves both.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Login(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			// The value is truncated to int, so passing 2.0 or 2.7 both call Login(2).
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 1);
			ETModel.PlatformHandle.Login(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetUserInfo(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 1);
			ETModel.PlatformHandle.GetUserInfo(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Buy(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 1);
			string arg1 = ToLua.CheckString(L, 2);
			// The third argument must convert to System.Action; leaving it out fails earlier at
			// CheckArgsCount, since exactly three arguments are required.
			System.Action arg2 = (System.Action)ToLua.CheckDelegate<System.Action>(L, 3);
			ETModel.PlatformHandle.Buy(arg0, arg1, arg2);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Pay(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 4);
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 1);
			string arg1 = ToLua.CheckString(L, 2);
			// The generic CheckObject requires a Texture2D at slot 3.
			UnityEngine.Texture2D arg2 = (UnityEngine.Texture2D)ToLua.CheckObject<UnityEngine.Texture2D>(L, 3);
			System.Action arg3 = (System.Action)ToLua.CheckDelegate<System.Action>(L, 4);
			ETModel.PlatformHandle.Pay(arg0, arg1, arg2, arg3);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ThirdSDKQuit(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 0);
			ETModel.PlatformHandle.ThirdSDKQuit();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int op_Equality(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			// Both slots are cast to UnityEngine.Object so that Unity's == decides, treating a
			// destroyed PlatformHandle as equal to nil.
			UnityEngine.Object arg0 = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)ToLua.ToObject(L, 2);
			bool o = arg0 == arg1;
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_NeedReqSettingConfig(IntPtr L)
	{
		try
		{
			// NeedReqSettingConfig is read each time Lua accesses it.
			LuaDLL.lua_pushboolean(L, ETModel.PlatformHandle.NeedReqSettingConfig);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HotFixPlatformHandler(IntPtr L)
	{
		try
		{
			// ToLua.Push hands the stored delegate back to Lua.
			ToLua.Push(L, ETModel.PlatformHandle.HotFixPlatformHandler);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_NeedReqSettingConfig(IntPtr L)
	{
		try
		{
			// Slot 2 must hold a boolean.
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			ETModel.PlatformHandle.NeedReqSettingConfig = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_HotFixPlatformHandler(IntPtr L)
	{
		try
		{
			// nil clears the handler.
			System.Action<string, string> arg0 = (System.Action<string, string>)ToLua.CheckDelegate<System.Action<string, string>>(L, 2);
			// Plain assignment replaces any earlier handler rather than adding to it.
			ETModel.PlatformHandle.HotFixPlatformHandler = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}
