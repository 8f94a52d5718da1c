/*
 * Exposes CustomToggle to Lua through the tolua bridge, in the same pattern as the group wrapper.
 * Register declares the class with Selectable as its base and binds the canvas-update and
 * event-handler methods, the __eq and __tostring metamethods, and getter/setter callbacks for ten
 * properties. Methods check their argument count and types with CheckObject. Property callbacks
 * take the toggle from index 1 with an unchecked ToObject and a cast. Every callback returns the
 * number of values pushed and routes exceptions to LuaDLL.toluaL_exception, adding the target and
 * a field-named message for properties.
 */
using System;
using LuaInterface;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class CustomToggleWrap
{
    public static void Register(LuaState L)
    {
        L.BeginClass(typeof(CustomToggle), typeof(Selectable), null);
        // Rebuild, LayoutComplete and GraphicUpdateComplete are the ICanvasElement members, and
        // OnPointerClick and OnSubmit the event-handler members, so Lua can invoke them directly.
        L.RegFunction("Rebuild", new LuaCSFunction(Rebuild));
        L.RegFunction("LayoutComplete", new LuaCSFunction(LayoutComplete));
        L.RegFunction("GraphicUpdateComplete", new LuaCSFunction(GraphicUpdateComplete));
        L.RegFunction("OnPointerClick", new LuaCSFunction(OnPointerClick));
        L.RegFunction("OnSubmit", new LuaCSFunction(OnSubmit));
        L.RegFunction("__eq", new LuaCSFunction(op_Equality));
        L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
        L.RegVar("OnSelect", new LuaCSFunction(get_OnSelect), new LuaCSFunction(set_OnSelect));
        L.RegVar("UnSelect", new LuaCSFunction(get_UnSelect), new LuaCSFunction(set_UnSelect));
        L.RegVar("Des", new LuaCSFunction(get_Des), new LuaCSFunction(set_Des));
        L.RegVar("OutlineEffect", new LuaCSFunction(get_OutlineEffect), new LuaCSFunction(set_OutlineEffect));
        L.RegVar("toggleTransition", new LuaCSFunction(get_toggleTransition), new LuaCSFunction(set_toggleTransition));
        L.RegVar("graphic", new LuaCSFunction(get_graphic), new LuaCSFunction(set_graphic));
        L.RegVar("onValueChanged", new LuaCSFunction(get_onValueChanged), new LuaCSFunction(set_onValueChanged));
        // Both IsOn and isOn are registered; each pair of callbacks reaches the same m_IsOn state
        // through the two matching properties.
        L.RegVar("IsOn", new LuaCSFunction(get_IsOn), new LuaCSFunction(set_IsOn));
        L.RegVar("group", new LuaCSFunction(get_group), new LuaCSFunction(set_group));
        L.RegVar("isOn", new LuaCSFunction(get_isOn), new LuaCSFunction(set_isOn));
        L.EndClass();
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    private static int Rebuild(IntPtr L)
    {
        try
        {
            // Takes two arguments, the toggle and a CanvasUpdate. The non-generic CheckObject with
            // typeof(CanvasUpdate) checks the enum type before the cast unboxes it.
            ToLua.CheckArgsCount(L, 2);
            CustomToggle toggle = (CustomToggle)ToLua.CheckObject<CustomToggle>(L, 1);
            CanvasUpdate executing = (CanvasUpdate)ToLua.CheckObject(L, 2, typeof(CanvasUpdate));
            toggle.Rebuild(executing);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    private static int LayoutComplete(IntPtr L)
    {
        try
        {
            // Only the toggle itself is expected, so a call with an extra argument is rejected by
            // the count check.
            ToLua.CheckArgsCount(L, 1);
            CustomToggle toggle = (CustomToggle)ToLua.CheckObject<CustomToggle>(L, 1);
            toggle.LayoutComplete();
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    private static int GraphicUpdateComplete(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 1);
            CustomToggle toggle = (CustomToggle)ToLua.CheckObject<CustomToggle>(L, 1);
            toggle.GraphicUpdateComplete();
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    private static int OnPointerClick(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 2);
            CustomToggle toggle = (CustomToggle)ToLua.CheckObject<CustomToggle>(L, 1);
            // The event data must be a PointerEventData; a plain BaseEventData at index 2 fails
            // this check, whereas OnSubmit below checks against the base type.
            PointerEventData eventData = (PointerEventData)ToLua.CheckObject<PointerEventData>(L, 2);
            // Calls the handler directly, so the toggle responds as if the event system had
            // delivered the click, subject to whatever checks OnPointerClick makes itself.
            toggle.OnPointerClick(eventData);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    private static int OnSubmit(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 2);
            CustomToggle toggle = (CustomToggle)ToLua.CheckObject<CustomToggle>(L, 1);
            // OnSubmit takes a BaseEventData, so the check is against that type rather than
            // PointerEventData.
            BaseEventData eventData = (BaseEventData)ToLua.CheckObject<BaseEventData>(L, 2);
            toggle.OnSubmit(eventData);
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
            // Same comparison as the group wrapper: UnityEngine.Object's == treats a destroyed
            // toggle as equal to null.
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
    private static int get_OnSelect(IntPtr L)
    {
        object target = null;
        try
        {
            target = ToLua.ToObject(L, 1);
            CustomToggle toggle = (CustomToggle)target;
            // OnSelect is pushed as a GameObject through the sealed-type push; GameObject is a
            // sealed Unity class.
            ToLua.PushSealed<GameObject>(L, toggle.OnSelect);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, target, "attempt to index OnSelect on a nil value");
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    private static int get_UnSelect(IntPtr L)
    {
        object target = null;
        try
        {
            target = ToLua.ToObject(L, 1);
            CustomToggle toggle = (CustomToggle)target;
            // UnSelect is handled exactly like OnSelect, as a GameObject read through the same
            // sealed-type push.
            ToLua.PushSealed<GameObject>(L, toggle.UnSelect);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, target, "attempt to index UnSelect on a nil value");
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    private static int get_Des(IntPtr L)
    {
        object target = null;
        try
        {
            target = ToLua.ToObject(L, 1);
            CustomToggle toggle = (CustomToggle)target;
            // Des is cast to UnityEngine.Object, so the general Push overload for Unity objects is
            // chosen for this Text reference.
            ToLua.Push(L, (UnityEngine.Object)toggle.Des);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, target, "attempt to index Des on a nil value");
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    private static int get_OutlineEffect(IntPtr L)
    {
        object target = null;
        try
        {
            target = ToLua.ToObject(L, 1);
            CustomToggle toggle = (CustomToggle)target;
            // OutlineEffect here, and graphic and group below, use the same UnityEngine.Object
            // push, each cast from its own component type.
            ToLua.Push(L, (UnityEngine.Object)toggle.OutlineEffect);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, target, "attempt to index OutlineEffect on a nil value");
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    private static int get_toggleTransition(IntPtr L)
    {
        object target = null;
        try
        {
            target = ToLua.ToObject(L, 1);
            CustomToggle toggle = (CustomToggle)target;
            // The value is boxed to Enum so the enum overload of Push is used;
            // set_toggleTransition reads it back with CheckObject against
            // CustomToggle.ToggleTransition.
            ToLua.Push(L, (Enum)toggle.toggleTransition);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, target, "attempt to index toggleTransition on a nil value");
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    private static int get_graphic(IntPtr L)
    {
        object target = null;
        try
        {
            target = ToLua.ToObject(L, 1);
            CustomToggle toggle = (CustomToggle)target;
            ToLua.Push(L, (UnityEngine.Object)toggle.graphic);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, target, "attempt to index graphic on a nil value");
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    private static int get_onValueChanged(IntPtr L)
    {
        object target = null;
        try
        {
            target = ToLua.ToObject(L, 1);
            CustomToggle toggle = (CustomToggle)target;
            // onValueChanged goes through PushObject, the general path for values that are not
            // Unity objects.
            ToLua.PushObject(L, toggle.onValueChanged);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, target, "attempt to index onValueChanged on a nil value");
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    private static int get_IsOn(IntPtr L)
    {
        object target = null;
        try
        {
            target = ToLua.ToObject(L, 1);
            CustomToggle toggle = (CustomToggle)target;
            // The IsOn and isOn getters both read m_IsOn, so they always return the same value.
            LuaDLL.lua_pushboolean(L, toggle.IsOn);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, target, "attempt to index IsOn on a nil value");
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    private static int get_group(IntPtr L)
    {
        object target = null;
        try
        {
            target = ToLua.ToObject(L, 1);
            CustomToggle toggle = (CustomToggle)target;
            ToLua.Push(L, (UnityEngine.Object)toggle.group);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, target, "attempt to index group on a nil value");
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    private static int get_isOn(IntPtr L)
    {
        object target = null;
        try
        {
            target = ToLua.ToObject(L, 1);
            CustomToggle toggle = (CustomToggle)target;
            LuaDLL.lua_pushboolean(L, toggle.isOn);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, target, "attempt to index isOn on a nil value");
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    private static int set_OnSelect(IntPtr L)
    {
        object target = null;
        try
        {
            target = ToLua.ToObject(L, 1);
            CustomToggle toggle = (CustomToggle)target;
            // The value must be a GameObject at index 2. The toggle at index 1 is cast without a
            // check, so a wrong first argument surfaces as an InvalidCastException in the catch
            // block.
            GameObject value = (GameObject)ToLua.CheckObject(L, 2, typeof(GameObject));
            toggle.OnSelect = value;
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, target, "attempt to index OnSelect on a nil value");
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    private static int set_UnSelect(IntPtr L)
    {
        object target = null;
        try
        {
            target = ToLua.ToObject(L, 1);
            CustomToggle toggle = (CustomToggle)target;
            // UnSelect follows OnSelect: only a GameObject is accepted, and it is assigned with no
            // further checks.
            GameObject value = (GameObject)ToLua.CheckObject(L, 2, typeof(GameObject));
            toggle.UnSelect = value;
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, target, "attempt to index UnSelect on a nil value");
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    private static int set_Des(IntPtr L)
    {
        object target = null;
        try
        {
            target = ToLua.ToObject(L, 1);
            CustomToggle toggle = (CustomToggle)target;
            // Des accepts only a Text component, and OutlineEffect below only an Outline; each is
            // checked by the generic CheckObject before assignment.
            Text value = (Text)ToLua.CheckObject<Text>(L, 2);
            toggle.Des = value;
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, target, "attempt to index Des on a nil value");
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    private static int set_OutlineEffect(IntPtr L)
    {
        object target = null;
        try
        {
            target = ToLua.ToObject(L, 1);
            CustomToggle toggle = (CustomToggle)target;
            Outline value = (Outline)ToLua.CheckObject<Outline>(L, 2);
            toggle.OutlineEffect = value;
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, target, "attempt to index OutlineEffect on a nil value");
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    private static int set_toggleTransition(IntPtr L)
    {
        object target = null;
        try
        {
            target = ToLua.ToObject(L, 1);
            CustomToggle toggle = (CustomToggle)target;
            // The value is type-checked against CustomToggle.ToggleTransition and then unboxed.
            // Per the property, it is only stored into m_ToggleTransition, with no other effect
            // from this call.
            CustomToggle.ToggleTransition value = (CustomToggle.ToggleTransition)ToLua.CheckObject(L, 2, typeof(CustomToggle.ToggleTransition));
            toggle.toggleTransition = value;
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, target, "attempt to index toggleTransition on a nil value");
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    private static int set_graphic(IntPtr L)
    {
        object target = null;
        try
        {
            target = ToLua.ToObject(L, 1);
            CustomToggle toggle = (CustomToggle)target;
            Graphic value = (Graphic)ToLua.CheckObject<Graphic>(L, 2);
            // graphic is likewise only stored; the property setter triggers nothing else.
            toggle.graphic = value;
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, target, "attempt to index graphic on a nil value");
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    private static int set_onValueChanged(IntPtr L)
    {
        object target = null;
        try
        {
            target = ToLua.ToObject(L, 1);
            CustomToggle toggle = (CustomToggle)target;
            CustomToggle.CustomToggleEvent value = (CustomToggle.CustomToggleEvent)ToLua.CheckObject<CustomToggle.CustomToggleEvent>(L, 2);
            toggle.onValueChanged = value;
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, target, "attempt to index onValueChanged on a nil value");
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    private static int set_IsOn(IntPtr L)
    {
        object target = null;
        try
        {
            target = ToLua.ToObject(L, 1);
            CustomToggle toggle = (CustomToggle)target;
            // A Lua boolean is required. Assigning IsOn runs Set(value, true), so a change made
            // from Lua takes the same path as one made from C#.
            bool value = LuaDLL.luaL_checkboolean(L, 2);
            toggle.IsOn = value;
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, target, "attempt to index IsOn on a nil value");
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    private static int set_group(IntPtr L)
    {
        object target = null;
        try
        {
            target = ToLua.ToObject(L, 1);
            CustomToggle toggle = (CustomToggle)target;
            // The group must be a CustomToggleGroup. This wrapper calls no group method itself, so
            // any registration with the group happens only if CustomToggle's group setter does it.
            CustomToggleGroup value = (CustomToggleGroup)ToLua.CheckObject<CustomToggleGroup>(L, 2);
            toggle.group = value;
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, target, "attempt to index group on a nil value");
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    private static int set_isOn(IntPtr L)
    {
        object target = null;
        try
        {
            target = ToLua.ToObject(L, 1);
            CustomToggle toggle = (CustomToggle)target;
            // isOn behaves the same as IsOn above: it requires a boolean and writes through
            // Set(value, true).
            bool value = LuaDLL.luaL_checkboolean(L, 2);
            toggle.isOn = value;
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, target, "attempt to index isOn on a nil value");
        }
    }
}
