/// <summary>
/// Exposes Eldeto.Util.UtilRandom's static generators to Lua as the UtilRandom library table, which
/// Register builds between BeginStaticLibs and EndStaticLibs. Each callback checks the argument
/// count, calls the matching UtilRandom method and pushes one result. Exceptions become Lua errors
/// through toluaL_exception.
/// </summary>
public class Eldeto_Util_UtilRandomWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginStaticLibs("UtilRandom");
		L.RegFunction("RandUInt64", new LuaInterface.LuaCSFunction(RandUInt64));
		L.RegFunction("RandInt64", new LuaInterface.LuaCSFunction(RandInt64));
		L.RegFunction("Range", new LuaInterface.LuaCSFunction(Range));
		L.RegFunction("Range01", new LuaInterface.LuaCSFunction(Range01));
		L.RegFunction("GenID", new LuaInterface.LuaCSFunction(GenID));
		L.EndStaticLibs();
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int RandUInt64(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			ulong o = Eldeto.Util.UtilRandom.RandUInt64();
			// Pushed through tolua's 64-bit path rather than as a Lua number, because a double
			// holds integers exactly only up to 2^53 and a random 64-bit value would often lose
			// its low bits.
			LuaInterface.LuaDLL.tolua_pushuint64(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int RandInt64(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			long o = Eldeto.Util.UtilRandom.RandInt64();
			LuaInterface.LuaDLL.tolua_pushint64(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int Range(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			// Lua numbers arrive as doubles and are narrowed to float, so a bound such as 0.1
			// reaches Range with only about seven significant digits. The float result widens back
			// to a double when pushed.
			float arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			float arg1 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			float o = Eldeto.Util.UtilRandom.Range(arg0, arg1);
			LuaInterface.LuaDLL.lua_pushnumber(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int Range01(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			float o = Eldeto.Util.UtilRandom.Range01();
			LuaInterface.LuaDLL.lua_pushnumber(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int GenID(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			// Pushed as int64 for the same reason as the other 64-bit results, so no digits are
			// rounded away.
			long o = Eldeto.Util.UtilRandom.GenID();
			LuaInterface.LuaDLL.tolua_pushint64(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
}
