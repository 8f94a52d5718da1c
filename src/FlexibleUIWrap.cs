/*
 * Binds FlexibleUI to Lua as a subclass of MonoBehaviour, exposing equality, string conversion and
 * a read-write skinData field. FlexibleUIButton's bindings name FlexibleUI as their base, so a
 * button reaches these members too.
 */
using UnityEngine;
using System;
using LuaInterface;

public class FlexibleUIWrap
{
    public static void Register(LuaState L)
    {
        L.BeginClass(typeof(FlexibleUI), typeof(MonoBehaviour));
        // __eq routes Lua == on these components to op_Equality rather than to plain userdata
        // identity.
        L.RegFunction("__eq", op_Equality);
        L.RegFunction("__tostring", ToLua.op_ToString);
        L.RegVar("skinData", get_skinData, set_skinData);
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
            // Unity's overloaded == applies here, so a destroyed component compares equal to null.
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
    static int get_skinData(IntPtr L)
    {
        object o = null;

        try
        {
            // A nil or wrongly typed value in slot 1 fails at the cast or at the property read.
            // The catch reports either with the nil-index message.
            o = ToLua.ToObject(L, 1);
            FlexibleUI obj = (FlexibleUI)o;
            FlexibleUIData ret = obj.skinData;
            ToLua.Push(L, ret);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o, "attempt to index skinData on a nil value");
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_skinData(IntPtr L)
    {
        object o = null;

        try
        {
            o = ToLua.ToObject(L, 1);
            FlexibleUI obj = (FlexibleUI)o;
            // CheckObject raises a Lua error when the value is not a FlexibleUIData, so skinData
            // keeps its previous value.
            FlexibleUIData arg0 = (FlexibleUIData)ToLua.CheckObject<FlexibleUIData>(L, 2);
            obj.skinData = arg0;
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o, "attempt to index skinData on a nil value");
        }
    }
}
