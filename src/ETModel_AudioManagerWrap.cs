/*
 * Exposes the AudioManager to Lua as a class whose parent is Singleton<AudioManager>, so Lua code
 * can play, pause and stop sounds and can read or set mute flags and volumes. Register binds each
 * Lua name to a static callback. Every callback reads its arguments from the Lua stack, calls the
 * matching AudioManager member, pushes any result back and returns the number of values it pushed.
 * Methods with optional trailing arguments pick an overload by stack size and fill the missing
 * ones with fixed defaults. Exceptions inside a callback become Lua errors instead of escaping
 * into native code.
 */
using UnityEngine;
using LuaInterface;
using System;

public class ETModel_AudioManagerWrap
{
	public static void Register(LuaState L)
	{
		// Giving the singleton type as parent lets Lua resolve members not registered here through
		// the base class's bindings.
		L.BeginClass(typeof(ETModel.AudioManager), typeof(Eldeto.Singleton<ETModel.AudioManager>), null);
		L.RegFunction("Play", Play);
		L.RegFunction("StartPlayLobbyMusic", StartPlayLobbyMusic);
		L.RegFunction("PauseLobbyMusic", PauseLobbyMusic);
		L.RegFunction("StopLobbyMusic", StopLobbyMusic);
		L.RegFunction("StopMusic", StopMusic);
		L.RegFunction("StopAudio", StopAudio);
		L.RegFunction("Stop", Stop);
		L.RegFunction("StopNotLoop", StopNotLoop);
		L.RegFunction("StopLoop", StopLoop);
		L.RegFunction("Pause", Pause);
		L.RegFunction("PauseAll", PauseAll);
		L.RegFunction("GetVolume", GetVolume);
		L.RegFunction("SetVolume", SetVolume);
		L.RegFunction("AdjustMusicVolume", AdjustMusicVolume);
		// New maps to the constructor callback, so Lua can create extra instances besides the
		// singleton one.
		L.RegFunction("New", _CreateETModel_AudioManager);
		// __tostring lets Lua's tostring print the object through ToLua's conversion helper.
		L.RegFunction("__tostring", ToLua.op_ToString);
		// music and LobbyMusic are static members read through the type, while the other four
		// variables act on the instance at stack slot 1.
		L.RegVar("music", get_music, set_music);
		L.RegVar("IsBgMusicMute", get_IsBgMusicMute, set_IsBgMusicMute);
		L.RegVar("IsEffectMute", get_IsEffectMute, set_IsEffectMute);
		L.RegVar("BgMusicVolume", get_BgMusicVolume, set_BgMusicVolume);
		L.RegVar("EffectVolume", get_EffectVolume, set_EffectVolume);
		// The null setter makes LobbyMusic read-only from Lua.
		L.RegVar("LobbyMusic", get_LobbyMusic, null);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateETModel_AudioManager(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// Only a call with no arguments is accepted, because the constructor has no
			// parameters.
			if (count == 0)
			{
				ETModel.AudioManager obj = new ETModel.AudioManager();
				// The new instance is pushed as userdata, and returning 1 tells Lua that one
				// result is on the stack.
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: ETModel.AudioManager.New");
			}
		}
		catch (Exception e)
		{
			// Turns the C# exception into a Lua error so it does not unwind through native Lua
			// frames; every callback below ends the same way.
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Play(IntPtr L)
	{
		try
		{
			// The count includes the instance at slot 1, so a Lua call audio:Play(name, type)
			// arrives as 3 and takes the first branch.
			int count = LuaDLL.lua_gettop(L);

			if (count == 3)
			{
				ETModel.AudioManager obj = (ETModel.AudioManager)ToLua.CheckObject<ETModel.AudioManager>(L, 1);
				System.String arg0 = ToLua.CheckString(L, 2);
				ETModel.SoundType arg1 = (ETModel.SoundType)ToLua.CheckObject(L, 3, typeof(ETModel.SoundType));
				// The missing trailing arguments default to an empty string and false; the
				// 4-argument branch uses the same false.
				obj.Play(arg0, arg1, "",false);
				return 0;
			}
			else if (count == 4)
			{
				ETModel.AudioManager obj = (ETModel.AudioManager)ToLua.CheckObject<ETModel.AudioManager>(L, 1);
				System.String arg0 = ToLua.CheckString(L, 2);
				ETModel.SoundType arg1 = (ETModel.SoundType)ToLua.CheckObject(L, 3, typeof(ETModel.SoundType));
				string arg3 = ToLua.CheckString(L, 4);
				obj.Play(arg0, arg1, arg3,false);
				return 0;
			}
			else if (count == 5)
			{
				ETModel.AudioManager obj = (ETModel.AudioManager)ToLua.CheckObject<ETModel.AudioManager>(L, 1);
				System.String arg0 = ToLua.CheckString(L, 2);
				ETModel.SoundType arg1 = (ETModel.SoundType)ToLua.CheckObject(L, 3, typeof(ETModel.SoundType));
				string arg3 = ToLua.CheckString(L, 4);
				bool arg4 = LuaDLL.luaL_checkboolean(L, 5);
				// With five values all four parameters come from Lua, e.g. Play(name, type, s,
				// true) passes s and true unchanged.
				obj.Play(arg0, arg1, arg3,arg4);
				return 0;
			}
			else
			{
				// Any other count, such as a call with only the instance, is reported as a Lua
				// error rather than filled with defaults.
				return LuaDLL.luaL_throw(L, "invalid arguments to method: ETModel.AudioManager.Play");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int StartPlayLobbyMusic(IntPtr L)
	{
		try
		{
			// CheckArgsCount counts the instance too, so 1 here means a call with no explicit
			// arguments.
			ToLua.CheckArgsCount(L, 1);
			ETModel.AudioManager obj = (ETModel.AudioManager)ToLua.CheckObject<ETModel.AudioManager>(L, 1);
			obj.StartPlayLobbyMusic();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PauseLobbyMusic(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ETModel.AudioManager obj = (ETModel.AudioManager)ToLua.CheckObject<ETModel.AudioManager>(L, 1);
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			// The bool result is pushed back, so this callback returns 1 value instead of 0.
			bool o = obj.PauseLobbyMusic(arg0);
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int StopLobbyMusic(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			ETModel.AudioManager obj = (ETModel.AudioManager)ToLua.CheckObject<ETModel.AudioManager>(L, 1);
			// As with PauseLobbyMusic, the returned flag reaches Lua as a boolean.
			bool o = obj.StopLobbyMusic();
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int StopMusic(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			ETModel.AudioManager obj = (ETModel.AudioManager)ToLua.CheckObject<ETModel.AudioManager>(L, 1);
			obj.StopMusic();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int StopAudio(IntPtr L)
	{
		try
		{
			// Slot 2 holds the audio name; a value that is not a string fails the check before
			// StopAudio runs.
			ToLua.CheckArgsCount(L, 2);
			ETModel.AudioManager obj = (ETModel.AudioManager)ToLua.CheckObject<ETModel.AudioManager>(L, 1);
			System.String arg0 = ToLua.CheckString(L, 2);
			obj.StopAudio(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Stop(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			ETModel.AudioManager obj = (ETModel.AudioManager)ToLua.CheckObject<ETModel.AudioManager>(L, 1);
			obj.Stop();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int StopNotLoop(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			ETModel.AudioManager obj = (ETModel.AudioManager)ToLua.CheckObject<ETModel.AudioManager>(L, 1);
			obj.StopNotLoop();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int StopLoop(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			ETModel.AudioManager obj = (ETModel.AudioManager)ToLua.CheckObject<ETModel.AudioManager>(L, 1);
			obj.StopLoop();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Pause(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// Two values mean the instance plus a name; the boolean parameter then defaults to
			// false.
			if (count == 2)
			{
				ETModel.AudioManager obj = (ETModel.AudioManager)ToLua.CheckObject<ETModel.AudioManager>(L, 1);
				System.String arg0 = ToLua.CheckString(L, 2);
				obj.Pause(arg0,false);
				return 0;
			}
			else if (count == 3)
			{
				ETModel.AudioManager obj = (ETModel.AudioManager)ToLua.CheckObject<ETModel.AudioManager>(L, 1);
				System.String arg0 = ToLua.CheckString(L, 2);
				bool arg1 = LuaDLL.luaL_checkboolean(L, 3);
				obj.Pause(arg0, arg1);
				return 0;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to method: ETModel.AudioManager.Pause");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PauseAll(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// A lone instance calls PauseAll(false); a second value supplies the flag explicitly.
			if (count == 1)
			{
				ETModel.AudioManager obj = (ETModel.AudioManager)ToLua.CheckObject<ETModel.AudioManager>(L, 1);
				obj.PauseAll(false);
				return 0;
			}
			else if (count == 2)
			{
				ETModel.AudioManager obj = (ETModel.AudioManager)ToLua.CheckObject<ETModel.AudioManager>(L, 1);
				bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
				obj.PauseAll(arg0);
				return 0;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to method: ETModel.AudioManager.PauseAll");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetVolume(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ETModel.AudioManager obj = (ETModel.AudioManager)ToLua.CheckObject<ETModel.AudioManager>(L, 1);
			// The SoundType argument is checked against that exact type and unboxed by the cast,
			// so a value of another type raises an error.
			ETModel.SoundType arg0 = (ETModel.SoundType)ToLua.CheckObject(L, 2, typeof(ETModel.SoundType));
			float o = obj.GetVolume(arg0);
			// The float result is widened to a Lua number.
			LuaDLL.lua_pushnumber(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetVolume(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			ETModel.AudioManager obj = (ETModel.AudioManager)ToLua.CheckObject<ETModel.AudioManager>(L, 1);
			ETModel.SoundType arg0 = (ETModel.SoundType)ToLua.CheckObject(L, 2, typeof(ETModel.SoundType));
			// Lua numbers are doubles, so the cast to float narrows the value; for example 0.1
			// becomes the nearest float, about 0.100000001.
			float arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
			obj.SetVolume(arg0, arg1);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AdjustMusicVolume(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			ETModel.AudioManager obj = (ETModel.AudioManager)ToLua.CheckObject<ETModel.AudioManager>(L, 1);
			obj.AdjustMusicVolume();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_music(IntPtr L)
	{
		try
		{
			// No instance is read from the stack, so this works whether Lua indexes the class or
			// an instance.
			ToLua.Push(L, ETModel.AudioManager.music);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsBgMusicMute(IntPtr L)
	{
		// o is declared outside the try so the catch can hand the fetched object, or null, to the
		// error report with the nil-index message.
		object o = null;

		try
		{
			// ToObject is used here instead of CheckObject, so a missing instance reaches the
			// catch through the property access rather than through a type check.
			o = ToLua.ToObject(L, 1);
			ETModel.AudioManager obj = (ETModel.AudioManager)o;
			bool ret = obj.IsBgMusicMute;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index IsBgMusicMute on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsEffectMute(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ETModel.AudioManager obj = (ETModel.AudioManager)o;
			bool ret = obj.IsEffectMute;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index IsEffectMute on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BgMusicVolume(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ETModel.AudioManager obj = (ETModel.AudioManager)o;
			float ret = obj.BgMusicVolume;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index BgMusicVolume on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EffectVolume(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ETModel.AudioManager obj = (ETModel.AudioManager)o;
			float ret = obj.EffectVolume;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index EffectVolume on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LobbyMusic(IntPtr L)
	{
		try
		{
			// A static value pushed through ToLua.Push; the instance slot is not read.
			ToLua.Push(L, ETModel.AudioManager.LobbyMusic);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_music(IntPtr L)
	{
		try
		{
			// In an assignment the indexed table or object sits at slot 1 and the new value at
			// slot 2, so only slot 2 is read.
			ETModel.AudioManager.music = (ETModel.AudioController)ToLua.CheckObject<ETModel.AudioController>(L, 2);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsBgMusicMute(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ETModel.AudioManager obj = (ETModel.AudioManager)o;
			// The boolean is checked before the assignment, so a value of the wrong type leaves
			// the flag unchanged.
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.IsBgMusicMute = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index IsBgMusicMute on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsEffectMute(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ETModel.AudioManager obj = (ETModel.AudioManager)o;
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.IsEffectMute = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index IsEffectMute on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_BgMusicVolume(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ETModel.AudioManager obj = (ETModel.AudioManager)o;
			// This is narrowed from double to float in the same way as SetVolume's volume.
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.BgMusicVolume = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index BgMusicVolume on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_EffectVolume(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ETModel.AudioManager obj = (ETModel.AudioManager)o;
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.EffectVolume = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index EffectVolume on a nil value");
		}
	}
}
