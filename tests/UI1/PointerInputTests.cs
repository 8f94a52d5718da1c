/*
 * Drives the project's pointer listeners by calling ExecuteEvents directly on GameObjects, so each
 * handler runs as the event system would invoke it without real input. Each test starts and ends
 * with EngineLoop.Reset, and tests that need time or per-frame work advance the loop with
 * RunFrames. Pointer builds the left-button event data that ToggleTests and WidgetTests also use.
 * For the click-passing case, ScriptedRaycaster supplies a fixed hit list and EventRecorder logs
 * what reaches the objects below.
 */
using System;
using System.Collections.Generic;
using Brivolio;
using ETModel;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;
using EventSystem = UnityEngine.EventSystems.EventSystem;

namespace Hall.Tests.UI1
{
	/// <summary>Answers RaycastAll with the objects a test puts in Hits, front-most first.</summary>
	public class ScriptedRaycaster : BaseRaycaster
	{
		public List<GameObject> Hits = new List<GameObject>();

		public override void Raycast(PointerEventData eventData, List<RaycastResult> resultAppendList)
		{
			// Earlier entries get a greater depth; for example, three hits get depths 3, 2 and 1.
			// The event system ranks one raycaster's results by depth, higher first, so the list
			// order survives the sort.
			for (int i = 0; i < Hits.Count; i++)
				resultAppendList.Add(new RaycastResult { gameObject = Hits[i], module = this, depth = Hits.Count - i });
		}
	}

	public class EventRecorder : MonoBehaviour, IPointerClickHandler, ISubmitHandler
	{
		public List<string> Events = new List<string>();
		public void OnPointerClick(PointerEventData eventData) { Events.Add("click"); }
		public void OnSubmit(BaseEventData eventData) { Events.Add("submit"); }
	}

	/// <summary>Pointer and key input reaching the listeners through ExecuteEvents, as the engine sends it.</summary>
	[Collection("Game")]
	public class PointerInputTests : IDisposable
	{
		public PointerInputTests() { EngineLoop.Reset(); }
		public void Dispose() { EngineLoop.Reset(); }

		internal static PointerEventData Pointer(GameObject press = null)
		{
			return new PointerEventData(EventSystem.current) { button = PointerEventData.InputButton.Left, pointerPress = press };
		}

		[Fact]
		public void EventTriggerListenerCallsHandlersWhileListeningAndEnabled()
		{
			GameObject go = new GameObject("btn");
			var calls = new List<string>();
			EventTriggerListener listener = EventTriggerListener.Get(go);
			listener.onClick = (g, e) => calls.Add("click " + g.name);
			listener.onDragBegin = (g, e) => calls.Add("begin");
			listener.onCancle = (g, e) => calls.Add("cancel");
			// Get must return the existing listener rather than add a second one, or each event
			// would be reported twice.
			Assert.Same(listener, EventTriggerListener.Get(go));

			ExecuteEvents.Execute(go, Pointer(), ExecuteEvents.pointerClickHandler);
			ExecuteEvents.Execute(go, Pointer(), ExecuteEvents.beginDragHandler);
			ExecuteEvents.Execute(go, new BaseEventData(null), ExecuteEvents.cancelHandler);
			Assert.Equal(new[] { "click btn", "begin", "cancel" }, calls);

			// With OnListen off, the component still receives the click but does not forward it to
			// the delegates.
			listener.OnListen = false;
			ExecuteEvents.Execute(go, Pointer(), ExecuteEvents.pointerClickHandler);
			listener.OnListen = true;
			// Disabling the component stops ExecuteEvents from finding a handler at all, so
			// Execute returns false, unlike the OnListen case above.
			listener.enabled = false;
			Assert.False(ExecuteEvents.Execute(go, Pointer(), ExecuteEvents.pointerClickHandler));
			Assert.Equal(3, calls.Count);
		}

		[Fact]
		public void UGUIEventListenerLongPressSwallowsTheClick()
		{
			// Each RunFrames step advances time by 0.25 s, which makes the long-press timing below
			// countable in frames.
			EngineLoop.FrameTime = 0.25f;
			GameObject go = new GameObject("press");
			UGUIEventListener listener = UGUIEventListener.Get(go);
			Assert.NotNull(go.GetComponent<RectTransform>());
			int longPresses = 0, clicks = 0, morePointClicks = 0;
			listener.OnLongPress += l => longPresses++;
			listener.onClick = (l, e) => clicks++;
			listener.onMorePointClick = (l, e) => morePointClicks++;

			ExecuteEvents.Execute(go, Pointer(), ExecuteEvents.pointerDownHandler);
			EngineLoop.RunFrames(4);
			Assert.Equal(0, longPresses);
			// Four frames (one second of holding) gave nothing; three more bring the hold to 1.75
			// s, and the long press fires exactly once.
			EngineLoop.RunFrames(3);
			Assert.Equal(1, longPresses);
			ExecuteEvents.Execute(go, Pointer(), ExecuteEvents.pointerUpHandler);
			ExecuteEvents.Execute(go, Pointer(), ExecuteEvents.pointerClickHandler);
			Assert.Equal(0, clicks);

			// A short press clicks.
			ExecuteEvents.Execute(go, Pointer(), ExecuteEvents.pointerDownHandler);
			// Held for only 0.25 s, so release and click count as a normal click. onMorePointClick
			// fires alongside onClick, and the long-press count stays 1.
			EngineLoop.RunFrames(1);
			ExecuteEvents.Execute(go, Pointer(), ExecuteEvents.pointerUpHandler);
			ExecuteEvents.Execute(go, Pointer(), ExecuteEvents.pointerClickHandler);
			Assert.Equal((1, 1, 1), (clicks, morePointClicks, longPresses));
		}

		[Fact]
		public void OnPressListenerAndEventListenerCallTheirDelegates()
		{
			GameObject go = new GameObject("press");
			var calls = new List<string>();
			OnPressListener press = OnPressListener.Get(go);
			press.onDown = (g, e) => calls.Add("down");
			press.onUp = (g, e) => calls.Add("up");
			press.onClick = (g, e) => calls.Add("click");
			// A second listener type on the same object. Both receive each event, in the order the
			// components were added, as the expected list shows.
			Brivolio.EventListener lua = Brivolio.EventListener.Get(go);
			lua.onClick = g => calls.Add("lua click " + g.name);
			lua.onDrag = e => calls.Add("lua drag " + e.delta.x);
			lua.onSubmit = e => calls.Add("lua submit");

			ExecuteEvents.Execute(go, Pointer(), ExecuteEvents.pointerDownHandler);
			ExecuteEvents.Execute(go, Pointer(), ExecuteEvents.pointerUpHandler);
			ExecuteEvents.Execute(go, Pointer(), ExecuteEvents.pointerClickHandler);
			ExecuteEvents.Execute(go, new PointerEventData(null) { delta = new Vector2(7, 0) }, ExecuteEvents.dragHandler);
			ExecuteEvents.Execute(go, new BaseEventData(null), ExecuteEvents.submitHandler);
			Assert.Equal(new[] { "down", "up", "click", "lua click press", "lua drag 7", "lua submit" }, calls);

			press.OnListen = false;
			// Only the press listener is muted; the Lua-facing listener still logs its click,
			// which is the seventh entry.
			ExecuteEvents.Execute(go, Pointer(), ExecuteEvents.pointerClickHandler);
			Assert.Equal(7, calls.Count);
		}

		[Fact]
		public void PointerClickEventPasserPassesSubmitAndClickToTheHitBelow()
		{
			new GameObject("EventSystem").AddComponent<EventSystem>();
			GameObject top = new GameObject("top");
			top.AddComponent<PointerClickEventPasser>();
			EventRecorder below = new GameObject("below").AddComponent<EventRecorder>();
			EventRecorder under = new GameObject("under").AddComponent<EventRecorder>();
			ScriptedRaycaster raycaster = new GameObject("raycaster").AddComponent<ScriptedRaycaster>();
			raycaster.Hits.AddRange(new[] { top, below.gameObject, under.gameObject });

			PointerEventData data = Pointer();
			// The current raycast names top as the clicked object, so the passer can tell its own
			// entry in the hit list.
			data.pointerCurrentRaycast = new RaycastResult { gameObject = top };
			ExecuteEvents.Execute(top, data, ExecuteEvents.pointerClickHandler);

			// Only the next hit after top is reached, with submit sent before click; nothing goes
			// further down.
			Assert.Equal(new[] { "submit", "click" }, below.Events);
			Assert.Empty(under.Events);
		}

		[Fact]
		public void UGUIGlobalEventListenerReportsTheSelectedObjectEachFrame()
		{
			EventSystem system = new GameObject("EventSystem").AddComponent<EventSystem>();
			UGUIGlobalEventListener listener = new GameObject("Global").AddComponent<UGUIGlobalEventListener>();
			Assert.Same(listener, UGUIGlobalEventListener.Instance);
			var seen = new List<GameObject>();
			listener.OnPointerDownEvent += go => seen.Add(go);

			EngineLoop.RunFrames(1);
			GameObject selected = new GameObject("selected");
			system.SetSelectedGameObject(selected);
			// Two frames with a selection give two reports of the same object, one per frame, not
			// one per change of selection.
			EngineLoop.RunFrames(2);
			Assert.Equal(new[] { selected, selected }, seen);
			UnityEngine.Object.DestroyImmediate(listener.gameObject);
		}
	}
}
