/*
 * Exposes ETModel.LoopScrollRect, a subclass of Unity's ScrollRect, to Lua with two instance
 * methods, equality and six fields. Every binding reads the target instance from slot 1, and
 * setters take the value from slot 2. Numeric arguments arrive as Lua doubles and are truncated or
 * narrowed to the C# field type.
 */
using System;
using LuaInterface;

/// <summary>
/// Lua bindings for ETModel.LoopScrollRect, the base that the loop list wraps name: Lua sets the
/// data source, the cell prefab and totalCount, then calls RefillCells.
/// </summary>
public class ETModel_LoopScrollRectWrap
{
	public static void Register(LuaState L)
	{
		// UnityEngine.UI.ScrollRect is named as the base class of this Lua type.
		L.BeginClass(typeof(ETModel.LoopScrollRect), typeof(UnityEngine.UI.ScrollRect));
		L.RegFunction("RefillCells", new LuaCSFunction(RefillCells));
		L.RegFunction("ClearCells", new LuaCSFunction(ClearCells));
		// __eq is registered so that == in Lua compares the wrapped Unity objects rather than the
		// userdata.
		L.RegFunction("__eq", new LuaCSFunction(op_Equality));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		L.RegVar("onItemRangeChanged", new LuaCSFunction(get_onItemRangeChanged), new LuaCSFunction(set_onItemRangeChanged));
		L.RegVar("prefab", new LuaCSFunction(get_prefab), new LuaCSFunction(set_prefab));
		L.RegVar("dataSource", new LuaCSFunction(get_dataSource), new LuaCSFunction(set_dataSource));
		L.RegVar("totalCount", new LuaCSFunction(get_totalCount), new LuaCSFunction(set_totalCount));
		L.RegVar("carousel", new LuaCSFunction(get_carousel), new LuaCSFunction(set_carousel));
		L.RegVar("threshold", new LuaCSFunction(get_threshold), new LuaCSFunction(set_threshold));
		L.EndClass();
	}

	/// <summary>
	/// Called with only the instance, the offset defaults to 0.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RefillCells(IntPtr L)
	{
		try
		{
			// Dispatch is by count: one value (the instance) or two (the instance and a number).
			int count = LuaDLL.lua_gettop(L);

			if (count == 1)
			{
				ETModel.LoopScrollRect obj = (ETModel.LoopScrollRect)ToLua.CheckObject<ETModel.LoopScrollRect>(L, 1);
				obj.RefillCells(0);
				return 0;
			}
			else if (count == 2)
			{
				ETModel.LoopScrollRect obj = (ETModel.LoopScrollRect)ToLua.CheckObject<ETModel.LoopScrollRect>(L, 1);
				// The Lua number is cast to int, which truncates toward zero: RefillCells(list,
				// 2.9) passes 2, and -0.5 passes 0.
				int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
				obj.RefillCells(arg0);
				return 0;
			}
			else
			{
				// Zero arguments, or more than two, end here as a Lua error.
				return LuaDLL.luaL_throw(L, "invalid arguments to method: ETModel.LoopScrollRect.RefillCells");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ClearCells(IntPtr L)
	{
		try
		{
			// Only the instance is accepted; any value after it is rejected.
			ToLua.CheckArgsCount(L, 1);
			ETModel.LoopScrollRect obj = (ETModel.LoopScrollRect)ToLua.CheckObject<ETModel.LoopScrollRect>(L, 1);
			obj.ClearCells();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int op_Equality(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			// ToObject does no type check, so a non-Unity value in either slot makes the cast
			// throw, and the catch below reports it.
			UnityEngine.Object arg0 = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)ToLua.ToObject(L, 2);
			// This uses UnityEngine.Object's overloaded ==, so a destroyed object compares equal
			// to nil, and two references to one object compare equal.
			bool o = arg0 == arg1;
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_onItemRangeChanged(IntPtr L)
	{
		object o = null;

		try
		{
			// A nil receiver leaves o null. The cast on the next line then succeeds, and the
			// member access throws, reported with the nil-index text.
			o = ToLua.ToObject(L, 1);
			ETModel.LoopScrollRect obj = (ETModel.LoopScrollRect)o;
			// The delegate last assigned to onItemRangeChanged is pushed back to Lua.
			ToLua.Push(L, obj.onItemRangeChanged);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index onItemRangeChanged on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_prefab(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ETModel.LoopScrollRect obj = (ETModel.LoopScrollRect)o;
			ToLua.Push(L, obj.prefab);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index prefab on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_dataSource(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ETModel.LoopScrollRect obj = (ETModel.LoopScrollRect)o;
			ToLua.PushObject(L, obj.dataSource);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index dataSource on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_totalCount(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ETModel.LoopScrollRect obj = (ETModel.LoopScrollRect)o;
			// totalCount is pushed as a Lua integer.
			LuaDLL.lua_pushinteger(L, obj.totalCount);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index totalCount on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_carousel(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ETModel.LoopScrollRect obj = (ETModel.LoopScrollRect)o;
			LuaDLL.lua_pushboolean(L, obj.carousel);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index carousel on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_threshold(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ETModel.LoopScrollRect obj = (ETModel.LoopScrollRect)o;
			// The float threshold is widened to a Lua number on the way out.
			LuaDLL.lua_pushnumber(L, obj.threshold);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index threshold on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_onItemRangeChanged(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ETModel.LoopScrollRect obj = (ETModel.LoopScrollRect)o;
			// CheckDelegate converts a Lua function into the ItemRangeChanged delegate type before
			// it is stored.
			obj.onItemRangeChanged = (ETModel.LoopScrollRect.ItemRangeChanged)ToLua.CheckDelegate<ETModel.LoopScrollRect.ItemRangeChanged>(L, 2);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index onItemRangeChanged on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_prefab(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ETModel.LoopScrollRect obj = (ETModel.LoopScrollRect)o;
			// The prefab must be a GameObject; a component or other Unity object in slot 2 fails
			// the type check.
			obj.prefab = (UnityEngine.GameObject)ToLua.CheckObject(L, 2, typeof(UnityEngine.GameObject));
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index prefab on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_dataSource(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ETModel.LoopScrollRect obj = (ETModel.LoopScrollRect)o;
			// Slot 2 must hold an ETModel.LoopScrollDataSource userdata.
			obj.dataSource = (ETModel.LoopScrollDataSource)ToLua.CheckObject(L, 2, typeof(ETModel.LoopScrollDataSource));
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index dataSource on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_totalCount(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ETModel.LoopScrollRect obj = (ETModel.LoopScrollRect)o;
			// As in RefillCells, the number is truncated toward zero: assigning 10.8 stores 10.
			obj.totalCount = (int)LuaDLL.luaL_checknumber(L, 2);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index totalCount on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_carousel(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ETModel.LoopScrollRect obj = (ETModel.LoopScrollRect)o;
			// A boolean is required in slot 2.
			obj.carousel = LuaDLL.luaL_checkboolean(L, 2);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index carousel on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_threshold(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ETModel.LoopScrollRect obj = (ETModel.LoopScrollRect)o;
			// Narrowing the double to float can change the stored value slightly: 0.1 is kept as
			// the nearest float, which reads back as about 0.100000001.
			obj.threshold = (float)LuaDLL.luaL_checknumber(L, 2);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index threshold on a nil value");
		}
	}
}
