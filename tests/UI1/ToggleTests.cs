using System;
using System.Collections.Generic;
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

		private static CustomToggle NewToggle(int i, CustomToggleGroup group, List<string> log)
		{
			CustomToggle t = new GameObject("toggle" + i).AddComponent<CustomToggle>();
			t.OnSelect = new GameObject("on");
			t.UnSelect = new GameObject("off");
			t.graphic = new GameObject("checkmark").AddComponent<Image>();
			t.onValueChanged.AddListener(on => log.Add(i + ":" + on));
			t.group = group;
			return t;
		}

		[Fact]
		public void ClickingTogglesOfAGroupLeavesExactlyOneOn()
		{
			var log = new List<string>();
			CustomToggleGroup group = new GameObject("group").AddComponent<CustomToggleGroup>();
			CustomToggle[] toggles = Enumerable.Range(0, 3).Select(i => NewToggle(i, group, log)).ToArray();
			Assert.Equal(toggles, group.m_Toggles);

			Click(toggles[1]);
			Click(toggles[2]);
			Assert.Equal(new[] { "1:True", "1:False", "2:True" }, log);
			Assert.Equal(new[] { toggles[2] }, group.ActiveToggles());
			Assert.True(toggles[2].IsOn && toggles[2].OnSelect.activeSelf && !toggles[2].UnSelect.activeSelf);
			Assert.True(!toggles[1].isOn && !toggles[1].OnSelect.activeSelf && toggles[1].UnSelect.activeSelf);

			// The last one on stays on, but its event still fires; with allowSwitchOff it goes off.
			Click(toggles[2]);
			Assert.True(toggles[2].isOn);
			Assert.Equal("2:True", log.Last());
			group.allowSwitchOff = true;
			Click(toggles[2]);
			Assert.False(group.AnyTogglesOn());

			// Not interactable: clicks are ignored.
			toggles[0].interactable = false;
			Click(toggles[0]);
			Assert.False(toggles[0].isOn);
		}

		[Fact]
		public void IsOnAndGroupSetterKeepOneStateAndOneGroup()
		{
			var log = new List<string>();
			CustomToggleGroup first = new GameObject("first").AddComponent<CustomToggleGroup>();
			CustomToggleGroup second = new GameObject("second").AddComponent<CustomToggleGroup>();
			CustomToggle a = NewToggle(0, first, log), b = NewToggle(1, first, log), c = NewToggle(2, second, log);

			a.IsOn = true;
			Assert.True(a.isOn);
			b.isOn = true;
			Assert.False(a.IsOn);

			// Moving b to the second group leaves the first and turns c off there.
			c.IsOn = true;
			b.group = second;
			Assert.Equal(new[] { a }, first.m_Toggles);
			Assert.Equal(new[] { c, b }, second.m_Toggles);
			Assert.False(c.isOn);
			a.isOn = true;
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
