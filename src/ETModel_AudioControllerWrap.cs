/*
 * Binds ETModel.AudioController into Lua as a class deriving from MonoBehaviour, exposing its
 * playback methods, an equality operator, string conversion and five read/write properties.
 * Register must be called on the LuaState first. After that, Lua method calls land in the static
 * callbacks below, which read self from stack slot 1 and any further arguments from later slots.
 * Overloaded C# methods are resolved by argument count, as in Play and Stop, or by the Lua type of
 * the second argument, as in Pause. Getters push one value and return 1, setters and void calls
 * return 0, and failures are raised as Lua errors.
 */
using System;
using LuaInterface;

public class ETModel_AudioControllerWrap
{
	public static void Register(LuaState L)
	{
		// Passing MonoBehaviour as the base links this class to the base class binding for
		// inherited members. BeginClass and EndClass must bracket every registration.
		L.BeginClass(typeof(ETModel.AudioController), typeof(UnityEngine.MonoBehaviour));
		L.RegFunction("Play", Play);
		L.RegFunction("StopAndRelease", StopAndRelease);
		L.RegFunction("Stop", Stop);
		L.RegFunction("Pause", Pause);
		L.RegFunction("UnPause", UnPause);
		L.RegFunction("StopWithoutReleaseClip", StopWithoutReleaseClip);
		L.RegFunction("PlayWithClip", PlayWithClip);
		// __eq and __tostring are Lua metamethods, so == between two controllers in Lua runs
		// op_Equality, and tostring(controller) runs ToLua.op_ToString.
		L.RegFunction("__eq", op_Equality);
		L.RegFunction("__tostring", ToLua.op_ToString);
		// Each RegVar pairs a getter with a setter, so reading controller.AudioName in Lua calls
		// get_AudioName and assigning it calls set_AudioName.
		L.RegVar("AudioSource", get_AudioSource, set_AudioSource);
		L.RegVar("AudioName", get_AudioName, set_AudioName);
		L.RegVar("SoundsType", get_SoundsType, set_SoundsType);
		L.RegVar("ReleaseAction", get_ReleaseAction, set_ReleaseAction);
		L.RegVar("NeedStopBeforePlay", get_NeedStopBeforePlay, set_NeedStopBeforePlay);
		L.EndClass();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Play(IntPtr L)
	{
		try
		{
			// The count includes self, because a Lua call like ctrl:Play(name, clip, type) passes
			// ctrl as the first argument. That call gives 4 and takes the first branch.
			int count = LuaDLL.lua_gettop(L);

			if (count == 4)
			{
				ETModel.AudioController obj = (ETModel.AudioController)ToLua.CheckObject<ETModel.AudioController>(L, 1);
				System.String name = ToLua.CheckString(L, 2);
				UnityEngine.AudioClip clip = (UnityEngine.AudioClip)ToLua.CheckObject(L, 3, typeof(UnityEngine.AudioClip));
				ETModel.SoundType audioType = (ETModel.SoundType)ToLua.CheckObject(L, 4, typeof(ETModel.SoundType));
				// With four arguments, volume defaults to 1f and the final flag to false. The
				// five-argument branch also passes false for the flag.
				obj.Play(name, clip, audioType, 1f, false);
				return 0;
			}
			else if (count == 5)
			{
				ETModel.AudioController obj = (ETModel.AudioController)ToLua.CheckObject<ETModel.AudioController>(L, 1);
				System.String name = ToLua.CheckString(L, 2);
				UnityEngine.AudioClip clip = (UnityEngine.AudioClip)ToLua.CheckObject(L, 3, typeof(UnityEngine.AudioClip));
				ETModel.SoundType audioType = (ETModel.SoundType)ToLua.CheckObject(L, 4, typeof(ETModel.SoundType));
				// luaL_checknumber returns a double, which is narrowed to float here. A non-number
				// raises a Lua error.
				System.Single volume = (float)LuaDLL.luaL_checknumber(L, 5);
				obj.Play(name, clip, audioType, volume, false);
				return 0;
			}
			else if (count == 6)
			{
				ETModel.AudioController obj = (ETModel.AudioController)ToLua.CheckObject<ETModel.AudioController>(L, 1);
				System.String name = ToLua.CheckString(L, 2);
				UnityEngine.AudioClip clip = (UnityEngine.AudioClip)ToLua.CheckObject(L, 3, typeof(UnityEngine.AudioClip));
				ETModel.SoundType audioType = (ETModel.SoundType)ToLua.CheckObject(L, 4, typeof(ETModel.SoundType));
				System.Single volume = (float)LuaDLL.luaL_checknumber(L, 5);
				// Only the six-argument form lets Lua set the final boolean. luaL_checkboolean
				// raises an error for a non-boolean value.
				System.Boolean needStop = LuaDLL.luaL_checkboolean(L, 6);
				obj.Play(name, clip, audioType, volume, needStop);
				return 0;
			}
			return LuaDLL.luaL_throw(L, "invalid arguments to method: ETModel.AudioController.Play");
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int StopAndRelease(IntPtr L)
	{
		try
		{
			// Exactly one argument, the controller itself, is required. The boolean result is
			// pushed so the Lua call returns it.
			ToLua.CheckArgsCount(L, 1);
			ETModel.AudioController obj = (ETModel.AudioController)ToLua.CheckObject<ETModel.AudioController>(L, 1);
			System.Boolean o = obj.StopAndRelease();
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Stop(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// Count 1 means only self was passed, so the parameterless Stop runs. Count 2 adds a
			// name string and calls Stop(name), as in ctrl:Stop(name).
			if (count == 1)
			{
				ETModel.AudioController obj = (ETModel.AudioController)ToLua.CheckObject<ETModel.AudioController>(L, 1);
				System.Boolean o = obj.Stop();
				LuaDLL.lua_pushboolean(L, o);
				return 1;
			}
			else if (count == 2)
			{
				ETModel.AudioController obj = (ETModel.AudioController)ToLua.CheckObject<ETModel.AudioController>(L, 1);
				System.String name = ToLua.CheckString(L, 2);
				System.Boolean o = obj.Stop(name);
				LuaDLL.lua_pushboolean(L, o);
				return 1;
			}
			return LuaDLL.luaL_throw(L, "invalid arguments to method: ETModel.AudioController.Stop");
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Pause(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// Both overloads take two arguments, so the Lua type of the second one decides: a
			// string selects Pause(string) and a boolean selects Pause(bool). The string check
			// runs first. Because the type is already verified, each branch reads the value with
			// ToString or lua_toboolean rather than a checking call.
			if (count == 2 && TypeChecker.CheckTypes<System.String>(L, 2))
			{
				ETModel.AudioController obj = (ETModel.AudioController)ToLua.CheckObject<ETModel.AudioController>(L, 1);
				System.String audioName = ToLua.ToString(L, 2);
				System.Boolean o = obj.Pause(audioName);
				LuaDLL.lua_pushboolean(L, o);
				return 1;
			}
			else if (count == 2 && TypeChecker.CheckTypes<System.Boolean>(L, 2))
			{
				ETModel.AudioController obj = (ETModel.AudioController)ToLua.CheckObject<ETModel.AudioController>(L, 1);
				System.Boolean includeNotPlaying = LuaDLL.lua_toboolean(L, 2);
				System.Boolean o = obj.Pause(includeNotPlaying);
				LuaDLL.lua_pushboolean(L, o);
				return 1;
			}
			// Any other count or second-argument type, such as a number, ends here as a Lua error.
			return LuaDLL.luaL_throw(L, "invalid arguments to method: ETModel.AudioController.Pause");
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int UnPause(IntPtr L)
	{
		try
		{
			// UnPause has a single overload, so the count is fixed at two: self plus the audio
			// name.
			ToLua.CheckArgsCount(L, 2);
			ETModel.AudioController obj = (ETModel.AudioController)ToLua.CheckObject<ETModel.AudioController>(L, 1);
			System.String audioName = ToLua.CheckString(L, 2);
			System.Boolean o = obj.UnPause(audioName);
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int StopWithoutReleaseClip(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			ETModel.AudioController obj = (ETModel.AudioController)ToLua.CheckObject<ETModel.AudioController>(L, 1);
			System.Boolean o = obj.StopWithoutReleaseClip();
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int PlayWithClip(IntPtr L)
	{
		try
		{
			// Like StopWithoutReleaseClip above, this takes only self and hands the boolean back
			// to Lua as its single return value.
			ToLua.CheckArgsCount(L, 1);
			ETModel.AudioController obj = (ETModel.AudioController)ToLua.CheckObject<ETModel.AudioController>(L, 1);
			System.Boolean o = obj.PlayWithClip();
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int op_Equality(IntPtr L)
	{
		try
		{
			// Both operands are cast to UnityEngine.Object, so the comparison uses Unity's
			// overloaded ==, under which a destroyed object compares equal to null.
			ToLua.CheckArgsCount(L, 2);
			UnityEngine.Object obj1 = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object obj2 = (UnityEngine.Object)ToLua.ToObject(L, 2);
			bool o = obj1 == obj2;
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_AudioSource(IntPtr L)
	{
		// o is declared outside the try so the catch can pass it to toluaL_exception along with
		// the nil-index message. That lets the error tell a nil self apart from other failures.
		object o = null;

		try
		{
			// ToObject reads self without a type check. The cast throws if slot 1 holds another
			// type, the member access throws if it is nil, and the catch turns either into a Lua
			// error.
			o = ToLua.ToObject(L, 1);
			UnityEngine.AudioSource ret = ((ETModel.AudioController)o).AudioSource;
			// PushSealed pushes the AudioSource as its declared type, without looking up a runtime
			// subtype.
			ToLua.PushSealed(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index AudioSource on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_AudioName(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			System.String ret = ((ETModel.AudioController)o).AudioName;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index AudioName on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_SoundsType(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ETModel.SoundType ret = ((ETModel.AudioController)o).SoundsType;
			// SoundType goes through the general ToLua.Push, and set_SoundsType reads it back with
			// CheckObject and a cast.
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index SoundsType on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_ReleaseAction(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			System.Action ret = ((ETModel.AudioController)o).ReleaseAction;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index ReleaseAction on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_NeedStopBeforePlay(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			System.Boolean ret = ((ETModel.AudioController)o).NeedStopBeforePlay;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index NeedStopBeforePlay on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_AudioSource(IntPtr L)
	{
		object o = null;

		try
		{
			// Setters follow the getter pattern: self comes from slot 1 unchecked, the new value
			// comes from slot 2 checked against the property type, and nothing is pushed back.
			o = ToLua.ToObject(L, 1);
			ETModel.AudioController obj = (ETModel.AudioController)o;
			// CheckObject with typeof(AudioSource) raises a Lua error if slot 2 holds a different
			// type.
			UnityEngine.AudioSource arg0 = (UnityEngine.AudioSource)ToLua.CheckObject(L, 2, typeof(UnityEngine.AudioSource));
			obj.AudioSource = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index AudioSource on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_AudioName(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ETModel.AudioController obj = (ETModel.AudioController)o;
			System.String arg0 = ToLua.CheckString(L, 2);
			obj.AudioName = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index AudioName on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_SoundsType(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ETModel.AudioController obj = (ETModel.AudioController)o;
			ETModel.SoundType arg0 = (ETModel.SoundType)ToLua.CheckObject(L, 2, typeof(ETModel.SoundType));
			obj.SoundsType = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index SoundsType on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_ReleaseAction(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ETModel.AudioController obj = (ETModel.AudioController)o;
			// CheckDelegate turns the Lua value in slot 2 into a System.Action, so a Lua function
			// can be stored in ReleaseAction.
			System.Action arg0 = (System.Action)(ToLua.CheckDelegate<System.Action>(L, 2));
			obj.ReleaseAction = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index ReleaseAction on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_NeedStopBeforePlay(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ETModel.AudioController obj = (ETModel.AudioController)o;
			// luaL_checkboolean raises a Lua error unless slot 2 holds a boolean.
			System.Boolean arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.NeedStopBeforePlay = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index NeedStopBeforePlay on a nil value");
		}
	}
}
