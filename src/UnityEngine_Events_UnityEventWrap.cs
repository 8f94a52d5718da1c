/*
 * Exposes a closed UnityEvent type to Lua. Each bound function checks the Lua stack arguments,
 * converts them into the event and a delegate or value, and calls the matching UnityEvent method.
 * Any C# exception becomes a Lua error through toluaL_exception.
 */
using System;
using LuaInterface;
using UnityEngine.Events;

/// <summary>
/// Lua bindings for UnityEvent&lt;T0&gt; (registered as UnityEvent_T0, e.g. UnityEvent_bool), the base of
/// the value-changed events that CustomToggle and Dropdown expose. Listeners are Lua functions or
/// UnityAction&lt;T0&gt; delegates.
/// </summary>
public class UnityEngine_Events_UnityEventWrap<T0>
{
	public static void Register(LuaState L, string name)
	{
		// The caller supplies the class-name suffix, as LuaBinder passes "bool" and "int", and
		// UnityEventBase is given as the Lua base.
		L.BeginClass(typeof(UnityEvent<T0>), typeof(UnityEngine.Events.UnityEventBase), "UnityEvent_" + name);
		L.RegFunction("AddListener", new LuaCSFunction(AddListener));
		L.RegFunction("RemoveListener", new LuaCSFunction(RemoveListener));
		L.RegFunction("RemoveAllListeners", new LuaCSFunction(RemoveAllListeners));
		L.RegFunction("Invoke", new LuaCSFunction(Invoke));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddListener(IntPtr L)
	{
		try
		{
			// The event itself counts as argument 1, so a Lua call obj:AddListener(f) passes 2.
			ToLua.CheckArgsCount(L, 2);
			UnityEvent<T0> obj = (UnityEvent<T0>)ToLua.CheckObject(L, 1, typeof(UnityEvent<T0>));
			UnityAction<T0> arg0 = (UnityAction<T0>)ToLua.CheckDelegate<UnityAction<T0>>(L, 2);
			obj.AddListener(arg0);
			// Returns 0 because nothing is pushed back to Lua.
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RemoveListener(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UnityEvent<T0> obj = (UnityEvent<T0>)ToLua.CheckObject(L, 1, typeof(UnityEvent<T0>));
			UnityAction<T0> arg0 = (UnityAction<T0>)ToLua.CheckDelegate<UnityAction<T0>>(L, 2);
			obj.RemoveListener(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RemoveAllListeners(IntPtr L)
	{
		try
		{
			// Only the event is passed, so the count is 1.
			ToLua.CheckArgsCount(L, 1);
			UnityEvent<T0> obj = (UnityEvent<T0>)ToLua.CheckObject(L, 1, typeof(UnityEvent<T0>));
			obj.RemoveAllListeners();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Invoke(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UnityEvent<T0> obj = (UnityEvent<T0>)ToLua.CheckObject(L, 1, typeof(UnityEvent<T0>));
			// Argument 2 is read through StackTraits<T0> because its type is known only for each
			// closed generic type.
			T0 arg0 = StackTraits<T0>.Check(L, 2);
			obj.Invoke(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}
