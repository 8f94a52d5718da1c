/*
 * Exposes ETModel.LoopScrollSendIndexSource to Lua through ToLua. Register puts the class under
 * its LoopScrollDataSource base, so members not listed here resolve through that base binding.
 * Each static callback reads its arguments from the Lua stack, calls the C# member, and returns
 * how many values it pushed. Instance has no setter, so Lua can only read it, while
 * ScrollToIndexEvent can be read and replaced.
 */
using System;
using LuaInterface;

public class ETModel_LoopScrollSendIndexSourceWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(ETModel.LoopScrollSendIndexSource), typeof(ETModel.LoopScrollDataSource));
		L.RegFunction("ProvideData", new LuaCSFunction(ProvideData));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		L.RegVar("Instance", new LuaCSFunction(get_Instance), null);
		L.RegVar("ScrollToIndexEvent", new LuaCSFunction(get_ScrollToIndexEvent), new LuaCSFunction(set_ScrollToIndexEvent));
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ProvideData(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			ETModel.LoopScrollSendIndexSource obj = (ETModel.LoopScrollSendIndexSource)ToLua.CheckObject<ETModel.LoopScrollSendIndexSource>(L, 1);
			UnityEngine.Transform arg0 = (UnityEngine.Transform)ToLua.CheckObject<UnityEngine.Transform>(L, 2);
			// luaL_checknumber yields a double and the cast truncates toward zero, so a Lua index
			// of 2.7 reaches ProvideData as 2.
			System.Int32 arg1 = (int)LuaDLL.luaL_checknumber(L, 3);
			obj.ProvideData(arg0, arg1);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Instance(IntPtr L)
	{
		try
		{
			ToLua.PushObject(L, ETModel.LoopScrollSendIndexSource.Instance);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ScrollToIndexEvent(IntPtr L)
	{
		object o = null;

		try
		{
			// Slot 1 is fetched without a type check and kept in o before the cast, so the catch
			// can report the nil-value message when the receiver was nil.
			o = ToLua.ToObject(L, 1);
			ETModel.LoopScrollSendIndexSource obj = (ETModel.LoopScrollSendIndexSource)o;
			System.Action<UnityEngine.Transform, System.Int32> ret = obj.ScrollToIndexEvent;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index ScrollToIndexEvent on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ScrollToIndexEvent(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ETModel.LoopScrollSendIndexSource obj = (ETModel.LoopScrollSendIndexSource)o;
			// CheckDelegate turns the Lua function in slot 2 into the Action<Transform, int>; the
			// assignment replaces any stored handler rather than adding to it.
			System.Action<UnityEngine.Transform, System.Int32> arg0 = (System.Action<UnityEngine.Transform, System.Int32>)ToLua.CheckDelegate<System.Action<UnityEngine.Transform, System.Int32>>(L, 2);
			obj.ScrollToIndexEvent = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index ScrollToIndexEvent on a nil value");
		}
	}
}
