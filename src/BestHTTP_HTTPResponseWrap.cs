/*
 * Exposes HTTPResponse to Lua as two methods with checked arguments and six read-only fields. The
 * fields work like the request binding's: the response comes from stack slot 1 and one property is
 * pushed back. The status code goes out as a Lua integer, the flags as booleans, the message and
 * body as strings, and baseRequest as an object, so a script can step from a response back to its
 * request.
 */
using System;
using LuaInterface;

/// <summary>
/// Lua bindings for BestHTTP.HTTPResponse, as a finished-request callback reads it: status, reason,
/// body text and headers.
/// </summary>
public class BestHTTP_HTTPResponseWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(BestHTTP.HTTPResponse), typeof(System.Object));
		L.RegFunction("HasHeader", new LuaCSFunction(HasHeader));
		L.RegFunction("HasHeaderWithValue", new LuaCSFunction(HasHeaderWithValue));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		L.RegVar("StatusCode", new LuaCSFunction(get_StatusCode), null);
		L.RegVar("Message", new LuaCSFunction(get_Message), null);
		L.RegVar("IsSuccess", new LuaCSFunction(get_IsSuccess), null);
		L.RegVar("IsFromCache", new LuaCSFunction(get_IsFromCache), null);
		L.RegVar("DataAsText", new LuaCSFunction(get_DataAsText), null);
		L.RegVar("baseRequest", new LuaCSFunction(get_baseRequest), null);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int HasHeader(IntPtr L)
	{
		try
		{
			// Exactly two arguments are accepted: the response itself and the header name, which
			// is what response:HasHeader(name) supplies in Lua. Any other count fails the check
			// and ends in the catch below.
			ToLua.CheckArgsCount(L, 2);
			// CheckObject rejects a value that is not an HTTPResponse in slot 1, rather than
			// casting blindly as the field getters do.
			BestHTTP.HTTPResponse obj = (BestHTTP.HTTPResponse)ToLua.CheckObject<BestHTTP.HTTPResponse>(L, 1);
			string arg0 = ToLua.CheckString(L, 2);
			bool o = obj.HasHeader(arg0);
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (Exception e)
		{
			// Unlike the field getters, this passes no object and no nil-value message, so an
			// argument failure is reported as the exception alone.
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int HasHeaderWithValue(IntPtr L)
	{
		try
		{
			// Three arguments, in this order: the response, the header name, and the value to look
			// for.
			ToLua.CheckArgsCount(L, 3);
			BestHTTP.HTTPResponse obj = (BestHTTP.HTTPResponse)ToLua.CheckObject<BestHTTP.HTTPResponse>(L, 1);
			string arg0 = ToLua.CheckString(L, 2);
			string arg1 = ToLua.CheckString(L, 3);
			bool o = obj.HasHeaderWithValue(arg0, arg1);
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_StatusCode(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			BestHTTP.HTTPResponse obj = (BestHTTP.HTTPResponse)o;
			// StatusCode is an int pushed as a Lua integer; for example, a 404 reaches Lua as the
			// number 404.
			LuaDLL.lua_pushinteger(L, obj.StatusCode);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index StatusCode on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Message(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			BestHTTP.HTTPResponse obj = (BestHTTP.HTTPResponse)o;
			LuaDLL.lua_pushstring(L, obj.Message);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index Message on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsSuccess(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			BestHTTP.HTTPResponse obj = (BestHTTP.HTTPResponse)o;
			LuaDLL.lua_pushboolean(L, obj.IsSuccess);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index IsSuccess on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsFromCache(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			BestHTTP.HTTPResponse obj = (BestHTTP.HTTPResponse)o;
			LuaDLL.lua_pushboolean(L, obj.IsFromCache);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index IsFromCache on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DataAsText(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			BestHTTP.HTTPResponse obj = (BestHTTP.HTTPResponse)o;
			LuaDLL.lua_pushstring(L, obj.DataAsText);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index DataAsText on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_baseRequest(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			BestHTTP.HTTPResponse obj = (BestHTTP.HTTPResponse)o;
			// This goes out through PushObject, the same call the request binding uses for
			// Response, so a script can walk response.baseRequest.Uri.
			ToLua.PushObject(L, obj.baseRequest);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index baseRequest on a nil value");
		}
	}
}
