/*
 * Registers ETModel.LoopVerticalScrollRect for Lua under its LoopScrollRect base, adding only a
 * string conversion and an __eq metamethod.
 */
using System;
using LuaInterface;

public class ETModel_LoopVerticalScrollRectWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(ETModel.LoopVerticalScrollRect), typeof(ETModel.LoopScrollRect));
		L.RegFunction("__eq", new LuaCSFunction(op_Equality));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int op_Equality(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UnityEngine.Object arg0 = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)ToLua.ToObject(L, 2);
			// Both sides are compared as UnityEngine.Object, so Unity's overloaded == applies,
			// which treats a destroyed object as equal to null.
			bool o = arg0 == arg1;
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}
