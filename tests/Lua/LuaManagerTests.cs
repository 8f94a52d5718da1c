/*
 * Starts LuaManager on a code bundle built from inline Lua, then reads globals back with Get. It
 * checks that Main ran and that Update ran once per frame. It also checks that a failing script
 * raises ShowConfirmView2, which LuaLoadFailureProbe records as eventId:errStr. The constructor
 * starts a new scene and registers this assembly as Hotfix so the probe is picked up; Dispose
 * closes the game and deletes the bundle file.
 */
using System;
using System.IO;
using System.Text;
using ETModel;
using UnityEngine;
using Xunit;

namespace Hall.Tests.Lua
{
	[Event("ShowConfirmView2")]
	public class LuaLoadFailureProbe : AEvent<string, string>
	{
		/// <summary>
		/// Static, so the constructor resets it to null before each test.
		/// </summary>
		public static string Last;
		public override void Run(string eventId, string errStr) { Last = eventId + ":" + errStr; }
	}

	/// <summary>LuaManager starting the hall's Lua from the code bundle, as Init.LoadLua creates it.</summary>
	[Collection("Game")]
	public class LuaManagerTests : IDisposable
	{
		private readonly string bundle = Path.Combine(PathHelper.AppResPersistentPath, LuaManager.CodeBundle);

		public LuaManagerTests()
		{
			CodeBundle.NewScene();
			Game.EventSystem.Add(DLLType.Hotfix, typeof(LuaManagerTests).Assembly);
			LuaLoadFailureProbe.Last = null;
		}

		public void Dispose()
		{
			Game.Close();
			File.Delete(bundle);
		}

		[Fact]
		public void RunsMainScriptOfCodeBundleAndForwardsFrames()
		{
			// Main requires 'hall.util', supplied by the extra util.lua file, and stores 21
			// doubled.
			LuaManager manager = CodeBundle.Start("require 'hall.util' function Main() started = Util.Twice(21) end function Update(dt) frames = (frames or 0) + 1 end",
				("util.lua", "Util = { Twice = function(n) return n * 2 end }"));
			EngineLoop.RunFrames(3);
			Assert.Equal(42L, manager.Get("started"));
			// Three frames give three Update calls.
			Assert.Equal(3L, manager.Get("frames"));
			Assert.Null(LuaLoadFailureProbe.Last);
			UnityEngine.Object.DestroyImmediate(manager.gameObject);
		}

		[Fact]
		public void ScriptErrorShowsTheLoadFailure()
		{
			LuaManager manager = CodeBundle.Start("function Main() require 'missing' end");
			// The event id comes first, then the Lua error naming the missing module.
			Assert.StartsWith("LoadHotfixLuaExp:", LuaLoadFailureProbe.Last);
			Assert.Contains("missing", LuaLoadFailureProbe.Last);
			UnityEngine.Object.DestroyImmediate(manager.gameObject);
		}
	}
}
