/*
 * Wraps the three fields of ETModel.JYJsonMessage for Lua. A script creates an empty message with
 * New, then reads or assigns messageType, jsonMsg and bytes on that instance. Getters and setters
 * receive the instance in slot 1, and setters take the new value from slot 2.
 */
using System;
using LuaInterface;

/// <summary>
/// Exposes JYJsonMessage to Lua, so a handler can read what GameController delivers and build a
/// message to send. bytes travels as a Lua string.
/// </summary>
public class ETModel_JYJsonMessageWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(ETModel.JYJsonMessage), typeof(System.Object));
		L.RegFunction("New", _CreateETModel_JYJsonMessage);
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.RegVar("messageType", get_messageType, set_messageType);
		L.RegVar("jsonMsg", get_jsonMsg, set_jsonMsg);
		L.RegVar("bytes", get_bytes, set_bytes);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateETModel_JYJsonMessage(IntPtr L)
	{
		try
		{
			// New takes no arguments; any extra value raises a Lua error.
			ToLua.CheckArgsCount(L, 0);
			ToLua.PushObject(L, new ETModel.JYJsonMessage());
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_messageType(IntPtr L)
	{
		// o is declared outside try so the catch can hand whatever was read to toluaL_exception,
		// together with the nil-index message.
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			// If slot 1 is not a JYJsonMessage, the cast throws and the catch reports it as a Lua
			// error.
			LuaDLL.lua_pushstring(L, ((ETModel.JYJsonMessage)o).messageType);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index messageType on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_jsonMsg(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LuaDLL.lua_pushstring(L, ((ETModel.JYJsonMessage)o).jsonMsg);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index jsonMsg on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_bytes(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			byte[] ret = ((ETModel.JYJsonMessage)o).bytes;
			// A null array is passed with length 0, so ret.Length is never read on null. A
			// non-null array is pushed whole as a Lua string of that exact length, so bytes of
			// value zero inside it are kept.
			LuaDLL.lua_pushlstring(L, ret, ret == null ? 0 : ret.Length);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index bytes on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_messageType(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			((ETModel.JYJsonMessage)o).messageType = ToLua.CheckString(L, 2);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index messageType on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_jsonMsg(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			((ETModel.JYJsonMessage)o).jsonMsg = ToLua.CheckString(L, 2);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index jsonMsg on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_bytes(IntPtr L)
	{
		object o = null;

		try
		{
			// The instance comes from slot 1. The next line converts the Lua value in slot 2 with
			// CheckByteBuffer into the byte[] stored on the message.
			o = ToLua.ToObject(L, 1);
			((ETModel.JYJsonMessage)o).bytes = ToLua.CheckByteBuffer(L, 2);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index bytes on a nil value");
		}
	}
}
