/*
 * Checks how CustomToggle, CustomToggleGroup and the tab item react to clicks sent through
 * ExecuteEvents, and how a group keeps its members' states consistent. NewToggle wires each toggle
 * to a group and gives it on and off objects whose active state mirrors isOn. The first test runs
 * a Lua chunk through CodeBundle so onValueChanged listeners can be added and removed from Lua,
 * and it closes the game afterwards.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

namespace Hall.Tests.UI1
{
	/// <summary>Toggles and tabs driven by clicks, as the event system sends them.</summary>
	[Collection("Game")]
	public class ToggleTests : IDisposable
	{
		public ToggleTests() { EngineLoop.Reset(); }
		public void Dispose() { EngineLoop.Reset(); }

		private static void Click(Component c)
		{
			ExecuteEvents.Execute(c.gameObject, PointerInputTests.Pointer(), ExecuteEvents.pointerClickHandler);
		}

		/// <summary>
		/// Setting group last adds the toggle to that group's m_Toggles, in creation order, as the
		/// first test asserts.
		/// </summary>
		private static CustomToggle NewToggle(int i, CustomToggleGroup group)
		{
			CustomToggle t = new GameObject("toggle" + i).AddComponent<CustomToggle>();
			t.OnSelect = new GameObject("on");
			t.UnSelect = new GameObject("off");
			t.graphic = new GameObject("checkmark").AddComponent<Image>();
			t.group = group;
			return t;
		}

		[Fact]
		public void ClickingTogglesOfAGroupLeavesExactlyOneOnAndTellsLua()
		{
			CodeBundle.NewScene();
			// Watch keeps each closure in listeners so Unwatch can pass the very same function to
			// RemoveListener; each entry logs the index and the new state.
			ETModel.LuaManager lua = CodeBundle.Start(@"
				log, listeners = {}, {}
				function Watch(t, i)
					listeners[i] = function(on) log[#log + 1] = i .. ':' .. tostring(on) end
					t.onValueChanged:AddListener(listeners[i])
				end
				function Unwatch(t, i) t.onValueChanged:RemoveListener(listeners[i]) end");
			Func<string> log = () => (string)lua.Get("table.concat(log, ' ')");
			CustomToggleGroup group = new GameObject("group").AddComponent<CustomToggleGroup>();
			CustomToggle[] toggles = Enumerable.Range(0, 3).Select(i => NewToggle(i, group)).ToArray();
			Assert.Equal(toggles, group.m_Toggles);
			for (int i = 0; i < 3; i++) lua.Lua.GetFunction("Watch").Call(toggles[i], i);

			Click(toggles[1]);
			Click(toggles[2]);
			// Turning 2 on first switches 1 off, and that event is logged before 2's own.
			Assert.Equal("1:true 1:false 2:true", log());
			Assert.Equal(new[] { toggles[2] }, group.ActiveToggles());
			// IsOn and isOn read the same state, and OnSelect and UnSelect show and hide to match
			// it.
			Assert.True(toggles[2].IsOn && toggles[2].OnSelect.activeSelf && !toggles[2].UnSelect.activeSelf);
			Assert.True(!toggles[1].isOn && !toggles[1].OnSelect.activeSelf && toggles[1].UnSelect.activeSelf);

			// The last one on stays on, but its event still fires; with allowSwitchOff it goes off.
			Click(toggles[2]);
			Assert.True(toggles[2].isOn);
			Assert.EndsWith("2:true 2:true", log());
			group.allowSwitchOff = true;
			Click(toggles[2]);
			Assert.False(group.AnyTogglesOn());

			// the listener Lua removes hears no more
			lua.Lua.GetFunction("Unwatch").Call(toggles[1], 1);
			// With every toggle off, toggle 1 turns on, but its removed listener logs nothing, so
			// the log still ends with the earlier 2:false.
			Click(toggles[1]);
			Assert.True(toggles[1].isOn);
			Assert.EndsWith("2:false", log());

			// Not interactable: clicks are ignored.
			toggles[0].interactable = false;
			Click(toggles[0]);
			Assert.False(toggles[0].isOn);
			ETModel.Game.Close();
		}

		[Fact]
		public void IsOnAndGroupSetterKeepOneStateAndOneGroup()
		{
			CustomToggleGroup first = new GameObject("first").AddComponent<CustomToggleGroup>();
			CustomToggleGroup second = new GameObject("second").AddComponent<CustomToggleGroup>();
			CustomToggle a = NewToggle(0, first), b = NewToggle(1, first), c = NewToggle(2, second);

			a.IsOn = true;
			Assert.True(a.isOn);
			b.isOn = true;
			Assert.False(a.IsOn);

			// Moving b to the second group leaves the first and turns c off there.
			c.IsOn = true;
			// b is on when it arrives, so it becomes the second group's on toggle and c is
			// switched off; b is appended after c.
			b.group = second;
			Assert.Equal(new[] { a }, first.m_Toggles);
			Assert.Equal(new[] { c, b }, second.m_Toggles);
			Assert.False(c.isOn);
			a.isOn = true;
			// a and b are now in different groups, so turning a on leaves b on.
			Assert.True(b.isOn);
			first.SetAllTogglesOff();
			Assert.False(a.isOn);
		}

		[Fact]
		public void TabItemLabelFollowsItsTextToggle()
		{
			UICommonTabItem tab = new GameObject("tab").AddComponent<UICommonTabItem>();
			tab.Toggle = new GameObject("toggle").AddComponent<TextToggle>();
			tab.Title = new GameObject("title").AddComponent<Text>();
			tab.RedPoint = new GameObject("red");
			Text des = new GameObject("des").AddComponent<Text>();
			Outline outline = des.gameObject.AddComponent<Outline>();
			tab.Toggle.Des = des;

			// The toggle has no group, so the first click turns it on and the second turns it off,
			// swapping the Des text and its Outline between the on and off colours.
			tab.SetTabName("Friends");
			tab.ShowRedPoint(false);
			Click(tab.Toggle);
			Assert.Equal(("Friends", false), (tab.Title.text, tab.RedPoint.activeSelf));
			Assert.Equal(tab.Toggle.DesOnColor, des.color);
			Assert.Equal(tab.Toggle.DesOutlineOnColor, outline.effectColor);
			Click(tab.Toggle);
			Assert.Equal(tab.Toggle.DesOffColor, des.color);
			Assert.Equal(tab.Toggle.DesOutlineOffColor, outline.effectColor);
		}
	}
}
