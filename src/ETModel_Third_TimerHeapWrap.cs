/*
 * Exposes the static API of ETModel.Third.TimerHeap to Lua with the same five bindings and
 * argument handling as the FrameTimerHeap wrapper. There is no constructor binding and no object
 * slot on the stack. Lua keeps the number returned by AddTimer and hands it to DelTimer to remove
 * that timer.
 */
using System;
using LuaInterface;

public class ETModel_Third_TimerHeapWrap
{
	public static void Register(LuaState L)
	{
		// No New is registered, so Lua code uses only the static functions on this class table.
		L.BeginClass(typeof(ETModel.Third.TimerHeap), typeof(System.Object));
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
			// The count has no self slot because these are static calls, so the Lua caller must
			// use the dot form.
			ToLua.CheckArgsCount(L, 3);
			uint duration;
			// The cast from Lua's double drops any fraction before the heap sees the duration.
			duration = (uint)LuaDLL.luaL_checknumber(L, 1);
			int count;
			count = (int)LuaDLL.luaL_checknumber(L, 2);
			System.Action func;
			func = (System.Action)ToLua.CheckDelegate<System.Action>(L, 3);
			uint o = ETModel.Third.TimerHeap.AddTimer(duration, count, func);
			// Pushing the uint id as a Lua number keeps it exact, so it can be passed to DelTimer
			// later.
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
			ETModel.Third.TimerHeap.DelTimer(timerId);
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
			ToLua.CheckArgsCount(L, 0);
			ETModel.Third.TimerHeap.Tick();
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
			// Requires exactly zero arguments, so extra values passed from Lua raise an error.
			ToLua.CheckArgsCount(L, 0);
			ETModel.Third.TimerHeap.Reset();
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
			// Only a Lua boolean is accepted in slot 1; numbers or nil raise a Lua error here.
			isPause = LuaDLL.luaL_checkboolean(L, 1);
			ETModel.Third.TimerHeap.OnApplicationPause(isPause);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}
