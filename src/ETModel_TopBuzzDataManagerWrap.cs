/*
 * Exposes the event-reporting manager type to Lua through ToLua and registers it as deriving from
 * its generic singleton base. Lua can construct it with New and call its event methods on an
 * instance. Every method wrapper is an instance call with the receiver at stack index 1, so each
 * CheckArgsCount total is one more than the C# parameter count. Each wrapper checks the count,
 * reads and converts every argument by position, calls the C# method, pushes nothing and returns
 * 0. Any exception from the checks or the call becomes a Lua error through toluaL_exception.
 */
using System;
using LuaInterface;

public class ETModel_TopBuzzDataManagerWrap
{
	public static void Register(LuaState L)
	{
		// The base type passed here links this class to the registered singleton base, so Lua can
		// reach members declared on that base.
		L.BeginClass(typeof(ETModel.TopBuzzDataManager), typeof(Eldeto.Singleton<ETModel.TopBuzzDataManager>), null);
		L.RegFunction("OnEventRegister", new LuaCSFunction(OnEventRegister));
		L.RegFunction("OnEventPurchase", new LuaCSFunction(OnEventPurchase));
		L.RegFunction("OnEventCheckOut", new LuaCSFunction(OnEventCheckOut));
		L.RegFunction("OnEventCreateGameRole", new LuaCSFunction(OnEventCreateGameRole));
		L.RegFunction("OnEventLogin", new LuaCSFunction(OnEventLogin));
		L.RegFunction("OnEventUpdateLevel", new LuaCSFunction(OnEventUpdateLevel));
		L.RegFunction("OnEventQuest", new LuaCSFunction(OnEventQuest));
		L.RegFunction("OnEventViewContent", new LuaCSFunction(OnEventViewContent));
		L.RegFunction("SetUserUniqueID", new LuaCSFunction(SetUserUniqueID));
		L.RegFunction("onCustomEvent", new LuaCSFunction(onCustomEvent));
		L.RegFunction("New", new LuaCSFunction(_CreateETModel_TopBuzzDataManager));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateETModel_TopBuzzDataManager(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// Only the zero-argument form constructs; anything else raises a Lua error.
			if (count == 0)
			{
				ETModel.TopBuzzDataManager obj = new ETModel.TopBuzzDataManager();
				ToLua.PushObject(L, obj);
				return 1;
			}

			return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: ETModel.TopBuzzDataManager.New");
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnEventRegister(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			// CheckObject raises a Lua error if index 1 is not this manager type. This happens,
			// for example, when Lua uses a dot instead of a colon, so the first real argument
			// lands in the receiver slot.
			ETModel.TopBuzzDataManager obj = (ETModel.TopBuzzDataManager)ToLua.CheckObject<ETModel.TopBuzzDataManager>(L, 1);
			System.String arg0 = ToLua.CheckString(L, 2);
			// luaL_checkboolean requires an actual boolean, so nil or a number is rejected rather
			// than treated by Lua truthiness.
			System.Boolean arg1 = LuaDLL.luaL_checkboolean(L, 3);
			obj.OnEventRegister(arg0, arg1);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnEventPurchase(IntPtr L)
	{
		try
		{
			// There are eight stack slots: the receiver plus seven parameters, read in order from
			// index 2 to index 8.
			ToLua.CheckArgsCount(L, 8);
			ETModel.TopBuzzDataManager obj = (ETModel.TopBuzzDataManager)ToLua.CheckObject<ETModel.TopBuzzDataManager>(L, 1);
			System.String arg0 = ToLua.CheckString(L, 2);
			System.String arg1 = ToLua.CheckString(L, 3);
			System.String arg2 = ToLua.CheckString(L, 4);
			// The Lua number is truncated toward zero when cast to int, so 4.9 arrives as 4.
			System.Int32 arg3 = (int)LuaDLL.luaL_checknumber(L, 5);
			System.String arg4 = ToLua.CheckString(L, 6);
			System.Boolean arg5 = LuaDLL.luaL_checkboolean(L, 7);
			System.Int32 arg6 = (int)LuaDLL.luaL_checknumber(L, 8);
			obj.OnEventPurchase(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnEventCheckOut(IntPtr L)
	{
		try
		{
			// There are ten slots: the receiver plus nine parameters. The mixed string, int and
			// bool order must match the C# signature exactly, because each slot is type-checked by
			// position.
			ToLua.CheckArgsCount(L, 10);
			ETModel.TopBuzzDataManager obj = (ETModel.TopBuzzDataManager)ToLua.CheckObject<ETModel.TopBuzzDataManager>(L, 1);
			System.String arg0 = ToLua.CheckString(L, 2);
			System.String arg1 = ToLua.CheckString(L, 3);
			System.String arg2 = ToLua.CheckString(L, 4);
			System.Int32 arg3 = (int)LuaDLL.luaL_checknumber(L, 5);
			System.Boolean arg4 = LuaDLL.luaL_checkboolean(L, 6);
			System.String arg5 = ToLua.CheckString(L, 7);
			System.String arg6 = ToLua.CheckString(L, 8);
			System.Boolean arg7 = LuaDLL.luaL_checkboolean(L, 9);
			System.Int32 arg8 = (int)LuaDLL.luaL_checknumber(L, 10);
			obj.OnEventCheckOut(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7, arg8);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnEventCreateGameRole(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ETModel.TopBuzzDataManager obj = (ETModel.TopBuzzDataManager)ToLua.CheckObject<ETModel.TopBuzzDataManager>(L, 1);
			System.String arg0 = ToLua.CheckString(L, 2);
			obj.OnEventCreateGameRole(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnEventLogin(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			ETModel.TopBuzzDataManager obj = (ETModel.TopBuzzDataManager)ToLua.CheckObject<ETModel.TopBuzzDataManager>(L, 1);
			System.String arg0 = ToLua.CheckString(L, 2);
			System.Boolean arg1 = LuaDLL.luaL_checkboolean(L, 3);
			obj.OnEventLogin(arg0, arg1);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnEventUpdateLevel(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ETModel.TopBuzzDataManager obj = (ETModel.TopBuzzDataManager)ToLua.CheckObject<ETModel.TopBuzzDataManager>(L, 1);
			// The level arrives as a Lua number and is truncated, so 3.7 becomes 3.
			System.Int32 arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.OnEventUpdateLevel(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnEventQuest(IntPtr L)
	{
		try
		{
			// There are seven slots: the receiver plus six parameters, with the int at index 5 and
			// the bool at index 6.
			ToLua.CheckArgsCount(L, 7);
			ETModel.TopBuzzDataManager obj = (ETModel.TopBuzzDataManager)ToLua.CheckObject<ETModel.TopBuzzDataManager>(L, 1);
			System.String arg0 = ToLua.CheckString(L, 2);
			System.String arg1 = ToLua.CheckString(L, 3);
			System.String arg2 = ToLua.CheckString(L, 4);
			System.Int32 arg3 = (int)LuaDLL.luaL_checknumber(L, 5);
			System.Boolean arg4 = LuaDLL.luaL_checkboolean(L, 6);
			System.String arg5 = ToLua.CheckString(L, 7);
			obj.OnEventQuest(arg0, arg1, arg2, arg3, arg4, arg5);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnEventViewContent(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 4);
			ETModel.TopBuzzDataManager obj = (ETModel.TopBuzzDataManager)ToLua.CheckObject<ETModel.TopBuzzDataManager>(L, 1);
			System.String arg0 = ToLua.CheckString(L, 2);
			System.String arg1 = ToLua.CheckString(L, 3);
			System.String arg2 = ToLua.CheckString(L, 4);
			obj.OnEventViewContent(arg0, arg1, arg2);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetUserUniqueID(IntPtr L)
	{
		try
		{
			// This has the same shape as OnEventCreateGameRole: the receiver at index 1 and one
			// string at index 2.
			ToLua.CheckArgsCount(L, 2);
			ETModel.TopBuzzDataManager obj = (ETModel.TopBuzzDataManager)ToLua.CheckObject<ETModel.TopBuzzDataManager>(L, 1);
			System.String arg0 = ToLua.CheckString(L, 2);
			obj.SetUserUniqueID(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int onCustomEvent(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 3);
            ETModel.TopBuzzDataManager obj = (ETModel.TopBuzzDataManager)ToLua.CheckObject<ETModel.TopBuzzDataManager>(L, 1);
            System.String arg0 = ToLua.CheckString(L, 2);
            System.String arg1 = ToLua.CheckString(L, 3);
            obj.onCustomEvent(arg0, arg1);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }
}
