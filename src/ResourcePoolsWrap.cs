/// <summary>
/// Exposes the ResourcePools component to Lua scripts. Register binds each Lua-visible name to a
/// static callback. Each callback reads its arguments off the Lua stack, calls the matching
/// ResourcePools member and pushes any result back. For instance methods the ResourcePools object
/// sits at stack slot 1, and overloads are chosen by counting the values on the stack. Every
/// callback catches any C# exception and hands it to toluaL_exception, which reports it to Lua as
/// an error. The class is registered as deriving from MonoBehaviour.
/// </summary>
public class ResourcePoolsWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		// BeginClass opens the class, and every RegFunction and RegVar between it and EndClass is
		// attached to it. A registration moved outside that pair is not part of this class.
		L.BeginClass(typeof(ResourcePools), typeof(UnityEngine.MonoBehaviour));
		L.RegFunction("InitPool", InitPool);
		L.RegFunction("InitGamePool", InitGamePool);
		L.RegFunction("GetGameObjFromPool", GetGameObjFromPool);
		L.RegFunction("GetObjectFromPool", GetObjectFromPool);
		L.RegFunction("ReturnObjectToPool", ReturnObjectToPool);
		L.RegFunction("ReturnGameObjToPool", ReturnGameObjToPool);
		L.RegFunction("ReturnTransformToPool", ReturnTransformToPool);
		L.RegFunction("ClearPools", ClearPools);
		L.RegFunction("ClearGamePools", ClearGamePools);
		// Binding __eq makes Lua's == on two wrapped objects run op_Equality below, so it compares
		// them as UnityEngine.Object values.
		L.RegFunction("__eq", op_Equality);
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		// isInstanceIsNull gets both a getter and a setter, while Instance is registered with a
		// null setter, so only reading it is bound.
		L.RegVar("isInstanceIsNull", get_isInstanceIsNull, set_isInstanceIsNull);
		L.RegVar("Instance", get_Instance, null);
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int InitPool(System.IntPtr L)
	{
		try
		{
			// The count includes the instance at slot 1, so 4 means three method arguments and 6
			// means five.
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			if (count == 4)
			{
				ResourcePools obj = (ResourcePools)LuaInterface.ToLua.CheckObject<ResourcePools>(L, 1);
				string arg0 = LuaInterface.ToLua.CheckString(L, 2);
				string arg1 = LuaInterface.ToLua.CheckString(L, 3);
				// luaL_checknumber yields a double and the cast truncates toward zero, so a Lua
				// value of 2.7 becomes a size of 2.
				int arg2 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 4);
				// With only three method arguments the inflation type is fixed to DOUBLE here.
				obj.InitPool(arg0, arg1, arg2, PoolInflationType.DOUBLE);
				return 0;
			}
			else if (count == 5)
			{
				ResourcePools obj = (ResourcePools)LuaInterface.ToLua.CheckObject<ResourcePools>(L, 1);
				string arg0 = LuaInterface.ToLua.CheckString(L, 2);
				string arg1 = LuaInterface.ToLua.CheckString(L, 3);
				int arg2 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 4);
				// Slot 5 must hold a wrapped PoolInflationType; CheckObject raises a Lua error for
				// any other value.
				PoolInflationType arg3 = (PoolInflationType)LuaInterface.ToLua.CheckObject(L, 5, typeof(PoolInflationType));
				obj.InitPool(arg0, arg1, arg2, arg3);
				return 0;
			}
			else if (count == 6)
			{
				ResourcePools obj = (ResourcePools)LuaInterface.ToLua.CheckObject<ResourcePools>(L, 1);
				string arg0 = LuaInterface.ToLua.CheckString(L, 2);
				string arg1 = LuaInterface.ToLua.CheckString(L, 3);
				int arg2 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 4);
				PoolInflationType arg3 = (PoolInflationType)LuaInterface.ToLua.CheckObject(L, 5, typeof(PoolInflationType));
				bool arg4 = LuaInterface.LuaDLL.luaL_checkboolean(L, 6);
				// The six-value form adds a boolean from slot 6 as a fifth argument.
				obj.InitPool(arg0, arg1, arg2, arg3, arg4);
				return 0;
			}
			else
			{
				// Any other count reaches here, such as just the instance and one string, and
				// raises a Lua error naming the method.
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: ResourcePools.InitPool");
			}
		}
		catch (System.Exception e)
		{
			// Failures from the argument checks and from InitPool itself both end up here and are
			// turned into a Lua error.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int InitGamePool(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			if (count == 4)
			{
				ResourcePools obj = (ResourcePools)LuaInterface.ToLua.CheckObject<ResourcePools>(L, 1);
				string arg0 = LuaInterface.ToLua.CheckString(L, 2);
				string arg1 = LuaInterface.ToLua.CheckString(L, 3);
				int arg2 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 4);
				// InitGamePool accepts only the four- and five-value forms, so passing a trailing
				// boolean as with InitPool falls through to the error branch.
				obj.InitGamePool(arg0, arg1, arg2, PoolInflationType.DOUBLE);
				return 0;
			}
			else if (count == 5)
			{
				ResourcePools obj = (ResourcePools)LuaInterface.ToLua.CheckObject<ResourcePools>(L, 1);
				string arg0 = LuaInterface.ToLua.CheckString(L, 2);
				string arg1 = LuaInterface.ToLua.CheckString(L, 3);
				int arg2 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 4);
				PoolInflationType arg3 = (PoolInflationType)LuaInterface.ToLua.CheckObject(L, 5, typeof(PoolInflationType));
				obj.InitGamePool(arg0, arg1, arg2, arg3);
				return 0;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: ResourcePools.InitGamePool");
			}
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetGameObjFromPool(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			// Three values are the instance and two strings, so this calls the two-argument
			// overload.
			if (count == 3)
			{
				ResourcePools obj = (ResourcePools)LuaInterface.ToLua.CheckObject<ResourcePools>(L, 1);
				string arg0 = LuaInterface.ToLua.CheckString(L, 2);
				string arg1 = LuaInterface.ToLua.CheckString(L, 3);
				UnityEngine.GameObject o = obj.GetGameObjFromPool(arg0, arg1);
				// The returned GameObject is pushed, and returning 1 tells Lua there is one result
				// on the stack.
				LuaInterface.ToLua.PushSealed(L, o);
				return 1;
			}
			else if (count == 4)
			{
				ResourcePools obj = (ResourcePools)LuaInterface.ToLua.CheckObject<ResourcePools>(L, 1);
				string arg0 = LuaInterface.ToLua.CheckString(L, 2);
				string arg1 = LuaInterface.ToLua.CheckString(L, 3);
				bool arg2 = LuaInterface.LuaDLL.luaL_checkboolean(L, 4);
				UnityEngine.GameObject o = obj.GetGameObjFromPool(arg0, arg1, arg2);
				LuaInterface.ToLua.PushSealed(L, o);
				return 1;
			}
			else if (count == 5)
			{
				ResourcePools obj = (ResourcePools)LuaInterface.ToLua.CheckObject<ResourcePools>(L, 1);
				string arg0 = LuaInterface.ToLua.CheckString(L, 2);
				string arg1 = LuaInterface.ToLua.CheckString(L, 3);
				bool arg2 = LuaInterface.LuaDLL.luaL_checkboolean(L, 4);
				// The fifth value is truncated to an int the same way as the pool size in
				// InitPool, e.g. 3.9 becomes 3.
				int arg3 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 5);
				UnityEngine.GameObject o = obj.GetGameObjFromPool(arg0, arg1, arg2, arg3);
				LuaInterface.ToLua.PushSealed(L, o);
				return 1;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: ResourcePools.GetGameObjFromPool");
			}
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetObjectFromPool(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			if (count == 3)
			{
				ResourcePools obj = (ResourcePools)LuaInterface.ToLua.CheckObject<ResourcePools>(L, 1);
				string arg0 = LuaInterface.ToLua.CheckString(L, 2);
				string arg1 = LuaInterface.ToLua.CheckString(L, 3);
				// The argument forms match GetGameObjFromPool exactly, but the call goes to
				// GetObjectFromPool.
				UnityEngine.GameObject o = obj.GetObjectFromPool(arg0, arg1);
				LuaInterface.ToLua.PushSealed(L, o);
				return 1;
			}
			else if (count == 4)
			{
				ResourcePools obj = (ResourcePools)LuaInterface.ToLua.CheckObject<ResourcePools>(L, 1);
				string arg0 = LuaInterface.ToLua.CheckString(L, 2);
				string arg1 = LuaInterface.ToLua.CheckString(L, 3);
				bool arg2 = LuaInterface.LuaDLL.luaL_checkboolean(L, 4);
				UnityEngine.GameObject o = obj.GetObjectFromPool(arg0, arg1, arg2);
				LuaInterface.ToLua.PushSealed(L, o);
				return 1;
			}
			else if (count == 5)
			{
				ResourcePools obj = (ResourcePools)LuaInterface.ToLua.CheckObject<ResourcePools>(L, 1);
				string arg0 = LuaInterface.ToLua.CheckString(L, 2);
				string arg1 = LuaInterface.ToLua.CheckString(L, 3);
				bool arg2 = LuaInterface.LuaDLL.luaL_checkboolean(L, 4);
				int arg3 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 5);
				UnityEngine.GameObject o = obj.GetObjectFromPool(arg0, arg1, arg2, arg3);
				LuaInterface.ToLua.PushSealed(L, o);
				return 1;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: ResourcePools.GetObjectFromPool");
			}
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int ReturnObjectToPool(System.IntPtr L)
	{
		try
		{
			// CheckArgsCount demands exactly the instance plus one value; a wrong count raises a
			// Lua error before any slot is read.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			ResourcePools obj = (ResourcePools)LuaInterface.ToLua.CheckObject<ResourcePools>(L, 1);
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckObject(L, 2, typeof(UnityEngine.GameObject));
			obj.ReturnObjectToPool(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int ReturnGameObjToPool(System.IntPtr L)
	{
		try
		{
			// The checks match ReturnObjectToPool, but the GameObject is handed to
			// ReturnGameObjToPool.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			ResourcePools obj = (ResourcePools)LuaInterface.ToLua.CheckObject<ResourcePools>(L, 1);
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckObject(L, 2, typeof(UnityEngine.GameObject));
			obj.ReturnGameObjToPool(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int ReturnTransformToPool(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			ResourcePools obj = (ResourcePools)LuaInterface.ToLua.CheckObject<ResourcePools>(L, 1);
			// Slot 2 must hold a Transform rather than a GameObject, checked with the generic
			// overload.
			UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaInterface.ToLua.CheckObject<UnityEngine.Transform>(L, 2);
			obj.ReturnTransformToPool(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int ClearPools(System.IntPtr L)
	{
		try
		{
			// Only the instance is allowed; any extra value raises a Lua error.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			ResourcePools obj = (ResourcePools)LuaInterface.ToLua.CheckObject<ResourcePools>(L, 1);
			obj.ClearPools();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int ClearGamePools(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			ResourcePools obj = (ResourcePools)LuaInterface.ToLua.CheckObject<ResourcePools>(L, 1);
			// Nothing is pushed, so the Lua call returns no values.
			obj.ClearGamePools();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int op_Equality(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			// ToObject does no type check, so any value can arrive here. A value that is not a
			// UnityEngine.Object makes the cast throw, and the catch below turns that into a Lua
			// error.
			UnityEngine.Object arg0 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 2);
			// This uses UnityEngine.Object's == operator, under which a destroyed object compares
			// equal to null.
			bool o = arg0 == arg1;
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_isInstanceIsNull(System.IntPtr L)
	{
		try
		{
			// The value is a static member, so the getter reads nothing from the stack.
			LuaInterface.LuaDLL.lua_pushboolean(L, ResourcePools.isInstanceIsNull);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Instance(System.IntPtr L)
	{
		try
		{
			// The static Instance is pushed with the general Push rather than PushSealed.
			LuaInterface.ToLua.Push(L, ResourcePools.Instance);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_isInstanceIsNull(System.IntPtr L)
	{
		try
		{
			// The new value is taken from slot 2 and slot 1 is never read, so a non-boolean value
			// raises a Lua error instead of being stored.
			ResourcePools.isInstanceIsNull = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
}
