using System;
using LuaInterface;

/// <summary>
/// Lua bindings for the base Eldeto.Singleton&lt;T&gt; that the manager wraps name, one class per T
/// (registered as Singleton_T). Instance is the object C# uses, so a manager's wrap inherits it.
/// </summary>
public class Eldeto_SingletonWrap<T> where T : Eldeto.Singleton<T>, new()
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(Eldeto.Singleton<T>), typeof(System.Object), "Singleton_" + typeof(T).Name);
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		L.RegVar("Instance", new LuaCSFunction(get_Instance), null);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Instance(IntPtr L)
	{
		try
		{
			ToLua.PushObject(L, Eldeto.Singleton<T>.Instance);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}
