/// <summary>
/// Exposes Eldeto.Util.UtilTime's three clock readings to Lua as the UtilTime library table set up
/// by Register. Each callback rejects any arguments, reads one long value from UtilTime and pushes
/// it with tolua_pushint64, returning one result. Exceptions are turned into Lua errors.
/// </summary>
public class Eldeto_Util_UtilTimeWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginStaticLibs("UtilTime");
		L.RegFunction("ClientNow", new LuaInterface.LuaCSFunction(ClientNow));
		L.RegFunction("ClientNowSeconds", new LuaInterface.LuaCSFunction(ClientNowSeconds));
		L.RegFunction("Now", new LuaInterface.LuaCSFunction(Now));
		L.EndStaticLibs();
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int ClientNow(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			long o = Eldeto.Util.UtilTime.ClientNow();
			// Kept as int64 on the Lua side so that large values are not rounded by conversion to
			// a double.
			LuaInterface.LuaDLL.tolua_pushint64(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int ClientNowSeconds(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			long o = Eldeto.Util.UtilTime.ClientNowSeconds();
			LuaInterface.LuaDLL.tolua_pushint64(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int Now(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			long o = Eldeto.Util.UtilTime.Now();
			LuaInterface.LuaDLL.tolua_pushint64(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
}
