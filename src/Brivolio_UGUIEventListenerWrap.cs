/// <summary>
/// Connects Brivolio.UGUIEventListener to a tolua Lua state. Register fills the class table, and
/// each other method is a native callback that reads arguments from the Lua stack, converts them to
/// C# values, calls or assigns the matching listener member, and pushes any result back. Each
/// callback returns how many values it left for Lua: 0 after a call or assignment and 1 after a
/// read. Every callback except the two event getters wraps its work in a try block and passes any
/// exception to toluaL_exception, which raises it as a Lua error. Register must run on a state
/// before Lua code can reach any of these callbacks.
/// </summary>
public class Brivolio_UGUIEventListenerWrap
{
	/// <summary>
	/// Exposes Brivolio.UGUIEventListener to Lua with EventTrigger as its base, so inherited members
	/// resolve through the base class. Each Lua-visible name maps to one static function below. The
	/// Lua name and the C# member differ only where listed, such as OnPointerClick versus onClick.
	/// </summary>
	public static void Register(LuaInterface.LuaState L)
	{
		// BeginClass opens the class table, and every RegFunction and RegVar that follows attaches
		// to it until EndClass closes it, so an entry registered after EndClass would not belong
		// to this class.
		L.BeginClass(typeof(Brivolio.UGUIEventListener), typeof(UnityEngine.EventSystems.EventTrigger), null);
		L.RegFunction("Get", new LuaInterface.LuaCSFunction(Get));
		L.RegFunction("OnPointerClick", new LuaInterface.LuaCSFunction(OnPointerClick));
		L.RegFunction("OnPointerDown", new LuaInterface.LuaCSFunction(OnPointerDown));
		L.RegFunction("OnPointerUp", new LuaInterface.LuaCSFunction(OnPointerUp));
		L.RegFunction("OnPointerEnter", new LuaInterface.LuaCSFunction(OnPointerEnter));
		L.RegFunction("OnPointerExit", new LuaInterface.LuaCSFunction(OnPointerExit));
		L.RegFunction("OnBeginDrag", new LuaInterface.LuaCSFunction(OnBeginDrag));
		L.RegFunction("OnDrag", new LuaInterface.LuaCSFunction(OnDrag));
		L.RegFunction("OnEndDrag", new LuaInterface.LuaCSFunction(OnEndDrag));
		L.RegFunction("OnSelect", new LuaInterface.LuaCSFunction(OnSelect));
		L.RegFunction("OnUpdateSelected", new LuaInterface.LuaCSFunction(OnUpdateSelected));
		// Mapping __eq to op_Equality makes Lua's == on two listener values compare them as Unity
		// objects rather than by userdata identity.
		L.RegFunction("__eq", new LuaInterface.LuaCSFunction(op_Equality));
		// __tostring uses the shared ToLua.op_ToString helper rather than a callback defined here.
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(LuaInterface.ToLua.op_ToString));
		// Each RegVar pairs a getter with a setter, so reading obj.onClick in Lua runs get_onClick
		// and assigning obj.onClick runs set_onClick.
		L.RegVar("onClick", new LuaInterface.LuaCSFunction(get_onClick), new LuaInterface.LuaCSFunction(set_onClick));
		L.RegVar("onMorePointClick", new LuaInterface.LuaCSFunction(get_onMorePointClick), new LuaInterface.LuaCSFunction(set_onMorePointClick));
		L.RegVar("onEnter", new LuaInterface.LuaCSFunction(get_onEnter), new LuaInterface.LuaCSFunction(set_onEnter));
		L.RegVar("onExit", new LuaInterface.LuaCSFunction(get_onExit), new LuaInterface.LuaCSFunction(set_onExit));
		L.RegVar("onDown", new LuaInterface.LuaCSFunction(get_onDown), new LuaInterface.LuaCSFunction(set_onDown));
		L.RegVar("onUp", new LuaInterface.LuaCSFunction(get_onUp), new LuaInterface.LuaCSFunction(set_onUp));
		L.RegVar("onStartDrag", new LuaInterface.LuaCSFunction(get_onStartDrag), new LuaInterface.LuaCSFunction(set_onStartDrag));
		L.RegVar("onDrag", new LuaInterface.LuaCSFunction(get_onDrag), new LuaInterface.LuaCSFunction(set_onDrag));
		L.RegVar("onEndDrag", new LuaInterface.LuaCSFunction(get_onEndDrag), new LuaInterface.LuaCSFunction(set_onEndDrag));
		L.RegVar("onSelect", new LuaInterface.LuaCSFunction(get_onSelect), new LuaInterface.LuaCSFunction(set_onSelect));
		L.RegVar("onUpdateSelect", new LuaInterface.LuaCSFunction(get_onUpdateSelect), new LuaInterface.LuaCSFunction(set_onUpdateSelect));
		L.RegVar("ReTr", new LuaInterface.LuaCSFunction(get_ReTr), new LuaInterface.LuaCSFunction(set_ReTr));
		L.RegVar("DurationThreshold", new LuaInterface.LuaCSFunction(get_DurationThreshold), new LuaInterface.LuaCSFunction(set_DurationThreshold));
		// OnLongPress and OnPressUpdate are C# events, so their getter and setter pass EventObject
		// values instead of reading and writing a delegate directly.
		L.RegVar("OnLongPress", new LuaInterface.LuaCSFunction(get_OnLongPress), new LuaInterface.LuaCSFunction(set_OnLongPress));
		L.RegVar("OnPressUpdate", new LuaInterface.LuaCSFunction(get_OnPressUpdate), new LuaInterface.LuaCSFunction(set_OnPressUpdate));
		// These two entries let Lua build a typed delegate by calling the delegate's name like a
		// function, passing a Lua function and optionally a self table.
		L.RegFunction("BaseDelegate", new LuaInterface.LuaCSFunction(Brivolio_UGUIEventListener_BaseDelegate));
		L.RegFunction("PointerDelegate", new LuaInterface.LuaCSFunction(Brivolio_UGUIEventListener_PointerDelegate));
		L.EndClass();
	}

	/// <summary>
	/// Chooses an overload of UGUIEventListener.Get by testing the single argument against
	/// GameObject, then Transform, then MonoBehaviour. The first check that passes wins, so if an
	/// argument passes more than one check, the order of these branches decides which overload it
	/// reaches. Any other argument count or type raises a Lua error that names the method. Lua
	/// receives one value: the listener the chosen overload returned.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int Get(System.IntPtr L)
	{
		try
		{
			// lua_gettop gives the argument count, so a call with zero or two arguments skips
			// every branch and reaches the error at the end.
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			if (count == 1 && LuaInterface.TypeChecker.CheckTypes<UnityEngine.GameObject>(L, 1))
			{
				// CheckTypes has already confirmed the type in slot 1, so ToObject without a
				// further check is enough for this cast to hold.
				UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.ToObject(L, 1);
				Brivolio.UGUIEventListener o = Brivolio.UGUIEventListener.Get(arg0);
				LuaInterface.ToLua.Push(L, o);
				return 1;
			}
			else if (count == 1 && LuaInterface.TypeChecker.CheckTypes<UnityEngine.Transform>(L, 1))
			{
				UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaInterface.ToLua.ToObject(L, 1);
				Brivolio.UGUIEventListener o = Brivolio.UGUIEventListener.Get(arg0);
				LuaInterface.ToLua.Push(L, o);
				return 1;
			}
			else if (count == 1 && LuaInterface.TypeChecker.CheckTypes<UnityEngine.MonoBehaviour>(L, 1))
			{
				UnityEngine.MonoBehaviour arg0 = (UnityEngine.MonoBehaviour)LuaInterface.ToLua.ToObject(L, 1);
				Brivolio.UGUIEventListener o = Brivolio.UGUIEventListener.Get(arg0);
				LuaInterface.ToLua.Push(L, o);
				return 1;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: Brivolio.UGUIEventListener.Get");
			}
		}
		catch (System.Exception e)
		{
			// Exceptions thrown inside the listener's own Get are turned into a Lua error here and
			// do not cross back into native code.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Forwards the Lua call obj:OnPointerClick(eventData) to the listener. CheckArgsCount requires
	/// exactly two stack values, the listener and the event data. Each CheckObject raises an error
	/// if its slot holds the wrong type, and nothing is pushed, so Lua gets no return value.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int OnPointerClick(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			Brivolio.UGUIEventListener obj = (Brivolio.UGUIEventListener)LuaInterface.ToLua.CheckObject<Brivolio.UGUIEventListener>(L, 1);
			UnityEngine.EventSystems.PointerEventData arg0 = (UnityEngine.EventSystems.PointerEventData)LuaInterface.ToLua.CheckObject<UnityEngine.EventSystems.PointerEventData>(L, 2);
			obj.OnPointerClick(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Works like OnPointerClick: it takes the listener and a PointerEventData, calls the
	/// listener's OnPointerDown, and returns nothing.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int OnPointerDown(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			Brivolio.UGUIEventListener obj = (Brivolio.UGUIEventListener)LuaInterface.ToLua.CheckObject<Brivolio.UGUIEventListener>(L, 1);
			UnityEngine.EventSystems.PointerEventData arg0 = (UnityEngine.EventSystems.PointerEventData)LuaInterface.ToLua.CheckObject<UnityEngine.EventSystems.PointerEventData>(L, 2);
			obj.OnPointerDown(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Takes the listener and a PointerEventData and calls OnPointerUp. A third argument fails
	/// CheckArgsCount before anything runs.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int OnPointerUp(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			Brivolio.UGUIEventListener obj = (Brivolio.UGUIEventListener)LuaInterface.ToLua.CheckObject<Brivolio.UGUIEventListener>(L, 1);
			UnityEngine.EventSystems.PointerEventData arg0 = (UnityEngine.EventSystems.PointerEventData)LuaInterface.ToLua.CheckObject<UnityEngine.EventSystems.PointerEventData>(L, 2);
			obj.OnPointerUp(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Takes the listener and a PointerEventData and passes the data to the listener's
	/// OnPointerEnter.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int OnPointerEnter(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			Brivolio.UGUIEventListener obj = (Brivolio.UGUIEventListener)LuaInterface.ToLua.CheckObject<Brivolio.UGUIEventListener>(L, 1);
			UnityEngine.EventSystems.PointerEventData arg0 = (UnityEngine.EventSystems.PointerEventData)LuaInterface.ToLua.CheckObject<UnityEngine.EventSystems.PointerEventData>(L, 2);
			obj.OnPointerEnter(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Takes the listener and a PointerEventData and calls OnPointerExit, with no result pushed.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int OnPointerExit(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			Brivolio.UGUIEventListener obj = (Brivolio.UGUIEventListener)LuaInterface.ToLua.CheckObject<Brivolio.UGUIEventListener>(L, 1);
			UnityEngine.EventSystems.PointerEventData arg0 = (UnityEngine.EventSystems.PointerEventData)LuaInterface.ToLua.CheckObject<UnityEngine.EventSystems.PointerEventData>(L, 2);
			obj.OnPointerExit(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Takes the listener and a PointerEventData and calls OnBeginDrag. It is registered as a
	/// method, separate from the onStartDrag delegate variable.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int OnBeginDrag(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			Brivolio.UGUIEventListener obj = (Brivolio.UGUIEventListener)LuaInterface.ToLua.CheckObject<Brivolio.UGUIEventListener>(L, 1);
			UnityEngine.EventSystems.PointerEventData arg0 = (UnityEngine.EventSystems.PointerEventData)LuaInterface.ToLua.CheckObject<UnityEngine.EventSystems.PointerEventData>(L, 2);
			obj.OnBeginDrag(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Takes the listener and a PointerEventData and calls OnDrag directly. Because methods and
	/// variables share the class table, the Lua name OnDrag differs only in case from the onDrag
	/// variable.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int OnDrag(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			Brivolio.UGUIEventListener obj = (Brivolio.UGUIEventListener)LuaInterface.ToLua.CheckObject<Brivolio.UGUIEventListener>(L, 1);
			UnityEngine.EventSystems.PointerEventData arg0 = (UnityEngine.EventSystems.PointerEventData)LuaInterface.ToLua.CheckObject<UnityEngine.EventSystems.PointerEventData>(L, 2);
			obj.OnDrag(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Takes the listener and a PointerEventData and calls OnEndDrag.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int OnEndDrag(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			Brivolio.UGUIEventListener obj = (Brivolio.UGUIEventListener)LuaInterface.ToLua.CheckObject<Brivolio.UGUIEventListener>(L, 1);
			UnityEngine.EventSystems.PointerEventData arg0 = (UnityEngine.EventSystems.PointerEventData)LuaInterface.ToLua.CheckObject<UnityEngine.EventSystems.PointerEventData>(L, 2);
			obj.OnEndDrag(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Unlike the pointer handlers, this takes BaseEventData, so Lua can pass any event data
	/// derived from it, including PointerEventData.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int OnSelect(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			Brivolio.UGUIEventListener obj = (Brivolio.UGUIEventListener)LuaInterface.ToLua.CheckObject<Brivolio.UGUIEventListener>(L, 1);
			UnityEngine.EventSystems.BaseEventData arg0 = (UnityEngine.EventSystems.BaseEventData)LuaInterface.ToLua.CheckObject<UnityEngine.EventSystems.BaseEventData>(L, 2);
			obj.OnSelect(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Also takes BaseEventData. The Lua method name is OnUpdateSelected, while the matching
	/// variable is onUpdateSelect.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int OnUpdateSelected(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			Brivolio.UGUIEventListener obj = (Brivolio.UGUIEventListener)LuaInterface.ToLua.CheckObject<Brivolio.UGUIEventListener>(L, 1);
			UnityEngine.EventSystems.BaseEventData arg0 = (UnityEngine.EventSystems.BaseEventData)LuaInterface.ToLua.CheckObject<UnityEngine.EventSystems.BaseEventData>(L, 2);
			obj.OnUpdateSelected(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Serves Lua's __eq. Both values are read with ToObject and cast to UnityEngine.Object, so a
	/// value of another type makes the cast throw and becomes a Lua error. The comparison uses
	/// Unity's overloaded ==, which also treats a destroyed object as equal to null. The resulting
	/// boolean is the single value pushed.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int op_Equality(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			UnityEngine.Object arg0 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 2);
			bool o = arg0 == arg1;
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Reads onClick from the listener in slot 1 and pushes it as the single result. o is declared
	/// outside the try so the catch can pass it to toluaL_exception along with the nil-index
	/// message. If slot 1 was nil, the cast yields null and reading the field throws, which is the
	/// case that message describes.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_onClick(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Brivolio.UGUIEventListener.PointerDelegate ret = ((Brivolio.UGUIEventListener)o).onClick;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index onClick on a nil value");
		}
	}

	/// <summary>
	/// Reads onMorePointClick, a PointerDelegate like onClick, using the same error handling.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_onMorePointClick(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Brivolio.UGUIEventListener.PointerDelegate ret = ((Brivolio.UGUIEventListener)o).onMorePointClick;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index onMorePointClick on a nil value");
		}
	}

	/// <summary>
	/// Reads onEnter and pushes it. A nil or wrong-typed slot 1 fails in the cast or the field read
	/// and lands in the catch.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_onEnter(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Brivolio.UGUIEventListener.PointerDelegate ret = ((Brivolio.UGUIEventListener)o).onEnter;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index onEnter on a nil value");
		}
	}

	/// <summary>
	/// Reads the onExit delegate in the same way as get_onEnter.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_onExit(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Brivolio.UGUIEventListener.PointerDelegate ret = ((Brivolio.UGUIEventListener)o).onExit;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index onExit on a nil value");
		}
	}

	/// <summary>
	/// Reads onDown. This is the delegate variable, separate from the OnPointerDown method
	/// registered above.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_onDown(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Brivolio.UGUIEventListener.PointerDelegate ret = ((Brivolio.UGUIEventListener)o).onDown;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index onDown on a nil value");
		}
	}

	/// <summary>
	/// Reads the onUp delegate and pushes it as one result.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_onUp(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Brivolio.UGUIEventListener.PointerDelegate ret = ((Brivolio.UGUIEventListener)o).onUp;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index onUp on a nil value");
		}
	}

	/// <summary>
	/// Reads onStartDrag, the variable whose registered method counterpart is OnBeginDrag.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_onStartDrag(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Brivolio.UGUIEventListener.PointerDelegate ret = ((Brivolio.UGUIEventListener)o).onStartDrag;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index onStartDrag on a nil value");
		}
	}

	/// <summary>
	/// Reads the onDrag delegate variable, not the OnDrag method.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_onDrag(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Brivolio.UGUIEventListener.PointerDelegate ret = ((Brivolio.UGUIEventListener)o).onDrag;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index onDrag on a nil value");
		}
	}

	/// <summary>
	/// Reads the onEndDrag delegate and pushes it.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_onEndDrag(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Brivolio.UGUIEventListener.PointerDelegate ret = ((Brivolio.UGUIEventListener)o).onEndDrag;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index onEndDrag on a nil value");
		}
	}

	/// <summary>
	/// onSelect is a BaseDelegate, not a PointerDelegate, so the value pushed has the selection
	/// handler's signature.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_onSelect(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Brivolio.UGUIEventListener.BaseDelegate ret = ((Brivolio.UGUIEventListener)o).onSelect;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index onSelect on a nil value");
		}
	}

	/// <summary>
	/// Reads onUpdateSelect, the other BaseDelegate-typed variable.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_onUpdateSelect(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Brivolio.UGUIEventListener.BaseDelegate ret = ((Brivolio.UGUIEventListener)o).onUpdateSelect;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index onUpdateSelect on a nil value");
		}
	}

	/// <summary>
	/// RectTransform is a sealed Unity type, so PushSealed can push the value using its declared
	/// type alone.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_ReTr(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.RectTransform ret = ((Brivolio.UGUIEventListener)o).ReTr;
			LuaInterface.ToLua.PushSealed(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index ReTr on a nil value");
		}
	}

	/// <summary>
	/// The float is pushed with lua_pushnumber, so Lua sees it widened to its number type.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_DurationThreshold(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			float ret = ((Brivolio.UGUIEventListener)o).DurationThreshold;
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index DurationThreshold on a nil value");
		}
	}

	/// <summary>
	/// Has no try block and does not read the listener. It pushes a new EventObject tagged with the
	/// event's handler type, Action of UGUIEventListener, so the current subscribers are never
	/// exposed to Lua. set_OnLongPress expects an EventObject back with its op and func filled in.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_OnLongPress(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, new LuaInterface.EventObject(typeof(System.Action<Brivolio.UGUIEventListener>)));
		return 1;
	}

	/// <summary>
	/// Pushes a new EventObject tagged with Action of UGUIEventListener and float, the signature
	/// that set_OnPressUpdate casts op.func to.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_OnPressUpdate(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, new LuaInterface.EventObject(typeof(System.Action<Brivolio.UGUIEventListener, float>)));
		return 1;
	}

	/// <summary>
	/// Replaces the listener's onClick with the delegate in slot 2; it does not add to the existing
	/// handlers. CheckDelegate turns slot 2 into a PointerDelegate or raises an error. Slot 1 is
	/// read without a check and cast, so a nil or wrong value fails in the cast or the assignment
	/// and reaches the catch with the nil-index message.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_onClick(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Brivolio.UGUIEventListener obj = (Brivolio.UGUIEventListener)o;
			Brivolio.UGUIEventListener.PointerDelegate arg0 = (Brivolio.UGUIEventListener.PointerDelegate)LuaInterface.ToLua.CheckDelegate<Brivolio.UGUIEventListener.PointerDelegate>(L, 2);
			obj.onClick = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index onClick on a nil value");
		}
	}

	/// <summary>
	/// Replaces onMorePointClick with the PointerDelegate taken from slot 2.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_onMorePointClick(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Brivolio.UGUIEventListener obj = (Brivolio.UGUIEventListener)o;
			Brivolio.UGUIEventListener.PointerDelegate arg0 = (Brivolio.UGUIEventListener.PointerDelegate)LuaInterface.ToLua.CheckDelegate<Brivolio.UGUIEventListener.PointerDelegate>(L, 2);
			obj.onMorePointClick = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index onMorePointClick on a nil value");
		}
	}

	/// <summary>
	/// Assigns onEnter, dropping whatever delegate it held before.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_onEnter(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Brivolio.UGUIEventListener obj = (Brivolio.UGUIEventListener)o;
			Brivolio.UGUIEventListener.PointerDelegate arg0 = (Brivolio.UGUIEventListener.PointerDelegate)LuaInterface.ToLua.CheckDelegate<Brivolio.UGUIEventListener.PointerDelegate>(L, 2);
			obj.onEnter = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index onEnter on a nil value");
		}
	}

	/// <summary>
	/// Assigns onExit from slot 2, following the same conversion and error path as set_onClick.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_onExit(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Brivolio.UGUIEventListener obj = (Brivolio.UGUIEventListener)o;
			Brivolio.UGUIEventListener.PointerDelegate arg0 = (Brivolio.UGUIEventListener.PointerDelegate)LuaInterface.ToLua.CheckDelegate<Brivolio.UGUIEventListener.PointerDelegate>(L, 2);
			obj.onExit = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index onExit on a nil value");
		}
	}

	/// <summary>
	/// Replaces the onDown delegate. It does not call or affect the OnPointerDown method.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_onDown(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Brivolio.UGUIEventListener obj = (Brivolio.UGUIEventListener)o;
			Brivolio.UGUIEventListener.PointerDelegate arg0 = (Brivolio.UGUIEventListener.PointerDelegate)LuaInterface.ToLua.CheckDelegate<Brivolio.UGUIEventListener.PointerDelegate>(L, 2);
			obj.onDown = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index onDown on a nil value");
		}
	}

	/// <summary>
	/// Replaces the onUp delegate with the converted value from slot 2.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_onUp(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Brivolio.UGUIEventListener obj = (Brivolio.UGUIEventListener)o;
			Brivolio.UGUIEventListener.PointerDelegate arg0 = (Brivolio.UGUIEventListener.PointerDelegate)LuaInterface.ToLua.CheckDelegate<Brivolio.UGUIEventListener.PointerDelegate>(L, 2);
			obj.onUp = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index onUp on a nil value");
		}
	}

	/// <summary>
	/// Assigns onStartDrag. Lua must use this name, not OnBeginDrag, to set the handler.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_onStartDrag(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Brivolio.UGUIEventListener obj = (Brivolio.UGUIEventListener)o;
			Brivolio.UGUIEventListener.PointerDelegate arg0 = (Brivolio.UGUIEventListener.PointerDelegate)LuaInterface.ToLua.CheckDelegate<Brivolio.UGUIEventListener.PointerDelegate>(L, 2);
			obj.onStartDrag = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index onStartDrag on a nil value");
		}
	}

	/// <summary>
	/// Replaces onDrag. Assigning from Lua again overwrites the previous handler rather than
	/// chaining it.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_onDrag(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Brivolio.UGUIEventListener obj = (Brivolio.UGUIEventListener)o;
			Brivolio.UGUIEventListener.PointerDelegate arg0 = (Brivolio.UGUIEventListener.PointerDelegate)LuaInterface.ToLua.CheckDelegate<Brivolio.UGUIEventListener.PointerDelegate>(L, 2);
			obj.onDrag = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index onDrag on a nil value");
		}
	}

	/// <summary>
	/// Replaces the onEndDrag delegate.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_onEndDrag(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Brivolio.UGUIEventListener obj = (Brivolio.UGUIEventListener)o;
			Brivolio.UGUIEventListener.PointerDelegate arg0 = (Brivolio.UGUIEventListener.PointerDelegate)LuaInterface.ToLua.CheckDelegate<Brivolio.UGUIEventListener.PointerDelegate>(L, 2);
			obj.onEndDrag = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index onEndDrag on a nil value");
		}
	}

	/// <summary>
	/// Slot 2 is converted to BaseDelegate, so the handler must match the selection signature
	/// rather than the pointer one.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_onSelect(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Brivolio.UGUIEventListener obj = (Brivolio.UGUIEventListener)o;
			Brivolio.UGUIEventListener.BaseDelegate arg0 = (Brivolio.UGUIEventListener.BaseDelegate)LuaInterface.ToLua.CheckDelegate<Brivolio.UGUIEventListener.BaseDelegate>(L, 2);
			obj.onSelect = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index onSelect on a nil value");
		}
	}

	/// <summary>
	/// Replaces onUpdateSelect with a BaseDelegate from slot 2.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_onUpdateSelect(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Brivolio.UGUIEventListener obj = (Brivolio.UGUIEventListener)o;
			Brivolio.UGUIEventListener.BaseDelegate arg0 = (Brivolio.UGUIEventListener.BaseDelegate)LuaInterface.ToLua.CheckDelegate<Brivolio.UGUIEventListener.BaseDelegate>(L, 2);
			obj.onUpdateSelect = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index onUpdateSelect on a nil value");
		}
	}

	/// <summary>
	/// Slot 2 goes through the non-generic CheckObject with typeof(RectTransform), which raises an
	/// error for any other type before the field is written.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_ReTr(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Brivolio.UGUIEventListener obj = (Brivolio.UGUIEventListener)o;
			UnityEngine.RectTransform arg0 = (UnityEngine.RectTransform)LuaInterface.ToLua.CheckObject(L, 2, typeof(UnityEngine.RectTransform));
			obj.ReTr = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index ReTr on a nil value");
		}
	}

	/// <summary>
	/// luaL_checknumber raises a Lua error for a non-number. The double is narrowed to float with
	/// no range check, so 0.3 is stored as the nearest float, about 0.30000001, and a negative
	/// value is stored as given.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_DurationThreshold(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Brivolio.UGUIEventListener obj = (Brivolio.UGUIEventListener)o;
			float arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.DurationThreshold = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index DurationThreshold on a nil value");
		}
	}

	/// <summary>
	/// Applies a Lua += or -= to the OnLongPress event. Slot 1 must be a listener. If slot 2 is not
	/// userdata, the call is rejected with the += or -= message, so assigning a plain function to
	/// the event never subscribes it. The EventObject's op chooses Add or Sub; any other op leaves
	/// the event unchanged and still returns 0.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_OnLongPress(System.IntPtr L)
	{
		try
		{
			Brivolio.UGUIEventListener obj = (Brivolio.UGUIEventListener)LuaInterface.ToLua.CheckObject(L, 1, typeof(Brivolio.UGUIEventListener));
			LuaInterface.EventObject op = null;

			if (LuaInterface.LuaDLL.lua_isuserdata(L, 2) != 0)
			{
				// lua_isuserdata accepts any userdata, so a userdata that is not an EventObject
				// fails in this cast and is reported through the catch.
				op = (LuaInterface.EventObject)LuaInterface.ToLua.ToObject(L, 2);
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "The event 'Brivolio.UGUIEventListener.OnLongPress' can only appear on the left hand side of += or -= when used outside of the type 'Brivolio.UGUIEventListener'");
			}

			if (op.op == LuaInterface.EventOp.Add)
			{
				// op.func is cast to the event's exact Action type. A delegate of another type
				// throws InvalidCastException, which the catch below reports.
				System.Action<Brivolio.UGUIEventListener> ev = (System.Action<Brivolio.UGUIEventListener>)op.func;
				obj.OnLongPress += ev;
			}
			else if (op.op == LuaInterface.EventOp.Sub)
			{
				System.Action<Brivolio.UGUIEventListener> ev = (System.Action<Brivolio.UGUIEventListener>)op.func;
				// Removal matches by delegate equality. If op.func equals no handler that was
				// added earlier, -= leaves the event unchanged.
				obj.OnLongPress -= ev;
			}

			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Applies a Lua += or -= to OnPressUpdate, whose handlers take the listener and a float. It
	/// follows the same userdata check, op dispatch and cast as set_OnLongPress.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_OnPressUpdate(System.IntPtr L)
	{
		try
		{
			Brivolio.UGUIEventListener obj = (Brivolio.UGUIEventListener)LuaInterface.ToLua.CheckObject(L, 1, typeof(Brivolio.UGUIEventListener));
			LuaInterface.EventObject op = null;

			if (LuaInterface.LuaDLL.lua_isuserdata(L, 2) != 0)
			{
				op = (LuaInterface.EventObject)LuaInterface.ToLua.ToObject(L, 2);
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "The event 'Brivolio.UGUIEventListener.OnPressUpdate' can only appear on the left hand side of += or -= when used outside of the type 'Brivolio.UGUIEventListener'");
			}

			if (op.op == LuaInterface.EventOp.Add)
			{
				System.Action<Brivolio.UGUIEventListener, float> ev = (System.Action<Brivolio.UGUIEventListener, float>)op.func;
				// A handler added here must already be an Action of UGUIEventListener and float; a
				// Lua function of another delegate type fails the cast.
				obj.OnPressUpdate += ev;
			}
			else if (op.op == LuaInterface.EventOp.Sub)
			{
				System.Action<Brivolio.UGUIEventListener, float> ev = (System.Action<Brivolio.UGUIEventListener, float>)op.func;
				obj.OnPressUpdate -= ev;
			}

			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Builds a BaseDelegate from Lua. Slot 1 must be a Lua function. With exactly one argument,
	/// the delegate is created from that function alone. With two or more, slot 2 must be a table
	/// and is passed to Create as self, and any arguments past the second are ignored. One delegate
	/// value is returned to Lua.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int Brivolio_UGUIEventListener_BaseDelegate(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction func = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			// A count of zero cannot reach this test, because CheckLuaFunction on slot 1 has
			// already raised an error.
			if (count == 1)
			{
				System.Delegate ret = LuaInterface.DelegateTraits<Brivolio.UGUIEventListener.BaseDelegate>.Create(func);
				LuaInterface.ToLua.Push(L, ret);
			}
			else
			{
				// CheckLuaTable raises an error when slot 2 is not a table, so a second argument
				// of another type is rejected rather than ignored.
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate ret = LuaInterface.DelegateTraits<Brivolio.UGUIEventListener.BaseDelegate>.Create(func, self);
				LuaInterface.ToLua.Push(L, ret);
			}

			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Works like the BaseDelegate factory but produces a PointerDelegate, the type the onClick,
	/// onDown, onDrag and other pointer setters expect in slot 2.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int Brivolio_UGUIEventListener_PointerDelegate(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction func = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate ret = LuaInterface.DelegateTraits<Brivolio.UGUIEventListener.PointerDelegate>.Create(func);
				LuaInterface.ToLua.Push(L, ret);
			}
			else
			{
				// With a self table, Create receives both the function and the table, so the
				// delegate carries that table.
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate ret = LuaInterface.DelegateTraits<Brivolio.UGUIEventListener.PointerDelegate>.Create(func, self);
				LuaInterface.ToLua.Push(L, ret);
			}

			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
}
