/*
 * Exposes the static API of ETModel.Third.FrameTimerHeap to Lua for adding and deleting timers,
 * ticking, resetting and pause notification. The Lua class has no constructor binding, and no
 * callback reads an object from the stack. A timer id returned by AddTimer is meant to be passed
 * back to DelTimer.
 */
using System;
using LuaInterface;

public class ETModel_Third_FrameTimerHeapWrap
{
	public static void Register(LuaState L)
	{
		// No New is registered, so Lua can only call the static functions on the class table.
		L.BeginClass(typeof(ETModel.Third.FrameTimerHeap), typeof(System.Object));
		L.RegFunction("AddTimer", AddTimer);
		L.RegFunction("DelTimer", DelTimer);
		L.RegFunction("Tick", Tick);
		L.RegFunction("Reset", Reset);
		L.RegFunction("OnApplicationPause", OnApplicationPause);
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddTimer(IntPtr L)
	{
		try
		{
			// No self slot is counted because the methods are static; calling with a colon adds
			// the class table as an extra argument and fails this check.
			ToLua.CheckArgsCount(L, 3);
			uint duration;
			duration = (uint)LuaDLL.luaL_checknumber(L, 1);
			int count;
			count = (int)LuaDLL.luaL_checknumber(L, 2);
			System.Action func;
			// Converts the Lua function in slot 3 into a System.Action for the heap to invoke.
			func = (System.Action)ToLua.CheckDelegate<System.Action>(L, 3);
			uint o = ETModel.Third.FrameTimerHeap.AddTimer(duration, count, func);
			// The uint id fits exactly in a Lua double, so an id of 4000000000 goes out as
			// 4000000000.0 and casts back to the same value in DelTimer.
			LuaDLL.lua_pushnumber(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DelTimer(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			uint timerId;
			timerId = (uint)LuaDLL.luaL_checknumber(L, 1);
			ETModel.Third.FrameTimerHeap.DelTimer(timerId);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Tick(IntPtr L)
	{
		try
		{
			// Requires exactly zero arguments, so FrameTimerHeap.Tick() must be called with a dot.
			ToLua.CheckArgsCount(L, 0);
			ETModel.Third.FrameTimerHeap.Tick();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Reset(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 0);
			ETModel.Third.FrameTimerHeap.Reset();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnApplicationPause(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			bool isPause;
			// luaL_checkboolean takes only a Lua boolean in slot 1 and raises a Lua error
			// otherwise.
			isPause = LuaDLL.luaL_checkboolean(L, 1);
			ETModel.Third.FrameTimerHeap.OnApplicationPause(isPause);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}
