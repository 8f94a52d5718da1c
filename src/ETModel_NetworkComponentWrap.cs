/*
 * Binds ETModel.NetworkComponent to Lua under ETModel.Component, so base members resolve through
 * that binding. Method callbacks validate the receiver in slot 1 with CheckObject, convert the
 * remaining slots, forward to the component, and push any Session result. Property callbacks fetch
 * slot 1 untyped and then cast it, which lets their catch blocks report a nil receiver by name.
 * Hallsession, GameSession and Count have getters only. Each callback turns a C# exception into a
 * Lua error through toluaL_exception rather than letting it escape into native code.
 */
using System;
using System.Net;
using LuaInterface;

public class ETModel_NetworkComponentWrap
{
	/// <summary>
	/// BeginClass opens the class table and sets its base, each RegFunction and RegVar adds to that
	/// open table, and EndClass closes it, so new registrations belong between the two calls.
	/// </summary>
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(ETModel.NetworkComponent), typeof(ETModel.Component));
		L.RegFunction("Awake", new LuaCSFunction(Awake));
		L.RegFunction("OnAccept", new LuaCSFunction(OnAccept));
		L.RegFunction("Remove", new LuaCSFunction(Remove));
		L.RegFunction("Get", new LuaCSFunction(Get));
		L.RegFunction("Create", new LuaCSFunction(Create));
		L.RegFunction("CreateGameSocket", new LuaCSFunction(CreateGameSocket));
		L.RegFunction("CreateHallSocket", new LuaCSFunction(CreateHallSocket));
		L.RegFunction("Update", new LuaCSFunction(Update));
		L.RegFunction("Dispose", new LuaCSFunction(Dispose));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		// Each RegVar pairs a getter with a setter; passing null as the setter, as for
		// Hallsession, GameSession and Count, leaves the member readable but not assignable from
		// Lua.
		L.RegVar("AppType", new LuaCSFunction(get_AppType), new LuaCSFunction(set_AppType));
		L.RegVar("commonMsg", new LuaCSFunction(get_commonMsg), new LuaCSFunction(set_commonMsg));
		L.RegVar("AppSecretKey", new LuaCSFunction(get_AppSecretKey), new LuaCSFunction(set_AppSecretKey));
		L.RegVar("Hallsession", new LuaCSFunction(get_Hallsession), null);
		L.RegVar("GameSession", new LuaCSFunction(get_GameSession), null);
		L.RegVar("HallMsg", new LuaCSFunction(get_HallMsg), new LuaCSFunction(set_HallMsg));
		L.RegVar("GameMsg", new LuaCSFunction(get_GameMsg), new LuaCSFunction(set_GameMsg));
		L.RegVar("MessageDispatcher", new LuaCSFunction(get_MessageDispatcher), new LuaCSFunction(set_MessageDispatcher));
		L.RegVar("Count", new LuaCSFunction(get_Count), null);
		L.EndClass();
	}

	/// <summary>
	/// MonoPInvokeCallback marks these static methods as entry points that native Lua code calls
	/// back into, which AOT builds need.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Awake(IntPtr L)
	{
		try
		{
            int count = LuaDLL.lua_gettop(L);

            // The overload is chosen by stack size, counting the receiver: obj:Awake(protocol)
            // gives 2 and calls Awake(protocol), obj:Awake(protocol, text) gives 3 and adds the
            // string, and any other count raises a Lua error.
            if (count == 2)
            {
                ETModel.NetworkComponent obj = (ETModel.NetworkComponent)ToLua.CheckObject<ETModel.NetworkComponent>(L, 1);
                ETModel.NetworkProtocol arg0 = (ETModel.NetworkProtocol)ToLua.CheckObject(L, 2, typeof(ETModel.NetworkProtocol));
                obj.Awake(arg0);
                return 0;
            }
            else if (count == 3)
            {
                ETModel.NetworkComponent obj = (ETModel.NetworkComponent)ToLua.CheckObject<ETModel.NetworkComponent>(L, 1);
                ETModel.NetworkProtocol arg0 = (ETModel.NetworkProtocol)ToLua.CheckObject(L, 2, typeof(ETModel.NetworkProtocol));
                // CheckString raises a Lua error when slot 3 is not a string; a wrong type there
                // does not fall back to the two-argument overload.
                string arg1 = ToLua.CheckString(L, 3);
                obj.Awake(arg0, arg1);
                return 0;
            }
            else
            {
                return LuaDLL.luaL_throw(L, "invalid arguments to method: ETModel.NetworkComponent.Awake");
            }
        }
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnAccept(IntPtr L)
	{
		try
		{
			// Exactly two values, receiver and channel, must be on the stack or the call fails
			// before OnAccept runs.
			ToLua.CheckArgsCount(L, 2);
			ETModel.NetworkComponent obj = (ETModel.NetworkComponent)ToLua.CheckObject<ETModel.NetworkComponent>(L, 1);
			ETModel.AChannel arg0 = (ETModel.AChannel)ToLua.CheckObject<ETModel.AChannel>(L, 2);
			obj.OnAccept(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Remove(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ETModel.NetworkComponent obj = (ETModel.NetworkComponent)ToLua.CheckObject<ETModel.NetworkComponent>(L, 1);
			// tolua_checkint64 accepts either a Lua number or ToLua's int64 value; ids wider than
			// a double's 53-bit mantissa arrive intact only in the int64 form.
			long arg0 = LuaDLL.tolua_checkint64(L, 2);
			obj.Remove(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Get(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ETModel.NetworkComponent obj = (ETModel.NetworkComponent)ToLua.CheckObject<ETModel.NetworkComponent>(L, 1);
			// Same id conversion as Remove; the Session returned by the component becomes the
			// single result.
			long arg0 = LuaDLL.tolua_checkint64(L, 2);
			ETModel.Session o = obj.Get(arg0);
			// PushSealed pushes the value using the Session metatable directly, skipping a lookup
			// of the object's runtime type.
			ToLua.PushSealed(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Create(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ETModel.NetworkComponent obj = (ETModel.NetworkComponent)ToLua.CheckObject<ETModel.NetworkComponent>(L, 1);
			// Slot 2 must already be a System.Net.IPEndPoint instance; a host string or a number
			// is rejected with a Lua error before Create runs.
			System.Net.IPEndPoint arg0 = (System.Net.IPEndPoint)ToLua.CheckObject<System.Net.IPEndPoint>(L, 2);
			ETModel.Session o = obj.Create(arg0);
			ToLua.PushSealed(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CreateGameSocket(IntPtr L)
	{
		try
		{
			// Four slots are required: receiver, string, a Lua function for the Action<AChannel,
			// int, int> and one for the Action<AChannel>, handed to CreateGameSocket in that
			// order.
			ToLua.CheckArgsCount(L, 4);
			ETModel.NetworkComponent obj = (ETModel.NetworkComponent)ToLua.CheckObject<ETModel.NetworkComponent>(L, 1);
			System.String arg0 = ToLua.CheckString(L, 2);
			// CheckDelegate wraps the Lua function as the matching C# delegate, so when C# invokes
			// it the call goes back into Lua with the channel and both integers.
			System.Action<ETModel.AChannel, System.Int32, System.Int32> arg1 = (System.Action<ETModel.AChannel, System.Int32, System.Int32>)ToLua.CheckDelegate<System.Action<ETModel.AChannel, System.Int32, System.Int32>>(L, 3);
			System.Action<ETModel.AChannel> arg2 = (System.Action<ETModel.AChannel>)ToLua.CheckDelegate<System.Action<ETModel.AChannel>>(L, 4);
			ETModel.Session o = obj.CreateGameSocket(arg0, arg1, arg2);
			ToLua.PushSealed(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CreateHallSocket(IntPtr L)
	{
		try
		{
			// Argument handling matches CreateGameSocket and differs only in forwarding to
			// CreateHallSocket; changing one signature does not change the other callback.
			ToLua.CheckArgsCount(L, 4);
			ETModel.NetworkComponent obj = (ETModel.NetworkComponent)ToLua.CheckObject<ETModel.NetworkComponent>(L, 1);
			System.String arg0 = ToLua.CheckString(L, 2);
			System.Action<ETModel.AChannel, System.Int32, System.Int32> arg1 = (System.Action<ETModel.AChannel, System.Int32, System.Int32>)ToLua.CheckDelegate<System.Action<ETModel.AChannel, System.Int32, System.Int32>>(L, 3);
			System.Action<ETModel.AChannel> arg2 = (System.Action<ETModel.AChannel>)ToLua.CheckDelegate<System.Action<ETModel.AChannel>>(L, 4);
			ETModel.Session o = obj.CreateHallSocket(arg0, arg1, arg2);
			ToLua.PushSealed(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Update(IntPtr L)
	{
		try
		{
			// Only the receiver is taken; called with no values at all, the count check fails
			// before CheckObject runs.
			ToLua.CheckArgsCount(L, 1);
			ETModel.NetworkComponent obj = (ETModel.NetworkComponent)ToLua.CheckObject<ETModel.NetworkComponent>(L, 1);
			obj.Update();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Dispose(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			ETModel.NetworkComponent obj = (ETModel.NetworkComponent)ToLua.CheckObject<ETModel.NetworkComponent>(L, 1);
			obj.Dispose();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AppType(IntPtr L)
	{
		object o = null;

		try
		{
			// ToObject does no type check; a nil receiver leaves o null, the cast yields null, the
			// property access throws, and the catch reports attempt to index AppType on a nil
			// value.
			o = ToLua.ToObject(L, 1);
			ETModel.NetworkComponent obj = (ETModel.NetworkComponent)o;
			ETModel.AppType ret = obj.AppType;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index AppType on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_commonMsg(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ETModel.NetworkComponent obj = (ETModel.NetworkComponent)o;
			string ret = obj.commonMsg;
			// commonMsg, AppSecretKey, HallMsg and GameMsg are strings, pushed with lua_pushstring
			// and read back in their setters with CheckString.
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index commonMsg on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AppSecretKey(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ETModel.NetworkComponent obj = (ETModel.NetworkComponent)o;
			System.String ret = obj.AppSecretKey;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index AppSecretKey on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Hallsession(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ETModel.NetworkComponent obj = (ETModel.NetworkComponent)o;
			// Read-only from Lua: the session can be fetched here but no setter is registered to
			// replace it.
			ETModel.Session ret = obj.Hallsession;
			ToLua.PushSealed(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index Hallsession on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_GameSession(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ETModel.NetworkComponent obj = (ETModel.NetworkComponent)o;
			ETModel.Session ret = obj.GameSession;
			ToLua.PushSealed(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index GameSession on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HallMsg(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ETModel.NetworkComponent obj = (ETModel.NetworkComponent)o;
			System.String ret = obj.HallMsg;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index HallMsg on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_GameMsg(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ETModel.NetworkComponent obj = (ETModel.NetworkComponent)o;
			System.String ret = obj.GameMsg;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index GameMsg on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MessageDispatcher(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ETModel.NetworkComponent obj = (ETModel.NetworkComponent)o;
			ETModel.IMessageDispatcher ret = obj.MessageDispatcher;
			// PushObject is used because the declared type is the interface IMessageDispatcher, so
			// the value is pushed according to the object's actual type.
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index MessageDispatcher on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Count(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ETModel.NetworkComponent obj = (ETModel.NetworkComponent)o;
			System.Int32 ret = obj.Count;
			// Count is pushed as a Lua integer and, having no setter registered, cannot be
			// assigned from Lua.
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index Count on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_AppType(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ETModel.NetworkComponent obj = (ETModel.NetworkComponent)o;
			// CheckObject with typeof(AppType) raises a Lua error unless slot 2 holds an AppType
			// value; o is already set, so a nil receiver is still reported by name.
			ETModel.AppType arg0 = (ETModel.AppType)ToLua.CheckObject(L, 2, typeof(ETModel.AppType));
			obj.AppType = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index AppType on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_commonMsg(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ETModel.NetworkComponent obj = (ETModel.NetworkComponent)o;
			// A non-string value in slot 2 makes CheckString raise a Lua error, so the assignment
			// is never reached and commonMsg keeps its old value.
			string arg0 = ToLua.CheckString(L, 2);
			obj.commonMsg = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index commonMsg on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_AppSecretKey(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ETModel.NetworkComponent obj = (ETModel.NetworkComponent)o;
			// The string from slot 2 is assigned as given, with no length or format check here.
			System.String arg0 = ToLua.CheckString(L, 2);
			obj.AppSecretKey = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index AppSecretKey on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_HallMsg(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ETModel.NetworkComponent obj = (ETModel.NetworkComponent)o;
			// Same string handling as set_commonMsg.
			System.String arg0 = ToLua.CheckString(L, 2);
			obj.HallMsg = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index HallMsg on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_GameMsg(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ETModel.NetworkComponent obj = (ETModel.NetworkComponent)o;
			// Same string handling as set_commonMsg.
			System.String arg0 = ToLua.CheckString(L, 2);
			obj.GameMsg = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index GameMsg on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_MessageDispatcher(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ETModel.NetworkComponent obj = (ETModel.NetworkComponent)o;
			// Any object implementing IMessageDispatcher is accepted, and the new dispatcher
			// replaces the previous one on the component.
			ETModel.IMessageDispatcher arg0 = (ETModel.IMessageDispatcher)ToLua.CheckObject<ETModel.IMessageDispatcher>(L, 2);
			obj.MessageDispatcher = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index MessageDispatcher on a nil value");
		}
	}
}
