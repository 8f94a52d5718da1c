/// <summary>
/// Exposes the static hashing helpers of Eldeto.Util.UtilMD5 to Lua as a library table named
/// UtilMD5. Register opens the table on a LuaState, binds each Lua name to one of the private
/// callbacks below, and then closes the table. Each callback validates its arguments on the Lua
/// stack, forwards them to the matching UtilMD5 method, pushes the results and returns how many it
/// pushed. A .NET exception is passed to toluaL_exception so that it reaches Lua as an error.
/// </summary>
public class Eldeto_Util_UtilMD5Wrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginStaticLibs("UtilMD5");
		L.RegFunction("FileMD5", new LuaInterface.LuaCSFunction(FileMD5));
		L.RegFunction("GetMD5Str", new LuaInterface.LuaCSFunction(GetMD5Str));
		L.RegFunction("GetMD5SingleStr", new LuaInterface.LuaCSFunction(GetMD5SingleStr));
		L.RegFunction("GetFileMd5", new LuaInterface.LuaCSFunction(GetFileMd5));
		L.RegFunction("MD5Encrypt", new LuaInterface.LuaCSFunction(MD5Encrypt));
		L.EndStaticLibs();
	}

	/// <summary>
	/// The attribute lets AOT-compiled runtimes hand this static method to native Lua code as a
	/// function pointer, and each callback in this class carries it.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int FileMD5(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
			System.String o = Eldeto.Util.UtilMD5.FileMD5(arg0);
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int GetMD5Str(System.IntPtr L)
	{
		try
		{
			// GetMD5Str has two overloads, so the number of values on the Lua stack picks one. A
			// single string returns one hash string. A string plus a 64-bit integer passes that
			// integer by ref and returns both the string and the integer as the callee left it.
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			if(count == 1)
			{
				System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
				System.String o = Eldeto.Util.UtilMD5.GetMD5Str(arg0);
				LuaInterface.LuaDLL.lua_pushstring(L, o);
				return 1;
			}
			else if(count == 2)
			{
				System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
				long arg1 = LuaInterface.LuaDLL.tolua_checkint64(L, 2);
				System.String o = Eldeto.Util.UtilMD5.GetMD5Str(arg0, ref arg1);
				LuaInterface.LuaDLL.lua_pushstring(L, o);
				LuaInterface.LuaDLL.tolua_pushint64(L, arg1);
				return 2;
			}
			// Any other argument count, zero included, raises a Lua error that names the method.
			return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: Eldeto.Util.UtilMD5.GetMD5Str");
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int GetMD5SingleStr(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
			// Filled by the out parameter and pushed as the second Lua result, while the call
			// still demands exactly two arguments.
			long arg1;
			System.String o = Eldeto.Util.UtilMD5.GetMD5SingleStr(arg0, out arg1);
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			LuaInterface.LuaDLL.tolua_pushint64(L, arg1);
			return 2;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int GetFileMd5(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
			System.String o = Eldeto.Util.UtilMD5.GetFileMd5(arg0);
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int MD5Encrypt(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
			System.String o = Eldeto.Util.UtilMD5.MD5Encrypt(arg0);
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
}
