/// <summary>
/// Exposes UnityEngine.UI.DefaultControls to Lua through two wrapper classes. Each Register call
/// opens a class or static library on the LuaState, binds C# callbacks under Lua names, and closes
/// it. It must run before any Lua script uses these names. The first class lets Lua build a
/// DefaultControls.Resources value and read or assign its seven Sprite fields. The second exposes
/// eleven factory functions that each take such a Resources value and return a new GameObject.
/// Every callback reads its arguments from the Lua stack by slot index, pushes its results, and
/// routes any exception through toluaL_exception.
/// </summary>
public class UnityEngine_UI_DefaultControls_ResourcesWrap
{
	/// <summary>
	/// Registers Resources with a null base type. Every RegFunction and RegVar call must sit
	/// between BeginClass and EndClass, so that it attaches to this class and not to whatever is
	/// registered next.
	/// </summary>
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.UI.DefaultControls.Resources), null);
		// New reads nothing from the stack, so Lua arguments passed to it are ignored and every
		// Sprite field starts at its default.
		L.RegFunction("New", _CreateUnityEngine_UI_DefaultControls_Resources);
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		// Each RegVar pairs a getter with a setter, so Lua can read r.standard and assign
		// r.standard = s as plain field access on the same name.
		L.RegVar("standard", get_standard, set_standard);
		L.RegVar("background", get_background, set_background);
		L.RegVar("inputField", get_inputField, set_inputField);
		L.RegVar("knob", get_knob, set_knob);
		L.RegVar("checkmark", get_checkmark, set_checkmark);
		L.RegVar("dropdown", get_dropdown, set_dropdown);
		L.RegVar("mask", get_mask, set_mask);
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateUnityEngine_UI_DefaultControls_Resources(System.IntPtr L)
	{
		// Returns 1 because exactly one value, the new Resources, is left on the stack for Lua.
		LuaInterface.ToLua.PushValue(L, new UnityEngine.UI.DefaultControls.Resources());
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_standard(System.IntPtr L)
	{
		// o is declared outside the try so the catch can pass toluaL_exception whatever was read
		// from slot 1, or null if ToObject itself threw.
		object o = null;

		try
		{
			// Slot 1 holds the receiver the field was indexed on. If Lua indexed a nil value, the
			// cast or field read on the next line throws, and the catch reports the nil-index
			// message.
			o = LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.Sprite ret = ((UnityEngine.UI.DefaultControls.Resources)o).standard;
			LuaInterface.ToLua.PushSealed(L, ret);
			// One result, the Sprite, is pushed, so the getter returns 1.
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index standard on a nil value");
		}
	}

	/// <summary>
	/// Same read, cast, push and return-1 sequence as get_standard; only the field and the error
	/// text differ. The remaining getters follow it too.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_background(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.Sprite ret = ((UnityEngine.UI.DefaultControls.Resources)o).background;
			LuaInterface.ToLua.PushSealed(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index background on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_inputField(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.Sprite ret = ((UnityEngine.UI.DefaultControls.Resources)o).inputField;
			LuaInterface.ToLua.PushSealed(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index inputField on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_knob(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.Sprite ret = ((UnityEngine.UI.DefaultControls.Resources)o).knob;
			LuaInterface.ToLua.PushSealed(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index knob on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_checkmark(System.IntPtr L)
	{
		object o = null;

		try
		{
			// The field read here is checkmark; any failure, including a nil receiver, lands in
			// the catch with the checkmark message.
			o = LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.Sprite ret = ((UnityEngine.UI.DefaultControls.Resources)o).checkmark;
			LuaInterface.ToLua.PushSealed(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index checkmark on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_dropdown(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.Sprite ret = ((UnityEngine.UI.DefaultControls.Resources)o).dropdown;
			LuaInterface.ToLua.PushSealed(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index dropdown on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_mask(System.IntPtr L)
	{
		object o = null;

		try
		{
			// As in the other getters, slot 1 must hold a Resources value, otherwise the cast
			// throws and the mask message is reported.
			o = LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.Sprite ret = ((UnityEngine.UI.DefaultControls.Resources)o).mask;
			LuaInterface.ToLua.PushSealed(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index mask on a nil value");
		}
	}

	/// <summary>
	/// Setter for standard. For r.standard = s, Lua passes the receiver in slot 1 and the new value
	/// in slot 2.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_standard(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.UI.DefaultControls.Resources obj = (UnityEngine.UI.DefaultControls.Resources)o;
			// Slot 2 is checked against Sprite before anything is assigned, so a wrong-typed value
			// aborts the call and leaves the field unchanged.
			UnityEngine.Sprite arg0 = (UnityEngine.Sprite)LuaInterface.ToLua.CheckObject(L, 2, typeof(UnityEngine.Sprite));
			obj.standard = arg0;
			// Resources is a struct, so the cast above produced a copy. SetBack writes the updated
			// copy into slot 1 so that the Lua-side value sees the assignment; without this step
			// the change would be lost.
			LuaInterface.ToLua.SetBack(L, 1, obj);        
			// Returns 0 because an assignment gives no results to Lua.
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index standard on a nil value");
		}
	}

	/// <summary>
	/// Same read, check, assign and write-back sequence as set_standard, applied to background. The
	/// setters below repeat it for their own fields.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_background(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.UI.DefaultControls.Resources obj = (UnityEngine.UI.DefaultControls.Resources)o;
			UnityEngine.Sprite arg0 = (UnityEngine.Sprite)LuaInterface.ToLua.CheckObject(L, 2, typeof(UnityEngine.Sprite));
			obj.background = arg0;
			// Without this write-back the new background would stay only in the local copy.
			LuaInterface.ToLua.SetBack(L, 1, obj);        
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index background on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_inputField(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.UI.DefaultControls.Resources obj = (UnityEngine.UI.DefaultControls.Resources)o;
			UnityEngine.Sprite arg0 = (UnityEngine.Sprite)LuaInterface.ToLua.CheckObject(L, 2, typeof(UnityEngine.Sprite));
			obj.inputField = arg0;
			// The write-back to slot 1 is what makes the new inputField visible to Lua.
			LuaInterface.ToLua.SetBack(L, 1, obj);        
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index inputField on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_knob(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.UI.DefaultControls.Resources obj = (UnityEngine.UI.DefaultControls.Resources)o;
			UnityEngine.Sprite arg0 = (UnityEngine.Sprite)LuaInterface.ToLua.CheckObject(L, 2, typeof(UnityEngine.Sprite));
			obj.knob = arg0;
			// The updated knob reaches Lua only through this write-back.
			LuaInterface.ToLua.SetBack(L, 1, obj);        
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index knob on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_checkmark(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.UI.DefaultControls.Resources obj = (UnityEngine.UI.DefaultControls.Resources)o;
			UnityEngine.Sprite arg0 = (UnityEngine.Sprite)LuaInterface.ToLua.CheckObject(L, 2, typeof(UnityEngine.Sprite));
			obj.checkmark = arg0;
			// The write-back publishes the new checkmark to the Lua-held value.
			LuaInterface.ToLua.SetBack(L, 1, obj);        
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index checkmark on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_dropdown(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.UI.DefaultControls.Resources obj = (UnityEngine.UI.DefaultControls.Resources)o;
			UnityEngine.Sprite arg0 = (UnityEngine.Sprite)LuaInterface.ToLua.CheckObject(L, 2, typeof(UnityEngine.Sprite));
			obj.dropdown = arg0;
			// The write-back is required here as in every other setter, or the dropdown assignment
			// is discarded.
			LuaInterface.ToLua.SetBack(L, 1, obj);        
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index dropdown on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_mask(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.UI.DefaultControls.Resources obj = (UnityEngine.UI.DefaultControls.Resources)o;
			UnityEngine.Sprite arg0 = (UnityEngine.Sprite)LuaInterface.ToLua.CheckObject(L, 2, typeof(UnityEngine.Sprite));
			obj.mask = arg0;
			// Last setter: the mask assignment becomes visible only after SetBack.
			LuaInterface.ToLua.SetBack(L, 1, obj);        
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index mask on a nil value");
		}
	}
}

public class UnityEngine_UI_DefaultControlsWrap
{
	/// <summary>
	/// Opens a static library named DefaultControls. Its functions are called on the library table
	/// itself, with no instance or constructor, and EndStaticLibs must close the block.
	/// </summary>
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginStaticLibs("DefaultControls");
		L.RegFunction("CreatePanel", CreatePanel);
		L.RegFunction("CreateButton", CreateButton);
		L.RegFunction("CreateText", CreateText);
		L.RegFunction("CreateImage", CreateImage);
		L.RegFunction("CreateRawImage", CreateRawImage);
		L.RegFunction("CreateSlider", CreateSlider);
		L.RegFunction("CreateScrollbar", CreateScrollbar);
		L.RegFunction("CreateToggle", CreateToggle);
		L.RegFunction("CreateInputField", CreateInputField);
		L.RegFunction("CreateDropdown", CreateDropdown);
		L.RegFunction("CreateScrollView", CreateScrollView);
		L.EndStaticLibs();
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int CreatePanel(System.IntPtr L)
	{
		try
		{
			// Exactly one argument is required. A call with zero or two arguments fails here,
			// before any GameObject is created.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// StackTraits<Resources>.Check converts slot 1 to a Resources value, for example one
			// built with New, and the factory builds the panel from it.
			UnityEngine.GameObject o = UnityEngine.UI.DefaultControls.CreatePanel(LuaInterface.StackTraits<UnityEngine.UI.DefaultControls.Resources>.Check(L, 1));
			// The created GameObject is the single result, hence the return of 1.
			LuaInterface.ToLua.PushSealed(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			// Unlike the field accessors, this passes no receiver or message, because the call has
			// no instance to index.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int CreateButton(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// Same one-argument check and single GameObject result as CreatePanel; only the
			// factory called differs, here and in every function below.
			UnityEngine.GameObject o = UnityEngine.UI.DefaultControls.CreateButton(LuaInterface.StackTraits<UnityEngine.UI.DefaultControls.Resources>.Check(L, 1));
			LuaInterface.ToLua.PushSealed(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int CreateText(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			UnityEngine.GameObject o = UnityEngine.UI.DefaultControls.CreateText(LuaInterface.StackTraits<UnityEngine.UI.DefaultControls.Resources>.Check(L, 1));
			LuaInterface.ToLua.PushSealed(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int CreateImage(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			UnityEngine.GameObject o = UnityEngine.UI.DefaultControls.CreateImage(LuaInterface.StackTraits<UnityEngine.UI.DefaultControls.Resources>.Check(L, 1));
			LuaInterface.ToLua.PushSealed(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int CreateRawImage(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			UnityEngine.GameObject o = UnityEngine.UI.DefaultControls.CreateRawImage(LuaInterface.StackTraits<UnityEngine.UI.DefaultControls.Resources>.Check(L, 1));
			LuaInterface.ToLua.PushSealed(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int CreateSlider(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// An argument that is not a Resources value fails the Check on this line, and no
			// slider is created.
			UnityEngine.GameObject o = UnityEngine.UI.DefaultControls.CreateSlider(LuaInterface.StackTraits<UnityEngine.UI.DefaultControls.Resources>.Check(L, 1));
			LuaInterface.ToLua.PushSealed(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int CreateScrollbar(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			UnityEngine.GameObject o = UnityEngine.UI.DefaultControls.CreateScrollbar(LuaInterface.StackTraits<UnityEngine.UI.DefaultControls.Resources>.Check(L, 1));
			LuaInterface.ToLua.PushSealed(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int CreateToggle(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			UnityEngine.GameObject o = UnityEngine.UI.DefaultControls.CreateToggle(LuaInterface.StackTraits<UnityEngine.UI.DefaultControls.Resources>.Check(L, 1));
			LuaInterface.ToLua.PushSealed(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int CreateInputField(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// The input field GameObject is built from the sprites in the Resources argument.
			UnityEngine.GameObject o = UnityEngine.UI.DefaultControls.CreateInputField(LuaInterface.StackTraits<UnityEngine.UI.DefaultControls.Resources>.Check(L, 1));
			LuaInterface.ToLua.PushSealed(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int CreateDropdown(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			UnityEngine.GameObject o = UnityEngine.UI.DefaultControls.CreateDropdown(LuaInterface.StackTraits<UnityEngine.UI.DefaultControls.Resources>.Check(L, 1));
			LuaInterface.ToLua.PushSealed(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int CreateScrollView(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// Last factory: it follows the same check, create, push and return-1 sequence.
			UnityEngine.GameObject o = UnityEngine.UI.DefaultControls.CreateScrollView(LuaInterface.StackTraits<UnityEngine.UI.DefaultControls.Resources>.Check(L, 1));
			LuaInterface.ToLua.PushSealed(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
}
