/*
 * Exposes ETModel.ActionHelper to Lua as a static library named ActionHelper, so Lua scripts can
 * attach and detach handlers on Unity UI events and register scene load and unload callbacks.
 * Register must run against a LuaState before Lua can call any of the four entry points. Each
 * entry point reads its arguments off the Lua stack, picks the matching C# overload by argument
 * types, and forwards the call. Any C# exception is turned into a Lua error through
 * toluaL_exception.
 */
using System;
using LuaInterface;

public class ETModel_ActionHelperWrap
{
	/// <summary>
	/// Registers the four functions as a static library. BeginStaticLibs and EndStaticLibs must
	/// bracket the RegFunction calls, and Lua sees the string names, not the C# method names.
	/// </summary>
	public static void Register(LuaState L)
	{
		L.BeginStaticLibs("ActionHelper");
		L.RegFunction("Add", Add);
		L.RegFunction("Remove", Remove);
		L.RegFunction("SceneLoaded", SceneLoaded);
		L.RegFunction("SceneUnLoaded", SceneUnLoaded);
		L.EndStaticLibs();
	}

	/// <summary>
	/// The attribute lets native Lua call this static method. Every entry point here returns the
	/// number of values it pushed, so zero means the Lua call yields nothing.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Add(IntPtr L)
	{
		try
		{
			// lua_gettop gives the argument count, so a call such as ActionHelper.Add(event,
			// handler) from Lua gives 2.
			int count = LuaDLL.lua_gettop(L);

			// CheckTypes compares the values in stack slots 1 and 2 with the two type arguments.
			// Branches are tried top to bottom and the first event/delegate pair that fits wins.
			// SubmitEvent and OnChangeEvent both pair with Action<string>, so only the event's
			// type tells them apart.
			if (count == 2 && TypeChecker.CheckTypes<UnityEngine.UI.Button.ButtonClickedEvent, System.Action>(L, 1))
			{
				UnityEngine.UI.Button.ButtonClickedEvent buttonEvent = (UnityEngine.UI.Button.ButtonClickedEvent)ToLua.ToObject(L, 1);
				System.Action e = (System.Action)ToLua.ToObject(L, 2);
				ETModel.ActionHelper.Add(buttonEvent, e);
				return 0;
			}
			else if (count == 2 && TypeChecker.CheckTypes<UnityEngine.UI.InputField.SubmitEvent, System.Action<System.String>>(L, 1))
			{
				UnityEngine.UI.InputField.SubmitEvent inputFieldSubmitEvent = (UnityEngine.UI.InputField.SubmitEvent)ToLua.ToObject(L, 1);
				System.Action<System.String> e = (System.Action<System.String>)ToLua.ToObject(L, 2);
				ETModel.ActionHelper.Add(inputFieldSubmitEvent, e);
				return 0;
			}
			else if (count == 2 && TypeChecker.CheckTypes<UnityEngine.UI.Toggle.ToggleEvent, System.Action<System.Boolean>>(L, 1))
			{
				UnityEngine.UI.Toggle.ToggleEvent toggleEvent = (UnityEngine.UI.Toggle.ToggleEvent)ToLua.ToObject(L, 1);
				System.Action<System.Boolean> e = (System.Action<System.Boolean>)ToLua.ToObject(L, 2);
				ETModel.ActionHelper.Add(toggleEvent, e);
				return 0;
			}
			else if (count == 2 && TypeChecker.CheckTypes<UnityEngine.UI.InputField.OnChangeEvent, System.Action<System.String>>(L, 1))
			{
				UnityEngine.UI.InputField.OnChangeEvent onChangedEvent = (UnityEngine.UI.InputField.OnChangeEvent)ToLua.ToObject(L, 1);
				System.Action<System.String> e = (System.Action<System.String>)ToLua.ToObject(L, 2);
				ETModel.ActionHelper.Add(onChangedEvent, e);
				return 0;
			}
			else if (count == 2 && TypeChecker.CheckTypes<UnityEngine.UI.Dropdown.DropdownEvent, System.Action<System.Int32>>(L, 1))
			{
				UnityEngine.UI.Dropdown.DropdownEvent dropdownEvent = (UnityEngine.UI.Dropdown.DropdownEvent)ToLua.ToObject(L, 1);
				System.Action<System.Int32> e = (System.Action<System.Int32>)ToLua.ToObject(L, 2);
				ETModel.ActionHelper.Add(dropdownEvent, e);
				return 0;
			}
			else if (count == 2 && TypeChecker.CheckTypes<UnityEngine.UI.CustomDropdown.CustomDropdownEvent, System.Action<System.Int32>>(L, 1))
			{
				UnityEngine.UI.CustomDropdown.CustomDropdownEvent customDropdownEvent = (UnityEngine.UI.CustomDropdown.CustomDropdownEvent)ToLua.ToObject(L, 1);
				System.Action<System.Int32> e = (System.Action<System.Int32>)ToLua.ToObject(L, 2);
				ETModel.ActionHelper.Add(customDropdownEvent, e);
				return 0;
			}
			// Reached when the count is not 2 or no pair matches. It raises a Lua error with this
			// message instead of returning normally.
			return LuaDLL.luaL_throw(L, "invalid arguments to method: ETModel.ActionHelper.Add");
		}
		catch (Exception e)
		{
			// Any exception from the casts or from ActionHelper.Add becomes a Lua error here.
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Remove(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// Uses the same type-based dispatch as Add, trying each listed event/delegate pair in
			// order before forwarding to ActionHelper.Remove.
			if (count == 2 && TypeChecker.CheckTypes<UnityEngine.UI.Button.ButtonClickedEvent, System.Action>(L, 1))
			{
				UnityEngine.UI.Button.ButtonClickedEvent buttonEvent = (UnityEngine.UI.Button.ButtonClickedEvent)ToLua.ToObject(L, 1);
				System.Action e = (System.Action)ToLua.ToObject(L, 2);
				ETModel.ActionHelper.Remove(buttonEvent, e);
				return 0;
			}
			else if (count == 2 && TypeChecker.CheckTypes<UnityEngine.UI.InputField.SubmitEvent, System.Action<System.String>>(L, 1))
			{
				UnityEngine.UI.InputField.SubmitEvent inputFieldSubmitEvent = (UnityEngine.UI.InputField.SubmitEvent)ToLua.ToObject(L, 1);
				System.Action<System.String> e = (System.Action<System.String>)ToLua.ToObject(L, 2);
				ETModel.ActionHelper.Remove(inputFieldSubmitEvent, e);
				return 0;
			}
			else if (count == 2 && TypeChecker.CheckTypes<UnityEngine.UI.Toggle.ToggleEvent, System.Action<System.Boolean>>(L, 1))
			{
				UnityEngine.UI.Toggle.ToggleEvent toggleEvent = (UnityEngine.UI.Toggle.ToggleEvent)ToLua.ToObject(L, 1);
				System.Action<System.Boolean> e = (System.Action<System.Boolean>)ToLua.ToObject(L, 2);
				ETModel.ActionHelper.Remove(toggleEvent, e);
				return 0;
			}
			else if (count == 2 && TypeChecker.CheckTypes<UnityEngine.UI.Dropdown.DropdownEvent, System.Action<System.Int32>>(L, 1))
			{
				UnityEngine.UI.Dropdown.DropdownEvent dropdownEvent = (UnityEngine.UI.Dropdown.DropdownEvent)ToLua.ToObject(L, 1);
				System.Action<System.Int32> e = (System.Action<System.Int32>)ToLua.ToObject(L, 2);
				ETModel.ActionHelper.Remove(dropdownEvent, e);
				return 0;
			}
			else if (count == 2 && TypeChecker.CheckTypes<UnityEngine.UI.CustomDropdown.CustomDropdownEvent, System.Action<System.Int32>>(L, 1))
			{
				UnityEngine.UI.CustomDropdown.CustomDropdownEvent customDropdownEvent = (UnityEngine.UI.CustomDropdown.CustomDropdownEvent)ToLua.ToObject(L, 1);
				System.Action<System.Int32> e = (System.Action<System.Int32>)ToLua.ToObject(L, 2);
				ETModel.ActionHelper.Remove(customDropdownEvent, e);
				return 0;
			}
			return LuaDLL.luaL_throw(L, "invalid arguments to method: ETModel.ActionHelper.Remove");
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SceneLoaded(IntPtr L)
	{
		try
		{
			// CheckArgsCount raises a Lua error unless exactly one argument was passed.
			// CheckDelegate converts that argument into an Action<Scene, LoadSceneMode> before it
			// reaches ActionHelper.SceneLoaded.
			ToLua.CheckArgsCount(L, 1);
			ETModel.ActionHelper.SceneLoaded((System.Action<UnityEngine.SceneManagement.Scene, UnityEngine.SceneManagement.LoadSceneMode>)(ToLua.CheckDelegate<System.Action<UnityEngine.SceneManagement.Scene, UnityEngine.SceneManagement.LoadSceneMode>>(L, 1)));
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SceneUnLoaded(IntPtr L)
	{
		try
		{
			// Same shape as SceneLoaded, but the delegate takes only a Scene.
			ToLua.CheckArgsCount(L, 1);
			ETModel.ActionHelper.SceneUnLoaded((System.Action<UnityEngine.SceneManagement.Scene>)(ToLua.CheckDelegate<System.Action<UnityEngine.SceneManagement.Scene>>(L, 1)));
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}
