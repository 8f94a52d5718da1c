/*
 * Shared constants, flags and native delegate shapes for a Lua bridge: thread status codes, hook
 * masks, event and injection operations, and the C# function and hook signatures that native code
 * calls.
 */
using System;

namespace LuaInterface
{
    public enum LuaThreadStatus
    {
        LUA_YIELD = 1,
        LUA_ERRRUN = 2,
        LUA_ERRSYNTAX = 3,
        LUA_ERRMEM = 4,
        LUA_ERRERR = 5,
    }

    public enum LuaMask
    {
        LUA_MASKCALL = 1 << (int)LuaHookFlag.LUA_HOOKCALL,
        LUA_MASKRET = 1 << (int)LuaHookFlag.LUA_HOOKRET,
        LUA_MASKLINE = 1 << (int)LuaHookFlag.LUA_HOOKLINE,
        LUA_MASKCOUNT = 1 << (int)LuaHookFlag.LUA_HOOKCOUNT
    }

    public enum LuaHookFlag
    {
        LUA_HOOKCALL = 0,
        LUA_HOOKRET = 1,
        LUA_HOOKLINE = 2,
        LUA_HOOKCOUNT = 3,
        LUA_HOOKTAILRET = 4,
    }

    public enum EventOp
    {
        None = 0,
        Add = 1,
        Sub = 2,
    }

    [Flags]
    public enum InjectType
    {
        None = 0,
        After = 1,
        Before = 2,
        Replace = 4,
        ReplaceWithPreInvokeBase = 8,
        ReplaceWithPostInvokeBase = 16,
    }

    public static class ToLuaFlags
    {
        public const int INDEX_ERROR = 1;
        public const int USE_INT64 = 2;
    }

    public delegate int LuaCSFunction(IntPtr luaState);

    public delegate void LuaHookFunc(IntPtr L, ref Lua_Debug ar);
}
