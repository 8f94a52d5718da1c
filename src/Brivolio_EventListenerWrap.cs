/*
 * Exposes Brivolio.EventListener, a MonoBehaviour subclass, to Lua through ToLua. Register builds
 * the Lua class table, and later Lua calls land in the static callbacks below. The callbacks fall
 * into four groups: a lookup that takes a GameObject, event methods that forward an event-data
 * object to a listener, getter/setter pairs for the listener's delegate fields, and factories that
 * turn a Lua function into a typed delegate. A factory builds a delegate that a setter can then
 * store on a listener, and the listener holds those handlers as its state. The callbacks share no
 * state of their own and can run in any order once Register has run.
 */
using System;
using LuaInterface;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// This is the Lua binding for Brivolio.EventListener. Every static method here is a LuaCSFunction
/// that reads its arguments from the Lua stack and returns how many results it pushed. Any managed
/// exception is converted to a Lua error rather than allowed to leave the callback.
/// </summary>
public class Brivolio_EventListenerWrap
{
	/// <summary>
	/// Fills the class table for Brivolio.EventListener in the given LuaState; it must run before
	/// Lua code can call any of the names registered here.
	/// </summary>
	public static void Register(LuaState L)
	{
		// BeginClass opens the class table and names MonoBehaviour as the base, so inherited
		// members resolve through the base class binding. Every RegFunction and RegVar after it
		// targets this table until EndClass.
		L.BeginClass(typeof(Brivolio.EventListener), typeof(UnityEngine.MonoBehaviour));
		// Registered under "Get", so Lua calls it on the class with a GameObject rather than on an
		// instance.
		L.RegFunction("Get", new LuaCSFunction(Brivolio_EventListenerWrap.Get));
		// The pointer and drag forwarding functions expect an instance and a PointerEventData;
		// OnSelect and OnSubmit below take BaseEventData instead.
		L.RegFunction("OnPointerClick", new LuaCSFunction(Brivolio_EventListenerWrap.OnPointerClick));
		L.RegFunction("OnPointerDown", new LuaCSFunction(Brivolio_EventListenerWrap.OnPointerDown));
		L.RegFunction("OnPointerEnter", new LuaCSFunction(Brivolio_EventListenerWrap.OnPointerEnter));
		L.RegFunction("OnPointerExit", new LuaCSFunction(Brivolio_EventListenerWrap.OnPointerExit));
		L.RegFunction("OnPointerUp", new LuaCSFunction(Brivolio_EventListenerWrap.OnPointerUp));
		L.RegFunction("OnBeginDrag", new LuaCSFunction(Brivolio_EventListenerWrap.OnBeginDrag));
		L.RegFunction("OnDrag", new LuaCSFunction(Brivolio_EventListenerWrap.OnDrag));
		L.RegFunction("OnEndDrag", new LuaCSFunction(Brivolio_EventListenerWrap.OnEndDrag));
		L.RegFunction("OnSelect", new LuaCSFunction(Brivolio_EventListenerWrap.OnSelect));
		L.RegFunction("OnSubmit", new LuaCSFunction(Brivolio_EventListenerWrap.OnSubmit));
		// __eq and __tostring are Lua metamethods, so Lua's == operator and tostring() on a
		// listener route to these C# callbacks.
		L.RegFunction("__eq", new LuaCSFunction(Brivolio_EventListenerWrap.op_Equality));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		// Each RegVar pairs a getter and a setter, so Lua reads and writes such as
		// listener.onClick go through get_onClick and set_onClick instead of a plain table field.
		L.RegVar("onClick", new LuaCSFunction(Brivolio_EventListenerWrap.get_onClick), new LuaCSFunction(Brivolio_EventListenerWrap.set_onClick));
		L.RegVar("onDown", new LuaCSFunction(Brivolio_EventListenerWrap.get_onDown), new LuaCSFunction(Brivolio_EventListenerWrap.set_onDown));
		L.RegVar("onEnter", new LuaCSFunction(Brivolio_EventListenerWrap.get_onEnter), new LuaCSFunction(Brivolio_EventListenerWrap.set_onEnter));
		L.RegVar("onExit", new LuaCSFunction(Brivolio_EventListenerWrap.get_onExit), new LuaCSFunction(Brivolio_EventListenerWrap.set_onExit));
		L.RegVar("onUp", new LuaCSFunction(Brivolio_EventListenerWrap.get_onUp), new LuaCSFunction(Brivolio_EventListenerWrap.set_onUp));
		L.RegVar("onSelect", new LuaCSFunction(Brivolio_EventListenerWrap.get_onSelect), new LuaCSFunction(Brivolio_EventListenerWrap.set_onSelect));
		L.RegVar("onUpdateSelect", new LuaCSFunction(Brivolio_EventListenerWrap.get_onUpdateSelect), new LuaCSFunction(Brivolio_EventListenerWrap.set_onUpdateSelect));
		// onBeginDrag, onDrag and onEndDrag hold PointerEventDelegate values and onSubmit holds a
		// BaseEventDelegate; every other field registered here holds a VoidDelegate.
		L.RegVar("onBeginDrag", new LuaCSFunction(Brivolio_EventListenerWrap.get_onBeginDrag), new LuaCSFunction(Brivolio_EventListenerWrap.set_onBeginDrag));
		L.RegVar("onDrag", new LuaCSFunction(Brivolio_EventListenerWrap.get_onDrag), new LuaCSFunction(Brivolio_EventListenerWrap.set_onDrag));
		L.RegVar("onEndDrag", new LuaCSFunction(Brivolio_EventListenerWrap.get_onEndDrag), new LuaCSFunction(Brivolio_EventListenerWrap.set_onEndDrag));
		L.RegVar("onSubmit", new LuaCSFunction(Brivolio_EventListenerWrap.get_onSubmit), new LuaCSFunction(Brivolio_EventListenerWrap.set_onSubmit));
		L.RegVar("onTriggerEnter", new LuaCSFunction(Brivolio_EventListenerWrap.get_onTriggerEnter), new LuaCSFunction(Brivolio_EventListenerWrap.set_onTriggerEnter));
		L.RegVar("onTriggerStay", new LuaCSFunction(Brivolio_EventListenerWrap.get_onTriggerStay), new LuaCSFunction(Brivolio_EventListenerWrap.set_onTriggerStay));
		L.RegVar("onTriggerExit", new LuaCSFunction(Brivolio_EventListenerWrap.get_onTriggerExit), new LuaCSFunction(Brivolio_EventListenerWrap.set_onTriggerExit));
		L.RegVar("onCollisionEnter", new LuaCSFunction(Brivolio_EventListenerWrap.get_onCollisionEnter), new LuaCSFunction(Brivolio_EventListenerWrap.set_onCollisionEnter));
		L.RegVar("onCollisionStay", new LuaCSFunction(Brivolio_EventListenerWrap.get_onCollisionStay), new LuaCSFunction(Brivolio_EventListenerWrap.set_onCollisionStay));
		L.RegVar("onCollisionExit", new LuaCSFunction(Brivolio_EventListenerWrap.get_onCollisionExit), new LuaCSFunction(Brivolio_EventListenerWrap.set_onCollisionExit));
		// These three names let Lua build a delegate of the matching type from a function, for
		// example EventListener.VoidDelegate(fn), before assigning it to a field.
		L.RegFunction("VoidDelegate", new LuaCSFunction(Brivolio_EventListenerWrap.Brivolio_EventListener_VoidDelegate));
		L.RegFunction("BaseEventDelegate", new LuaCSFunction(Brivolio_EventListenerWrap.Brivolio_EventListener_BaseEventDelegate));
		L.RegFunction("PointerEventDelegate", new LuaCSFunction(Brivolio_EventListenerWrap.Brivolio_EventListener_PointerEventDelegate));
		// Closes the class table opened by BeginClass; registrations after this point would not
		// land in this class.
		L.EndClass();
	}

	/// <summary>
	/// Expects exactly one argument, a GameObject, and returns the listener that
	/// Brivolio.EventListener.Get gives back for it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Get(IntPtr L)
	{
		int result;
		try
		{
			// A call with zero or two or more arguments fails here and becomes a Lua error in the
			// catch below.
			ToLua.CheckArgsCount(L, 1);
			// CheckObject with typeof(GameObject) rejects any other type at index 1 before the
			// cast is reached.
			GameObject gameObject = (GameObject)ToLua.CheckObject(L, 1, typeof(GameObject));
			Brivolio.EventListener o = Brivolio.EventListener.Get(gameObject);
			// The cast to UnityEngine.Object selects the ToLua.Push overload for Unity objects
			// rather than the one for plain objects.
			ToLua.Push(L, (UnityEngine.Object)o);
			// One value, the listener, is left on the stack for the caller.
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Forwards a click to the listener; Lua calls it as listener:OnPointerClick(eventData), so the
	/// colon syntax supplies the instance as argument 1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnPointerClick(IntPtr L)
	{
		int result;
		try
		{
			// Two arguments are required: the listener at index 1 and the event data at index 2.
			ToLua.CheckArgsCount(L, 2);
			// CheckObject fails with a Lua error if index 1 is not an EventListener, so the call
			// below never receives a wrong type.
			Brivolio.EventListener eventListener = (Brivolio.EventListener)ToLua.CheckObject<Brivolio.EventListener>(L, 1);
			PointerEventData eventData = (PointerEventData)ToLua.CheckObject<PointerEventData>(L, 2);
			eventListener.OnPointerClick(eventData);
			// Zero results: the event methods return nothing to Lua.
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Same shape as OnPointerClick: checks for two arguments and forwards a PointerEventData to
	/// the listener's OnPointerDown.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnPointerDown(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			Brivolio.EventListener eventListener = (Brivolio.EventListener)ToLua.CheckObject<Brivolio.EventListener>(L, 1);
			PointerEventData eventData = (PointerEventData)ToLua.CheckObject<PointerEventData>(L, 2);
			eventListener.OnPointerDown(eventData);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Forwards a pointer-enter event; argument checks and the zero-result return match the other
	/// pointer callbacks.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnPointerEnter(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			Brivolio.EventListener eventListener = (Brivolio.EventListener)ToLua.CheckObject<Brivolio.EventListener>(L, 1);
			PointerEventData eventData = (PointerEventData)ToLua.CheckObject<PointerEventData>(L, 2);
			eventListener.OnPointerEnter(eventData);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Forwards a pointer-exit event with the same two-argument contract.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnPointerExit(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			Brivolio.EventListener eventListener = (Brivolio.EventListener)ToLua.CheckObject<Brivolio.EventListener>(L, 1);
			PointerEventData eventData = (PointerEventData)ToLua.CheckObject<PointerEventData>(L, 2);
			eventListener.OnPointerExit(eventData);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Forwards a pointer-up event with the same two-argument contract.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnPointerUp(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			Brivolio.EventListener eventListener = (Brivolio.EventListener)ToLua.CheckObject<Brivolio.EventListener>(L, 1);
			PointerEventData eventData = (PointerEventData)ToLua.CheckObject<PointerEventData>(L, 2);
			eventListener.OnPointerUp(eventData);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Forwards the start of a drag; the event data at index 2 must be a PointerEventData.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnBeginDrag(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			Brivolio.EventListener eventListener = (Brivolio.EventListener)ToLua.CheckObject<Brivolio.EventListener>(L, 1);
			PointerEventData eventData = (PointerEventData)ToLua.CheckObject<PointerEventData>(L, 2);
			eventListener.OnBeginDrag(eventData);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Forwards each drag step to the listener with the same argument rules.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnDrag(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			Brivolio.EventListener eventListener = (Brivolio.EventListener)ToLua.CheckObject<Brivolio.EventListener>(L, 1);
			PointerEventData eventData = (PointerEventData)ToLua.CheckObject<PointerEventData>(L, 2);
			eventListener.OnDrag(eventData);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Forwards the end of a drag with the same argument rules.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnEndDrag(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			Brivolio.EventListener eventListener = (Brivolio.EventListener)ToLua.CheckObject<Brivolio.EventListener>(L, 1);
			PointerEventData eventData = (PointerEventData)ToLua.CheckObject<PointerEventData>(L, 2);
			eventListener.OnEndDrag(eventData);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Unlike the pointer callbacks, index 2 only needs to be a BaseEventData, so a
	/// PointerEventData, which derives from it, is accepted as well.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnSelect(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			Brivolio.EventListener eventListener = (Brivolio.EventListener)ToLua.CheckObject<Brivolio.EventListener>(L, 1);
			BaseEventData eventData = (BaseEventData)ToLua.CheckObject<BaseEventData>(L, 2);
			eventListener.OnSelect(eventData);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Forwards a submit event; like OnSelect, index 2 is checked as BaseEventData.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnSubmit(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			Brivolio.EventListener eventListener = (Brivolio.EventListener)ToLua.CheckObject<Brivolio.EventListener>(L, 1);
			BaseEventData eventData = (BaseEventData)ToLua.CheckObject<BaseEventData>(L, 2);
			eventListener.OnSubmit(eventData);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Backs Lua's == for listeners by comparing the two operands as UnityEngine.Object.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int op_Equality(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			// ToObject does no type check, so a value that is not a UnityEngine.Object makes the
			// cast throw InvalidCastException, which the catch turns into a Lua error.
			UnityEngine.Object lhs = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object rhs = (UnityEngine.Object)ToLua.ToObject(L, 2);
			// Unity's overloaded == is used here, so a destroyed object compares equal to null and
			// to another destroyed reference, not only by reference identity.
			bool b = lhs == rhs;
			// The comparison result goes back to Lua as a boolean, the one value this metamethod
			// returns.
			LuaDLL.lua_pushboolean(L, b);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Getter behind listener.onClick: reads the instance at index 1 and pushes the VoidDelegate
	/// stored in its onClick field.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_onClick(IntPtr L)
	{
		// obj is declared before the try so the catch can pass whatever was read, null if nothing
		// was, along with the nil-index message.
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			// If index 1 held nil the member access throws NullReferenceException, and if it held
			// another type the cast throws InvalidCastException; either case ends in the catch.
			Brivolio.EventListener.VoidDelegate onClick = ((Brivolio.EventListener)obj).onClick;
			// The delegate goes back to Lua as a single value, so the getter returns 1.
			ToLua.Push(L, onClick);
			result = 1;
		}
		catch (Exception e)
		{
			// The message string names the field, so a failed read reports which member was being
			// indexed.
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index onClick on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Getter for onDown; same flow as get_onClick, pushing the VoidDelegate field.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_onDown(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Brivolio.EventListener.VoidDelegate onDown = ((Brivolio.EventListener)obj).onDown;
			ToLua.Push(L, onDown);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index onDown on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Getter for onEnter; pushes the VoidDelegate field, or errors through the catch if index 1 is
	/// not a listener.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_onEnter(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Brivolio.EventListener.VoidDelegate onEnter = ((Brivolio.EventListener)obj).onEnter;
			ToLua.Push(L, onEnter);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index onEnter on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Getter for onExit with the same flow and error message pattern.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_onExit(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Brivolio.EventListener.VoidDelegate onExit = ((Brivolio.EventListener)obj).onExit;
			ToLua.Push(L, onExit);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index onExit on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Getter for onUp with the same flow.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_onUp(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Brivolio.EventListener.VoidDelegate onUp = ((Brivolio.EventListener)obj).onUp;
			ToLua.Push(L, onUp);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index onUp on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Getter for onSelect; this field is a VoidDelegate, even though OnSelect above takes
	/// BaseEventData.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_onSelect(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Brivolio.EventListener.VoidDelegate onSelect = ((Brivolio.EventListener)obj).onSelect;
			ToLua.Push(L, onSelect);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index onSelect on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Getter for onUpdateSelect, another VoidDelegate field.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_onUpdateSelect(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Brivolio.EventListener.VoidDelegate onUpdateSelect = ((Brivolio.EventListener)obj).onUpdateSelect;
			ToLua.Push(L, onUpdateSelect);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index onUpdateSelect on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Getter for onBeginDrag; this field has type PointerEventDelegate rather than VoidDelegate.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_onBeginDrag(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Brivolio.EventListener.PointerEventDelegate onBeginDrag = ((Brivolio.EventListener)obj).onBeginDrag;
			ToLua.Push(L, onBeginDrag);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index onBeginDrag on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Getter for onDrag, a PointerEventDelegate field.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_onDrag(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Brivolio.EventListener.PointerEventDelegate onDrag = ((Brivolio.EventListener)obj).onDrag;
			ToLua.Push(L, onDrag);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index onDrag on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Getter for onEndDrag, a PointerEventDelegate field.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_onEndDrag(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Brivolio.EventListener.PointerEventDelegate onEndDrag = ((Brivolio.EventListener)obj).onEndDrag;
			ToLua.Push(L, onEndDrag);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index onEndDrag on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Getter for onSubmit, the only field here of type BaseEventDelegate.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_onSubmit(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Brivolio.EventListener.BaseEventDelegate onSubmit = ((Brivolio.EventListener)obj).onSubmit;
			ToLua.Push(L, onSubmit);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index onSubmit on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Getter for onTriggerEnter; the trigger and collision fields below are all VoidDelegate.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_onTriggerEnter(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Brivolio.EventListener.VoidDelegate onTriggerEnter = ((Brivolio.EventListener)obj).onTriggerEnter;
			ToLua.Push(L, onTriggerEnter);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index onTriggerEnter on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Getter for onTriggerStay with the same flow.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_onTriggerStay(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Brivolio.EventListener.VoidDelegate onTriggerStay = ((Brivolio.EventListener)obj).onTriggerStay;
			ToLua.Push(L, onTriggerStay);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index onTriggerStay on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Getter for onTriggerExit with the same flow.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_onTriggerExit(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Brivolio.EventListener.VoidDelegate onTriggerExit = ((Brivolio.EventListener)obj).onTriggerExit;
			ToLua.Push(L, onTriggerExit);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index onTriggerExit on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Getter for onCollisionEnter with the same flow.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_onCollisionEnter(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Brivolio.EventListener.VoidDelegate onCollisionEnter = ((Brivolio.EventListener)obj).onCollisionEnter;
			ToLua.Push(L, onCollisionEnter);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index onCollisionEnter on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Getter for onCollisionStay with the same flow.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_onCollisionStay(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Brivolio.EventListener.VoidDelegate onCollisionStay = ((Brivolio.EventListener)obj).onCollisionStay;
			ToLua.Push(L, onCollisionStay);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index onCollisionStay on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Getter for onCollisionExit, the last getter; same flow and error pattern.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_onCollisionExit(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Brivolio.EventListener.VoidDelegate onCollisionExit = ((Brivolio.EventListener)obj).onCollisionExit;
			ToLua.Push(L, onCollisionExit);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index onCollisionExit on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Setter behind listener.onClick = value: index 1 is the instance and index 2 the value Lua
	/// assigns.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_onClick(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			// The instance is cast before the value is checked, so a bad instance fails first and
			// reports the nil-index message.
			Brivolio.EventListener eventListener = (Brivolio.EventListener)obj;
			// CheckDelegate converts the Lua value at index 2 into a VoidDelegate or raises a Lua
			// error when it cannot.
			Brivolio.EventListener.VoidDelegate onClick = (Brivolio.EventListener.VoidDelegate)ToLua.CheckDelegate<Brivolio.EventListener.VoidDelegate>(L, 2);
			// Plain assignment replaces any handler stored earlier instead of adding to it.
			eventListener.onClick = onClick;
			// A setter returns no values to Lua.
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index onClick on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Setter for onDown; same order of steps as set_onClick.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_onDown(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Brivolio.EventListener eventListener = (Brivolio.EventListener)obj;
			Brivolio.EventListener.VoidDelegate onDown = (Brivolio.EventListener.VoidDelegate)ToLua.CheckDelegate<Brivolio.EventListener.VoidDelegate>(L, 2);
			eventListener.onDown = onDown;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index onDown on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Setter for onEnter; the new VoidDelegate replaces the old one.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_onEnter(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Brivolio.EventListener eventListener = (Brivolio.EventListener)obj;
			Brivolio.EventListener.VoidDelegate onEnter = (Brivolio.EventListener.VoidDelegate)ToLua.CheckDelegate<Brivolio.EventListener.VoidDelegate>(L, 2);
			eventListener.onEnter = onEnter;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index onEnter on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Setter for onExit with the same steps.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_onExit(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Brivolio.EventListener eventListener = (Brivolio.EventListener)obj;
			Brivolio.EventListener.VoidDelegate onExit = (Brivolio.EventListener.VoidDelegate)ToLua.CheckDelegate<Brivolio.EventListener.VoidDelegate>(L, 2);
			eventListener.onExit = onExit;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index onExit on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Setter for onUp with the same steps.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_onUp(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Brivolio.EventListener eventListener = (Brivolio.EventListener)obj;
			Brivolio.EventListener.VoidDelegate onUp = (Brivolio.EventListener.VoidDelegate)ToLua.CheckDelegate<Brivolio.EventListener.VoidDelegate>(L, 2);
			eventListener.onUp = onUp;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index onUp on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Setter for onSelect; it requires a VoidDelegate, not a BaseEventDelegate.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_onSelect(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Brivolio.EventListener eventListener = (Brivolio.EventListener)obj;
			Brivolio.EventListener.VoidDelegate onSelect = (Brivolio.EventListener.VoidDelegate)ToLua.CheckDelegate<Brivolio.EventListener.VoidDelegate>(L, 2);
			eventListener.onSelect = onSelect;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index onSelect on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Setter for onUpdateSelect, also typed as VoidDelegate.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_onUpdateSelect(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Brivolio.EventListener eventListener = (Brivolio.EventListener)obj;
			Brivolio.EventListener.VoidDelegate onUpdateSelect = (Brivolio.EventListener.VoidDelegate)ToLua.CheckDelegate<Brivolio.EventListener.VoidDelegate>(L, 2);
			eventListener.onUpdateSelect = onUpdateSelect;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index onUpdateSelect on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Setter for onBeginDrag; the value must convert to PointerEventDelegate, so a delegate of
	/// another type fails in CheckDelegate.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_onBeginDrag(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Brivolio.EventListener eventListener = (Brivolio.EventListener)obj;
			Brivolio.EventListener.PointerEventDelegate onBeginDrag = (Brivolio.EventListener.PointerEventDelegate)ToLua.CheckDelegate<Brivolio.EventListener.PointerEventDelegate>(L, 2);
			eventListener.onBeginDrag = onBeginDrag;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index onBeginDrag on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Setter for onDrag, converting index 2 to PointerEventDelegate.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_onDrag(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Brivolio.EventListener eventListener = (Brivolio.EventListener)obj;
			Brivolio.EventListener.PointerEventDelegate onDrag = (Brivolio.EventListener.PointerEventDelegate)ToLua.CheckDelegate<Brivolio.EventListener.PointerEventDelegate>(L, 2);
			eventListener.onDrag = onDrag;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index onDrag on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Setter for onEndDrag, converting index 2 to PointerEventDelegate.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_onEndDrag(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Brivolio.EventListener eventListener = (Brivolio.EventListener)obj;
			Brivolio.EventListener.PointerEventDelegate onEndDrag = (Brivolio.EventListener.PointerEventDelegate)ToLua.CheckDelegate<Brivolio.EventListener.PointerEventDelegate>(L, 2);
			eventListener.onEndDrag = onEndDrag;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index onEndDrag on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Setter for onSubmit, the one field that takes a BaseEventDelegate.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_onSubmit(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Brivolio.EventListener eventListener = (Brivolio.EventListener)obj;
			Brivolio.EventListener.BaseEventDelegate onSubmit = (Brivolio.EventListener.BaseEventDelegate)ToLua.CheckDelegate<Brivolio.EventListener.BaseEventDelegate>(L, 2);
			eventListener.onSubmit = onSubmit;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index onSubmit on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Setter for onTriggerEnter; the trigger and collision setters all convert to VoidDelegate.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_onTriggerEnter(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Brivolio.EventListener eventListener = (Brivolio.EventListener)obj;
			Brivolio.EventListener.VoidDelegate onTriggerEnter = (Brivolio.EventListener.VoidDelegate)ToLua.CheckDelegate<Brivolio.EventListener.VoidDelegate>(L, 2);
			eventListener.onTriggerEnter = onTriggerEnter;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index onTriggerEnter on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Setter for onTriggerStay with the same steps.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_onTriggerStay(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Brivolio.EventListener eventListener = (Brivolio.EventListener)obj;
			Brivolio.EventListener.VoidDelegate onTriggerStay = (Brivolio.EventListener.VoidDelegate)ToLua.CheckDelegate<Brivolio.EventListener.VoidDelegate>(L, 2);
			eventListener.onTriggerStay = onTriggerStay;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index onTriggerStay on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Setter for onTriggerExit with the same steps.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_onTriggerExit(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Brivolio.EventListener eventListener = (Brivolio.EventListener)obj;
			Brivolio.EventListener.VoidDelegate onTriggerExit = (Brivolio.EventListener.VoidDelegate)ToLua.CheckDelegate<Brivolio.EventListener.VoidDelegate>(L, 2);
			eventListener.onTriggerExit = onTriggerExit;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index onTriggerExit on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Setter for onCollisionEnter with the same steps.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_onCollisionEnter(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Brivolio.EventListener eventListener = (Brivolio.EventListener)obj;
			Brivolio.EventListener.VoidDelegate onCollisionEnter = (Brivolio.EventListener.VoidDelegate)ToLua.CheckDelegate<Brivolio.EventListener.VoidDelegate>(L, 2);
			eventListener.onCollisionEnter = onCollisionEnter;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index onCollisionEnter on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Setter for onCollisionStay with the same steps.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_onCollisionStay(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Brivolio.EventListener eventListener = (Brivolio.EventListener)obj;
			Brivolio.EventListener.VoidDelegate onCollisionStay = (Brivolio.EventListener.VoidDelegate)ToLua.CheckDelegate<Brivolio.EventListener.VoidDelegate>(L, 2);
			eventListener.onCollisionStay = onCollisionStay;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index onCollisionStay on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Setter for onCollisionExit, the last setter; same order of steps as the others.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_onCollisionExit(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Brivolio.EventListener eventListener = (Brivolio.EventListener)obj;
			Brivolio.EventListener.VoidDelegate onCollisionExit = (Brivolio.EventListener.VoidDelegate)ToLua.CheckDelegate<Brivolio.EventListener.VoidDelegate>(L, 2);
			eventListener.onCollisionExit = onCollisionExit;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index onCollisionExit on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Factory registered as "VoidDelegate": wraps a Lua function, optionally with a table as self,
	/// in a Brivolio.EventListener.VoidDelegate and returns it to Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Brivolio_EventListener_VoidDelegate(IntPtr L)
	{
		int result;
		try
		{
			// The argument count selects the branch: VoidDelegate(fn) gives 1 and takes the
			// unbound path, while VoidDelegate(fn, tbl) gives 2 and takes the self path.
			int num = LuaDLL.lua_gettop(L);
			// Index 1 must be a function in both branches; a call with no arguments fails here.
			LuaFunction func = ToLua.CheckLuaFunction(L, 1);
			// Only exactly one argument takes this branch; any larger count goes to the else
			// branch, which reads just index 2.
			if (num == 1)
			{
				Delegate d = DelegateTraits<Brivolio.EventListener.VoidDelegate>.Create(func);
				ToLua.Push(L, d);
			}
			else
			{
				// With two or more arguments, index 2 must be a table, and the delegate is created
				// with that table as self for the function.
				LuaTable self = ToLua.CheckLuaTable(L, 2);
				Delegate d = DelegateTraits<Brivolio.EventListener.VoidDelegate>.Create(func, self);
				ToLua.Push(L, d);
			}
			// Either branch leaves one delegate on the stack.
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Factory registered as "BaseEventDelegate"; same argument rules as the VoidDelegate factory,
	/// producing a BaseEventDelegate for fields such as onSubmit.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Brivolio_EventListener_BaseEventDelegate(IntPtr L)
	{
		int result;
		try
		{
			// As in the VoidDelegate factory, one argument gives an unbound delegate and two or
			// more bind index 2 as self.
			int num = LuaDLL.lua_gettop(L);
			LuaFunction func = ToLua.CheckLuaFunction(L, 1);
			if (num == 1)
			{
				Delegate d = DelegateTraits<Brivolio.EventListener.BaseEventDelegate>.Create(func);
				ToLua.Push(L, d);
			}
			else
			{
				LuaTable self = ToLua.CheckLuaTable(L, 2);
				Delegate d = DelegateTraits<Brivolio.EventListener.BaseEventDelegate>.Create(func, self);
				ToLua.Push(L, d);
			}
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Factory registered as "PointerEventDelegate"; same argument rules, producing the delegate
	/// type used by the three drag fields.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Brivolio_EventListener_PointerEventDelegate(IntPtr L)
	{
		int result;
		try
		{
			// The stack size again decides whether a self table is read from index 2.
			int num = LuaDLL.lua_gettop(L);
			LuaFunction func = ToLua.CheckLuaFunction(L, 1);
			if (num == 1)
			{
				Delegate d = DelegateTraits<Brivolio.EventListener.PointerEventDelegate>.Create(func);
				ToLua.Push(L, d);
			}
			else
			{
				LuaTable self = ToLua.CheckLuaTable(L, 2);
				Delegate d = DelegateTraits<Brivolio.EventListener.PointerEventDelegate>.Create(func, self);
				ToLua.Push(L, d);
			}
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
}
