/*
 * Registers HTTPRequest with a Lua state as a class with four fields, each backed by a getter.
 * Each getter takes the request from Lua stack slot 1, reads one property and pushes it back. A
 * getter that fails, because the slot holds nil or a value of another type, turns the exception
 * into a Lua error instead of letting it cross into Lua.
 */
using System;
using LuaInterface;

/// <summary>
/// Lua bindings for BestHTTP.HTTPRequest, as a finished-request callback reads it: the address, the
/// method, the response (nil after a transport error) and that error.
/// </summary>
public class BestHTTP_HTTPRequestWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(BestHTTP.HTTPRequest), typeof(System.Object));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		// The null second function leaves each of these fields with a getter only, so Lua can read
		// them but not assign them.
		L.RegVar("Uri", new LuaCSFunction(get_Uri), null);
		L.RegVar("MethodType", new LuaCSFunction(get_MethodType), null);
		L.RegVar("Response", new LuaCSFunction(get_Response), null);
		L.RegVar("Exception", new LuaCSFunction(get_Exception), null);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Uri(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			BestHTTP.HTTPRequest obj = (BestHTTP.HTTPRequest)o;
			// Returning 1 tells Lua that one value, the pushed Uri, is the getter's result.
			ToLua.PushObject(L, obj.Uri);
			return 1;
		}
		catch (Exception e)
		{
			// Reached when slot 1 holds nil (NullReferenceException on obj.Uri) or something other
			// than a request (InvalidCastException). Because o is set before the cast, it goes
			// along with the message.
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index Uri on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MethodType(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			BestHTTP.HTTPRequest obj = (BestHTTP.HTTPRequest)o;
			ToLua.Push(L, obj.MethodType);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index MethodType on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Response(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			BestHTTP.HTTPRequest obj = (BestHTTP.HTTPRequest)o;
			ToLua.PushObject(L, obj.Response);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index Response on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Exception(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			BestHTTP.HTTPRequest obj = (BestHTTP.HTTPRequest)o;
			ToLua.PushObject(L, obj.Exception);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index Exception on a nil value");
		}
	}
}
