using System;
using LuaInterface;

/// <summary>
/// Lua bindings for UniWebViewMessage, as a web view's message handler reads it: the raw message.
/// </summary>
public class UniWebViewMessageWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(UniWebViewMessage), typeof(System.Object));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		L.RegVar("RawMessage", new LuaCSFunction(get_RawMessage), null);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RawMessage(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			UniWebViewMessage obj = (UniWebViewMessage)o;
			LuaDLL.lua_pushstring(L, obj.RawMessage);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index RawMessage on a nil value");
		}
	}
}
