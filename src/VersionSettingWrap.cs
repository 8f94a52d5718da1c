/*
 * Exposes VersionSetting to a ToLua state as a class derived from ScriptableObject, with a
 * constructor, equality and tostring metamethods, and four read/write properties. Each callback
 * reads its arguments from the Lua stack, calls the C# member, pushes any result and returns how
 * many values it pushed. Property callbacks take the instance at stack index 1, and setters take
 * the new value at index 2. Exceptions are caught and handed to toluaL_exception, which reports
 * them as Lua errors instead of letting them escape into native code.
 */
using System;
using LuaInterface;

public class VersionSettingWrap
{
	/// <summary>
	/// The registrations have to sit between BeginClass and EndClass; each RegVar pairs a getter
	/// with a setter, so all four properties are writable from Lua.
	/// </summary>
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(VersionSetting), typeof(UnityEngine.ScriptableObject), null);
		L.RegFunction("New", new LuaCSFunction(_CreateVersionSetting));
		L.RegFunction("__eq", new LuaCSFunction(op_Equality));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		L.RegVar("UrlPrefix", new LuaCSFunction(get_UrlPrefix), new LuaCSFunction(set_UrlPrefix));
		L.RegVar("UrlPrefix_BETA", new LuaCSFunction(get_UrlPrefix_BETA), new LuaCSFunction(set_UrlPrefix_BETA));
		L.RegVar("InternalAppVersion", new LuaCSFunction(get_InternalAppVersion), new LuaCSFunction(set_InternalAppVersion));
		L.RegVar("Environment", new LuaCSFunction(get_Environment), new LuaCSFunction(set_Environment));
		L.EndClass();
	}

	/// <summary>
	/// The attribute marks a static method that native Lua code calls back through the
	/// LuaCSFunction delegate.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateVersionSetting(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// Only a call with no arguments builds an instance; VersionSetting.New(1), for
			// example, raises a Lua error through luaL_throw.
			if (count == 0)
			{
				VersionSetting obj = new VersionSetting();
				ToLua.Push(L, obj);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: VersionSetting.New");
			}
		}
		catch(Exception e)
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
			// Casting to UnityEngine.Object lets Unity's overloaded == decide equality; a
			// non-Unity argument makes the cast throw, and the catch turns that into a Lua error.
			UnityEngine.Object arg0 = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)ToLua.ToObject(L, 2);
			bool o = arg0 == arg1;
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UrlPrefix(IntPtr L)
	{
		// o is declared outside the try so the catch can pass it, possibly still null, to
		// toluaL_exception together with the nil-index message.
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			VersionSetting obj = (VersionSetting)o;
			string ret = obj.UrlPrefix;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index UrlPrefix on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UrlPrefix_BETA(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			VersionSetting obj = (VersionSetting)o;
			string ret = obj.UrlPrefix_BETA;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index UrlPrefix_BETA on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_InternalAppVersion(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			VersionSetting obj = (VersionSetting)o;
			int ret = obj.InternalAppVersion;
			// The int value reaches Lua as an integer.
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index InternalAppVersion on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Environment(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			VersionSetting obj = (VersionSetting)o;
			ETModel.EM_Environment ret = obj.Environment;
			// The enum value is pushed through ToLua.Push rather than as a raw number.
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index Environment on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_UrlPrefix(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			VersionSetting obj = (VersionSetting)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.UrlPrefix = arg0;
			// Setters push nothing, so they return 0 results.
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index UrlPrefix on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_UrlPrefix_BETA(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			VersionSetting obj = (VersionSetting)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.UrlPrefix_BETA = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index UrlPrefix_BETA on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_InternalAppVersion(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			VersionSetting obj = (VersionSetting)o;
			// luaL_checknumber returns a double, and the cast truncates toward zero, so 3.9 is
			// stored as 3.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.InternalAppVersion = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index InternalAppVersion on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Environment(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			VersionSetting obj = (VersionSetting)o;
			// CheckObject raises a Lua error when the argument at index 2 is not an
			// EM_Environment.
			ETModel.EM_Environment arg0 = (ETModel.EM_Environment)ToLua.CheckObject(L, 2, typeof(ETModel.EM_Environment));
			obj.Environment = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index Environment on a nil value");
		}
	}
}
