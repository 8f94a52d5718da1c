/*
 * Publishes the FlexibleUIButton.ButtonType enum to Lua as read-only fields Default, Confirm,
 * Decline and Warning, plus an IntToEnum function. It also installs the check and push delegates
 * that generic ToLua code uses for this enum.
 */
using UnityEngine;
using System;
using LuaInterface;

public class FlexibleUIButton_ButtonTypeWrap
{
    public static void Register(LuaState L)
    {
        L.BeginEnum(typeof(FlexibleUIButton.ButtonType));
        L.RegVar("Default", Get_Default, null);
        L.RegVar("Confirm", Get_Confirm, null);
        L.RegVar("Decline", Get_Decline, null);
        L.RegVar("Warning", Get_Warning, null);
        L.RegFunction("IntToEnum", IntToEnum);
        L.EndEnum();
        // These assignments route generic type checks and pushes of ButtonType through CheckType
        // and Push below.
        TypeTraits<FlexibleUIButton.ButtonType>.Check = CheckType;
        StackTraits<FlexibleUIButton.ButtonType>.Push = Push;
    }

    static void Push(IntPtr L, FlexibleUIButton.ButtonType arg)
    {
        ToLua.Push(L, arg);
    }

    static bool CheckType(IntPtr L, int pos)
    {
        return TypeChecker.CheckEnumType(typeof(FlexibleUIButton.ButtonType), L, pos);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Get_Default(IntPtr L)
    {
        ToLua.Push(L, FlexibleUIButton.ButtonType.Default);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Get_Confirm(IntPtr L)
    {
        ToLua.Push(L, FlexibleUIButton.ButtonType.Confirm);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Get_Decline(IntPtr L)
    {
        ToLua.Push(L, FlexibleUIButton.ButtonType.Decline);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Get_Warning(IntPtr L)
    {
        ToLua.Push(L, FlexibleUIButton.ButtonType.Warning);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int IntToEnum(IntPtr L)
    {
        // lua_tonumber yields 0 for a non-numeric argument, and the int cast truncates, so 2.9
        // becomes 2. The enum cast then accepts any integer, even one that has no named member.
        int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
        FlexibleUIButton.ButtonType o = (FlexibleUIButton.ButtonType)arg0;
        ToLua.Push(L, o);
        return 1;
    }
}
