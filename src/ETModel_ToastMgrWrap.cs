/*
 * Exposes the toast manager type to Lua through ToLua. Register declares the class with a
 * constructor, the static Show, Show2 and Clear functions, a read-only Singleton property and a
 * read-write MsgQueue property. Each callback reads its arguments from the Lua stack, calls the
 * matching C# member and returns how many values it pushed. Every callback catches C# exceptions
 * and turns them into Lua errors, so no exception crosses back into Lua.
 */
using System;
using System.Collections.Generic;
using LuaInterface;

public class ETModel_ToastMgrWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(ETModel.ToastMgr), typeof(System.Object), null);
		L.RegFunction("Show2", new LuaCSFunction(Show2));
		L.RegFunction("Show", new LuaCSFunction(Show));
		L.RegFunction("Clear", new LuaCSFunction(Clear));
		L.RegFunction("New", new LuaCSFunction(_CreateETModel_ToastMgr));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		// Singleton is registered with a null setter, so Lua can read it but cannot assign it.
		L.RegVar("Singleton", new LuaCSFunction(get_Singleton), null);
		L.RegVar("MsgQueue", new LuaCSFunction(get_MsgQueue), new LuaCSFunction(set_MsgQueue));
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateETModel_ToastMgr(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// New only accepts zero arguments; passing any argument raises a Lua error instead of
			// constructing an object.
			if (count == 0)
			{
				ETModel.ToastMgr obj = new ETModel.ToastMgr();
				ToLua.PushObject(L, obj);
				return 1;
			}

			return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: ETModel.ToastMgr.New");
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Show2(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// Show2 is static, so no receiver sits on the stack. The overload is chosen by
			// argument count and then by CheckTypes, which tests types without raising, so a
			// mismatch falls through to the next branch and finally to the error below.
			if (count == 2 && TypeChecker.CheckTypes<System.String, System.Single>(L, 1))
			{
				System.String arg0 = ToLua.ToString(L, 1);
				// Lua numbers arrive as double and are narrowed to float here.
				System.Single arg1 = (float)LuaDLL.lua_tonumber(L, 2);
				ETModel.ToastMgr.Show2(arg0, arg1);
				return 0;
			}
			else if (count == 3 && TypeChecker.CheckTypes<System.String, System.Single, System.Single>(L, 1))
			{
				System.String arg0 = ToLua.ToString(L, 1);
				System.Single arg1 = (float)LuaDLL.lua_tonumber(L, 2);
				System.Single arg2 = (float)LuaDLL.lua_tonumber(L, 3);
				ETModel.ToastMgr.Show2(arg0, arg1, arg2);
				return 0;
			}
			else if (count == 4 && TypeChecker.CheckTypes<System.String, System.Single, System.Single, System.Single>(L, 1))
			{
				System.String arg0 = ToLua.ToString(L, 1);
				System.Single arg1 = (float)LuaDLL.lua_tonumber(L, 2);
				System.Single arg2 = (float)LuaDLL.lua_tonumber(L, 3);
				System.Single arg3 = (float)LuaDLL.lua_tonumber(L, 4);
				ETModel.ToastMgr.Show2(arg0, arg1, arg2, arg3);
				return 0;
			}
			else if (TypeChecker.CheckTypes<System.String, System.Single, System.Single, System.Single>(L, 1) && TypeChecker.CheckParamsType<System.Object>(L, 5, count - 4))
			{
				System.String arg0 = ToLua.ToString(L, 1);
				System.Single arg1 = (float)LuaDLL.lua_tonumber(L, 2);
				System.Single arg2 = (float)LuaDLL.lua_tonumber(L, 3);
				System.Single arg3 = (float)LuaDLL.lua_tonumber(L, 4);
				System.Object[] objs3 = ToLua.ToParamsObject(L, 5, count - 4);
				ETModel.ToastMgr.Show2(arg0, arg1, arg2, arg3, objs3);
				return 0;
			}

			return LuaDLL.luaL_throw(L, "invalid arguments to method: ETModel.ToastMgr.Show2");
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Show(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// Unlike Show2, Show picks its overload by count alone. CheckString and
			// luaL_checknumber raise a Lua error on a wrong type instead of trying another branch.
			if (count == 1)
			{
				System.String arg0 = ToLua.CheckString(L, 1);
				ETModel.ToastMgr.Show(arg0);
				return 0;
			}
			else if (count == 2)
			{
				System.String arg0 = ToLua.CheckString(L, 1);
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 2);
				ETModel.ToastMgr.Show(arg0, arg1);
				return 0;
			}
			else if (count == 3)
			{
				System.String arg0 = ToLua.CheckString(L, 1);
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 2);
				System.Single arg2 = (float)LuaDLL.luaL_checknumber(L, 3);
				ETModel.ToastMgr.Show(arg0, arg1, arg2);
				return 0;
			}

			return LuaDLL.luaL_throw(L, "invalid arguments to method: ETModel.ToastMgr.Show");
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Clear(IntPtr L)
	{
		try
		{
			// Clear is static and takes no receiver, so any argument at all is rejected.
			ToLua.CheckArgsCount(L, 0);
			ETModel.ToastMgr.Clear();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Singleton(IntPtr L)
	{
		try
		{
			ToLua.PushObject(L, ETModel.ToastMgr.Singleton);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MsgQueue(IntPtr L)
	{
		// o is declared outside the try so the catch block can pass whatever receiver was read to
		// the exception helper, along with the nil-index message.
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ETModel.ToastMgr obj = (ETModel.ToastMgr)o;
			System.Collections.Generic.Queue<System.Collections.Hashtable> ret = obj.MsgQueue;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index MsgQueue on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_MsgQueue(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ETModel.ToastMgr obj = (ETModel.ToastMgr)o;
			// The new value must be a Queue of Hashtable; CheckObject raises a Lua error for any
			// other type.
			System.Collections.Generic.Queue<System.Collections.Hashtable> arg0 = (System.Collections.Generic.Queue<System.Collections.Hashtable>)ToLua.CheckObject<System.Collections.Generic.Queue<System.Collections.Hashtable>>(L, 2);
			obj.MsgQueue = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index MsgQueue on a nil value");
		}
	}
}
