// Stand-in for ToLua's LuaDLL (the native Lua API layer), over KeraLua's Lua 5.4.
// Errors are never raised by longjmp from C#: luaL_throw and toluaL_exception leave an error
// marker and the message on the stack, and the Lua closure around every registered function
// raises the error from Lua code.
using System;
using System.Runtime.InteropServices;
using KLua = KeraLua.Lua;
using KType = KeraLua.LuaType;

namespace LuaInterface
{
    public struct Lua_Debug { }

    public class LuaException : Exception
    {
        public LuaException(string msg, Exception inner = null) : base(msg, inner) { }
    }

    public static class LuaDLL
    {
        static IntPtr lastL;
        static KLua lastLua;

        internal static KLua K(IntPtr L)
        {
            if (L != lastL || lastLua == null)
            {
                lastLua = KLua.FromIntPtr(L);
                lastLua.Encoding = System.Text.Encoding.UTF8;
                lastL = L;
            }
            return lastLua;
        }

        internal static void Forget(IntPtr L) { if (lastL == L) { lastL = IntPtr.Zero; lastLua = null; } }

        public static int lua_gettop(IntPtr L) => K(L).GetTop();
        public static void lua_pushboolean(IntPtr L, bool b) => K(L).PushBoolean(b);
        public static void lua_pushinteger(IntPtr L, long n) => K(L).PushInteger(n);
        public static double lua_tonumber(IntPtr L, int i) => K(L).ToNumber(i);
        public static bool lua_toboolean(IntPtr L, int i) => K(L).ToBoolean(i);
        public static int lua_isuserdata(IntPtr L, int i) => K(L).IsUserData(i) ? 1 : 0;
        /// <summary>
        /// Unlike ToLua, which keeps 64-bit values in its own int64 and uint64 userdata, both of
        /// these push a plain Lua integer; a ulong above long.MaxValue wraps, so ulong.MaxValue
        /// arrives as -1.
        /// </summary>
        public static void tolua_pushint64(IntPtr L, long n) => K(L).PushInteger(n);
        public static void tolua_pushuint64(IntPtr L, ulong n) => K(L).PushInteger(unchecked((long)n));

        public static void lua_pushstring(IntPtr L, string s)
        {
            if (s == null) K(L).PushNil(); else K(L).PushString(s);
        }

        public static void lua_pushlstring(IntPtr L, byte[] str, int size)
        {
            if (str == null) K(L).PushNil(); else K(L).PushBuffer(size == str.Length ? str : str[..size]);
        }

        /// <summary>Integral values are pushed as Lua integers, so tostring(5) reads "5" as in Lua 5.1.</summary>
        public static void lua_pushnumber(IntPtr L, double n)
        {
            if (n == Math.Floor(n) && Math.Abs(n) < 9.2e18) K(L).PushInteger((long)n); else K(L).PushNumber(n);
        }

        public static double luaL_checknumber(IntPtr L, int i)
        {
            double? d = K(L).ToNumberX(i);
            if (d == null) throw ArgError(L, i, "number");
            return d.Value;
        }

        public static bool luaL_checkboolean(IntPtr L, int i)
        {
            if (K(L).Type(i) != KType.Boolean) throw ArgError(L, i, "boolean");
            return K(L).ToBoolean(i);
        }

        public static long tolua_checkint64(IntPtr L, int i)
        {
            KLua l = K(L);
            if (l.IsInteger(i)) return l.ToInteger(i);
            double? d = l.ToNumberX(i);
            if (d != null && d.Value == Math.Floor(d.Value)) return (long)d.Value;
            throw ArgError(L, i, "int64");
        }

        internal static LuaException ArgError(IntPtr L, int i, string expected)
        {
            // Unlike luaL_argerror in Lua 5.1, the text names no function, for example bad
            // argument #2 (number expected, got string), and it is thrown as a C# LuaException
            // rather than raised in Lua.
            return new LuaException(string.Format("bad argument #{0} ({1} expected, got {2})", i, expected, K(L).TypeName(i)));
        }

        /// <summary>Leaves the error marker and the message as the function's results.</summary>
        public static int luaL_throw(IntPtr L, string msg)
        {
            KLua l = K(L);
            l.SetTop(0);
            l.RawGetInteger((int)KeraLua.LuaRegistry.Index, LuaState.Get(L).errorMarkRef);
            l.PushString(msg ?? "error");
            return 2;
        }

        public static int toluaL_exception(IntPtr L, Exception e, object o = null, string msg = null)
        {
            if (o == null && msg != null) return luaL_throw(L, msg);
            while (e is System.Reflection.TargetInvocationException && e.InnerException != null) e = e.InnerException;
            return luaL_throw(L, e is LuaException ? e.Message : e.GetType().Name + ": " + e.Message);
        }
    }
}
