/*
 * Binds FlexibleUIButton to Lua with FlexibleUI named as its base, so lookups not found here
 * continue to the FlexibleUI bindings such as skinData. Lua gets SetButtonType, the __eq and
 * __tostring metamethods, and read-write text and Type fields. Each is served by a static callback
 * that reads the Lua stack, calls the component and returns the number of values it pushed.
 */
using UnityEngine;
using System;
using LuaInterface;

public class FlexibleUIButtonWrap
{
    public static void Register(LuaState L)
    {
        L.BeginClass(typeof(FlexibleUIButton), typeof(FlexibleUI));
        L.RegFunction("SetButtonType", SetButtonType);
        // Registering __eq routes == between button userdata to op_Equality below.
        L.RegFunction("__eq", op_Equality);
        L.RegFunction("__tostring", ToLua.op_ToString);
        L.RegVar("text", get_text, set_text);
        L.RegVar("Type", get_Type, set_Type);
        L.EndClass();
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SetButtonType(IntPtr L)
    {
        try
        {
            // Three values are expected: the button, a ButtonType and a string, as in
            // btn:SetButtonType(t, s).
            ToLua.CheckArgsCount(L, 3);
            FlexibleUIButton obj = (FlexibleUIButton)ToLua.CheckObject<FlexibleUIButton>(L, 1);
            // The enum is checked through the Type overload of CheckObject, which raises a Lua
            // error for a value of another type.
            FlexibleUIButton.ButtonType arg0 = (FlexibleUIButton.ButtonType)ToLua.CheckObject(L, 2, typeof(FlexibleUIButton.ButtonType));
            string arg1 = ToLua.CheckString(L, 3);
            obj.SetButtonType(arg0, arg1);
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
            // Both operands are read without a type check and compared with Unity's overloaded ==,
            // so a destroyed object compares equal to nil. A value that is not a Unity object
            // fails the cast and becomes a Lua error.
            UnityEngine.Object arg0 = (UnityEngine.Object)ToLua.ToObject(L, 1);
            UnityEngine.Object arg1 = (UnityEngine.Object)ToLua.ToObject(L, 2);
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
    static int get_text(IntPtr L)
    {
        object o = null;

        try
        {
            // ToObject does not check the type. A wrong value fails the cast, and a nil one fails
            // on the property read, and the catch reports both with the nil-index message.
            o = ToLua.ToObject(L, 1);
            FlexibleUIButton obj = (FlexibleUIButton)o;
            UnityEngine.UI.Text ret = obj.text;
            ToLua.Push(L, ret);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o, "attempt to index text on a nil value");
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Type(IntPtr L)
    {
        object o = null;

        try
        {
            o = ToLua.ToObject(L, 1);
            FlexibleUIButton obj = (FlexibleUIButton)o;
            FlexibleUIButton.ButtonType ret = obj.Type;
            ToLua.Push(L, ret);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o, "attempt to index Type on a nil value");
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_text(IntPtr L)
    {
        object o = null;

        try
        {
            o = ToLua.ToObject(L, 1);
            FlexibleUIButton obj = (FlexibleUIButton)o;
            UnityEngine.UI.Text arg0 = (UnityEngine.UI.Text)ToLua.CheckObject<UnityEngine.UI.Text>(L, 2);
            obj.text = arg0;
            // Returns 0 because assignment pushes nothing back to Lua.
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o, "attempt to index text on a nil value");
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_Type(IntPtr L)
    {
        object o = null;

        try
        {
            o = ToLua.ToObject(L, 1);
            FlexibleUIButton obj = (FlexibleUIButton)o;
            // A value that is not a ButtonType raises a Lua error before Type is assigned.
            FlexibleUIButton.ButtonType arg0 = (FlexibleUIButton.ButtonType)ToLua.CheckObject(L, 2, typeof(FlexibleUIButton.ButtonType));
            obj.Type = arg0;
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o, "attempt to index Type on a nil value");
        }
    }
}
