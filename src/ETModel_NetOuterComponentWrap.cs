/*
 * Makes ETModel.NetOuterComponent constructible from Lua and exposes its Protocol for reading and
 * writing; all other members come from the NetworkComponent binding it is registered under.
 */
using System;
using LuaInterface;

public class ETModel_NetOuterComponentWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(ETModel.NetOuterComponent), typeof(ETModel.NetworkComponent));
		L.RegFunction("New", new LuaCSFunction(_CreateETModel_NetOuterComponent));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		L.RegVar("Protocol", new LuaCSFunction(get_Protocol), new LuaCSFunction(set_Protocol));
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateETModel_NetOuterComponent(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// The constructor takes no arguments, so any value passed to New, e.g. New(1) with a
			// count of 1, is rejected with a Lua error instead of being ignored.
			if (count == 0)
			{
				ETModel.NetOuterComponent obj = new ETModel.NetOuterComponent();
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: ETModel.NetOuterComponent.New");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Protocol(IntPtr L)
	{
		object o = null;

		try
		{
			// The raw object is saved in o before casting, so the error path can tell a nil
			// receiver from a failure inside the property.
			o = ToLua.ToObject(L, 1);
			ETModel.NetOuterComponent obj = (ETModel.NetOuterComponent)o;
			ETModel.NetworkProtocol ret = obj.Protocol;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index Protocol on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Protocol(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ETModel.NetOuterComponent obj = (ETModel.NetOuterComponent)o;
			// CheckObject with the NetworkProtocol type raises a Lua error when slot 2 does not
			// hold that enum value, and Protocol is left unchanged.
			ETModel.NetworkProtocol arg0 = (ETModel.NetworkProtocol)ToLua.CheckObject(L, 2, typeof(ETModel.NetworkProtocol));
			obj.Protocol = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index Protocol on a nil value");
		}
	}
}
