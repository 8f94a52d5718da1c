/*
 * Runs Lua chunks against the project's types through the wraps LuaBinder registers. It covers
 * calls, properties, enums, base-class members, Lua functions turned into C# delegates and events,
 * and errors crossing in both directions. xUnit builds a fresh instance per test, so each test
 * gets its own LuaState. That state is bound and has DelegateFactory initialized in the
 * constructor, and it is disposed afterwards.
 */
using System;
using Brivolio;
using ETModel;
using LuaInterface;
using UnityEngine;
using Xunit;

namespace Hall.Tests.Lua
{
	/// <summary>Lua calling the project's classes through LuaBinder's wraps.</summary>
	[Collection("Game")]
	public class LuaBindingTests : IDisposable
	{
		private readonly LuaState lua = new LuaState();

		public LuaBindingTests()
		{
			// Bind registers the wrapped types; DelegateFactory.Init readies the conversion of Lua
			// functions into delegates that the second test relies on.
			LuaBinder.Bind(lua);
			DelegateFactory.Init();
		}

		public void Dispose() => lua.Dispose();

		/// <summary>
		/// Returns only the chunk's first return value.
		/// </summary>
		private object Run(string chunk) => lua.DoString(chunk)[0];

		[Fact]
		public void CallsPropertiesEnumsAndInheritance()
		{
			Assert.Equal("900150983cd24fb0d6963f7d28e17f72", Run("return Eldeto.Util.UtilMD5.MD5Encrypt('abc')"));
			// Environment set to 1 concatenates as 1, and tostring(v == v) gives true, so the
			// object compares equal to itself.
			Assert.Equal("http://v/beta|1|true", Run(@"
				local v = VersionSetting.New()
				v.UrlPrefix_BETA = 'http://v/beta'
				v.Environment = 1
				return v.UrlPrefix_BETA .. '|' .. v.Environment .. '|' .. tostring(v == v)"));

			// a FlexibleUIButton reads skinData, which only its base FlexibleUI registers
			FlexibleUIButton button = new GameObject("b").AddComponent<FlexibleUIButton>();
			button.skinData = ScriptableObject.CreateInstance<FlexibleUIData>();
			// Inspect writes the nested enum through the button and returns a field declared on
			// FlexibleUI, reached through the derived type's wrap.
			lua.DoString("function Inspect(b) b.Type = FlexibleUIButton.ButtonType.Warning return b.skinData end");
			Assert.Same(button.skinData, lua.GetFunction("Inspect").Call(button)[0]);
			Assert.Equal(FlexibleUIButton.ButtonType.Warning, button.Type);
		}

		[Fact]
		public void LuaFunctionsBecomeDelegates()
		{
			// Interval 2, count 1: four ticks fire it once, and the Lua number comes back as a
			// long.
			lua.DoString("fired = 0 ETModel.Third.FrameTimerHeap.AddTimer(2, 1, function() fired = fired + 1 end)");
			for (int i = 0; i < 4; i++) ETModel.Third.FrameTimerHeap.Tick();
			Assert.Equal(1L, Run("return fired"));

			GameController controller = new GameObject("GameController").AddComponent<GameController>();
			lua.DoString("Brivolio.GameController.Instance:AddListener(function(m) got = m.messageType .. m.jsonMsg end)");
			// Delivering a message calls the Lua listener, which joins type and body into got.
			controller.OnGameMsg(new JYJsonMessage { messageType = "hall", jsonMsg = "{}" });
			Assert.Equal("hall{}", Run("return got"));
			// Destroyed so this controller does not carry over into later tests.
			UnityEngine.Object.DestroyImmediate(controller.gameObject);

			// an event takes "+ f" and gives the same delegate back to "- f"
			UGUIEventListener listener = new GameObject("l").AddComponent<UGUIEventListener>();
			// Adding and then removing the same f must leave the field null, which the reflection
			// check at the end confirms.
			lua.DoString("function Hook(l, on) local f = function(x) presses = (presses or 0) + 1 end l.OnLongPress = l.OnLongPress + f if not on then l.OnLongPress = l.OnLongPress - f end end");
			lua.GetFunction("Hook").Call(listener, false);
			// PointerDelegate binds pad as the function's first argument, so the call stores the
			// listener in pad.who.
			lua.DoString("function Click(l) pad = {} l.onClick = Brivolio.UGUIEventListener.PointerDelegate(function(self, who) self.who = who end, pad) end");
			lua.GetFunction("Click").Call(listener);
			listener.onClick(listener);
			Assert.Same(listener, Run("return pad.who"));
			Assert.Null(typeof(UGUIEventListener).GetField("OnLongPress", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(listener));
		}

		[Fact]
		public void ErrorsReachLuaAndComeBackAsLuaException()
		{
			// a C# exception and a wrong argument type are Lua errors that pcall catches, many times over
			Assert.Equal("bad argument #1 (string expected, got table)|true", Run(@"
				for i = 1, 2000 do assert(not pcall(Eldeto.Util.UtilMD5.MD5Encrypt, {})) end
				local _, e = pcall(Eldeto.Util.UtilMD5.MD5Encrypt, {})
				local ok2, e2 = pcall(function() return ETModel.Third.FrameTimerHeap.AddTimer(1) end)
				return e:match('bad argument.*') .. '|' .. tostring(not ok2 and e2:find('arguments') ~= nil)"));
			// the getter's NullReferenceException on a receiver that is not an object
			Assert.Contains("attempt to index UrlPrefix on a nil value", (string)Run("return select(2, pcall(function() return VersionSetting.UrlPrefix end))"));
			// A read-only property assignment and a raw Lua error both surface in C# as
			// LuaException, carrying the message.
			Assert.Contains("read-only", Assert.Throws<LuaException>(() => lua.DoString("ETModel.NetOuterComponent.New().Count = 1")).Message);
			Assert.Contains("boom", Assert.Throws<LuaException>(() => lua.DoString("error('boom')")).Message);
		}
	}
}
