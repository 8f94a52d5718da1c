/*
 * Exposes CustomToggleGroup to Lua through the tolua bridge. Register declares the class with
 * MonoBehaviour as its base and binds each method, the __eq and __tostring metamethods, and the
 * allowSwitchOff property to a static callback. Each callback reads its arguments from the Lua
 * stack, with the group at index 1 as in a colon call. It then calls the group, pushes any result
 * and returns how many values it pushed. Exceptions are caught and handed to
 * LuaDLL.toluaL_exception instead of escaping into native code.
 */
using System;
using System.Collections.Generic;
using LuaInterface;
using UnityEngine;

public class CustomToggleGroupWrap
{
    public static void Register(LuaState L)
    {
        // BeginClass and EndClass bracket the registrations; every RegFunction and RegVar in
        // between attaches to the CustomToggleGroup class.
        L.BeginClass(typeof(CustomToggleGroup), typeof(MonoBehaviour), null);
        L.RegFunction("NotifyToggleOn", new LuaCSFunction(NotifyToggleOn));
        L.RegFunction("UnregisterToggle", new LuaCSFunction(UnregisterToggle));
        L.RegFunction("RegisterToggle", new LuaCSFunction(RegisterToggle));
        L.RegFunction("AnyTogglesOn", new LuaCSFunction(AnyTogglesOn));
        L.RegFunction("ActiveToggles", new LuaCSFunction(ActiveToggles));
        L.RegFunction("SetAllTogglesOff", new LuaCSFunction(SetAllTogglesOff));
        L.RegFunction("__eq", new LuaCSFunction(op_Equality));
        L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
        // RegVar pairs a getter with a setter, so reading and assigning allowSwitchOff from Lua
        // each run their own callback.
        L.RegVar("allowSwitchOff", new LuaCSFunction(get_allowSwitchOff), new LuaCSFunction(set_allowSwitchOff));
        L.EndClass();
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    private static int NotifyToggleOn(IntPtr L)
    {
        try
        {
            // The count includes the group itself, so group:NotifyToggleOn(t) supplies two
            // arguments. CheckObject then rejects a value of the wrong type before the group is
            // touched.
            ToLua.CheckArgsCount(L, 2);
            CustomToggleGroup group = (CustomToggleGroup)ToLua.CheckObject<CustomToggleGroup>(L, 1);
            CustomToggle toggle = (CustomToggle)ToLua.CheckObject<CustomToggle>(L, 2);
            group.NotifyToggleOn(toggle);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    private static int UnregisterToggle(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 2);
            CustomToggleGroup group = (CustomToggleGroup)ToLua.CheckObject<CustomToggleGroup>(L, 1);
            CustomToggle toggle = (CustomToggle)ToLua.CheckObject<CustomToggle>(L, 2);
            group.UnregisterToggle(toggle);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    private static int RegisterToggle(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 2);
            CustomToggleGroup group = (CustomToggleGroup)ToLua.CheckObject<CustomToggleGroup>(L, 1);
            CustomToggle toggle = (CustomToggle)ToLua.CheckObject<CustomToggle>(L, 2);
            group.RegisterToggle(toggle);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    private static int AnyTogglesOn(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 1);
            CustomToggleGroup group = (CustomToggleGroup)ToLua.CheckObject<CustomToggleGroup>(L, 1);
            bool anyOn = group.AnyTogglesOn();
            LuaDLL.lua_pushboolean(L, anyOn);
            // Returns 1 because exactly one boolean was pushed; the methods with no result return
            // 0.
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    private static int ActiveToggles(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 1);
            CustomToggleGroup group = (CustomToggleGroup)ToLua.CheckObject<CustomToggleGroup>(L, 1);
            IEnumerable<CustomToggle> activeToggles = group.ActiveToggles();
            // The lazy Where sequence is pushed as an object, so Lua gets an enumerable that is
            // filtered when iterated, not a snapshot taken at this call.
            ToLua.PushObject(L, activeToggles);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    private static int SetAllTogglesOff(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 1);
            CustomToggleGroup group = (CustomToggleGroup)ToLua.CheckObject<CustomToggleGroup>(L, 1);
            group.SetAllTogglesOff();
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    private static int op_Equality(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 2);
            UnityEngine.Object left = (UnityEngine.Object)ToLua.ToObject(L, 1);
            UnityEngine.Object right = (UnityEngine.Object)ToLua.ToObject(L, 2);
            // Uses UnityEngine.Object's == operator, which reports a destroyed object as equal to
            // null, rather than plain reference equality.
            bool equal = left == right;
            LuaDLL.lua_pushboolean(L, equal);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    private static int get_allowSwitchOff(IntPtr L)
    {
        object target = null;
        try
        {
            // ToObject does no type check. A wrong type fails at the cast, a nil target fails on
            // the property read, and both land in the catch block.
            target = ToLua.ToObject(L, 1);
            CustomToggleGroup group = (CustomToggleGroup)target;
            LuaDLL.lua_pushboolean(L, group.allowSwitchOff);
            return 1;
        }
        catch (Exception e)
        {
            // The target and a field-specific message are passed along with the exception, so the
            // error can name allowSwitchOff.
            return LuaDLL.toluaL_exception(L, e, target, "attempt to index allowSwitchOff on a nil value");
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    private static int set_allowSwitchOff(IntPtr L)
    {
        object target = null;
        try
        {
            target = ToLua.ToObject(L, 1);
            CustomToggleGroup group = (CustomToggleGroup)target;
            // A Lua boolean is required at index 2. It is only stored; no toggle's state changes
            // as a result of this call.
            bool value = LuaDLL.luaL_checkboolean(L, 2);
            group.allowSwitchOff = value;
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, target, "attempt to index allowSwitchOff on a nil value");
        }
    }
}
