/*
 * Checks that HelperClick delivers a UGUI click, with its registered arguments, only after frames
 * run and stops after removal. It also checks that ButtonEnableEffect switches a button's clicks,
 * grey look and label pair off and back on. Pointer events are sent with ExecuteEvents, and
 * EngineLoop is reset before and after each test.
 */
using System;
using System.Collections.Generic;
using ETModel;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

namespace Hall.Tests.UI1
{
	/// <summary>The deferred click router and the button enable effect.</summary>
	[Collection("Game")]
	public class ClickEffectTests : IDisposable
	{
		public ClickEffectTests() { EngineLoop.Reset(); }
		public void Dispose() { EngineLoop.Reset(); }

		[Fact]
		public void UGUIOnClickRoutesAClickToHelperClickOnTheNextFrame()
		{
			GameObject go = new GameObject("btn");
			go.AddComponent<RectTransform>();
			var received = new List<object[]>();
			// 7 is the argument that comes back as the click's argument array.
			HelperClick.Instance.AddOnClickEvent(go, args => received.Add(args), 7);

			ExecuteEvents.Execute(go, PointerInputTests.Pointer(go), ExecuteEvents.pointerClickHandler);
			// Nothing is delivered while the event is being handled.
			Assert.Empty(received);
			EngineLoop.RunFrames(2);
			Assert.Equal(new object[] { 7 }, Assert.Single(received));

			// After removal, a further click delivers nothing even when a frame runs.
			HelperClick.Instance.RemoveOnClickEvent(go);
			ExecuteEvents.Execute(go, PointerInputTests.Pointer(go), ExecuteEvents.pointerClickHandler);
			EngineLoop.RunFrames(1);
			Assert.Single(received);
		}

		[Fact]
		public void ButtonEnableEffectDisablesGreysAndSwapsLabels()
		{
			GameObject go = new GameObject("btn");
			Image image = go.AddComponent<Image>();
			image.color = Color.red;
			ButtonEnableEffect effect = go.AddComponent<ButtonEnableEffect>();
			EventTriggerListener listener = go.AddComponent<EventTriggerListener>();
			effect.Content = new GameObject("label").AddComponent<Text>();
			effect.Content.text = "OK";
			effect.GrayContent = new GameObject("grayLabel").AddComponent<Text>();
			Button button = go.GetComponent<Button>();
			int clicks = 0;
			button.onClick.AddListener(() => clicks++);

			// Turning interaction off must block onClick and disable the listener too.
			effect.SetInteractable(false);
			ExecuteEvents.Execute(go, PointerInputTests.Pointer(), ExecuteEvents.pointerClickHandler);
			Assert.Equal(0, clicks);
			Assert.False(button.interactable || listener.enabled);
			Assert.True(go.GetComponent<HelperSetGray>().Gray);
			// Equal red and green channels show that the pure red image has been greyed.
			Assert.Equal(image.color.r, image.color.g);
			// The normal label is hidden, and the grey label is shown with the normal label's text
			// copied into it.
			Assert.Equal((false, true, "OK"), (effect.Content.gameObject.activeSelf, effect.GrayContent.gameObject.activeSelf, effect.GrayContent.text));

			effect.SetInteractable(true);
			ExecuteEvents.Execute(go, PointerInputTests.Pointer(), ExecuteEvents.pointerClickHandler);
			// Turning interaction back on restores clicks and the image's original red, and hides
			// the grey label.
			Assert.Equal(1, clicks);
			Assert.Equal(Color.red, image.color);
			Assert.False(effect.GrayContent.gameObject.activeSelf);
		}
	}
}
