/*
 * Exercises view binding through UIReferConfig and LoopScrollArraySource, and the arrow that opens
 * and closes a CustomDropdown. ItemRefer records its lifecycle calls and the index and data each
 * ProvideData hands it. This lets the test see one refer created per cell and then reused when the
 * cell is given other data.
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
	public class ItemRefer : UIBaseRefer
	{
		public Text title;
		public GameObject icon;
		/// <summary>
		/// Starts at -1, so a bound index of 0 or 1 shows that ScrollCellIndex ran.
		/// </summary>
		public int index = -1;
		public object content;
		public List<string> calls = new List<string>();

		public override void Awake() { calls.Add("awake"); }
		public override void ScrollCellIndex(int index) { this.index = index; }
		public override void ScrollCellContent(object data) { content = data; }
		public override void OnUpdate(float deltaTime) { calls.Add("update"); }
		public override void OnDestroy() { calls.Add("destroy"); }
	}

	/// <summary>View binding and the dropdown arrow, as their callers use them.</summary>
	[Collection("Game")]
	public class WidgetTests : IDisposable
	{
		public WidgetTests() { EngineLoop.Reset(); }
		public void Dispose() { EngineLoop.Reset(); }

		[Fact]
		public void ArraySourceBindsARecycledCellThroughUIReferConfig()
		{
			GameObject template = new GameObject("cell");
			template.AddComponent<RectTransform>();
			new GameObject("title").AddComponent<Text>().transform.SetParent(template.transform);
			GameObject icon = new GameObject("icon");
			icon.transform.SetParent(template.transform);
			UIReferConfig templateConfig = template.AddComponent<UIReferConfig>();
			// GetRefer looks up the keyed entry on the root. The unkeyed entry on the icon child
			// is reached by name through Get, as checked below.
			templateConfig.dataMonoInject.Add(new MonoInjectData { key = "itemRef", val = template.AddComponent<MonoInject>() });
			templateConfig.dataMonoInject.Add(new MonoInjectData { val = icon.AddComponent<MonoInject>() });

			// Binding runs on an instantiated copy of the template.
			GameObject cell = UnityEngine.Object.Instantiate(template);
			UIReferConfig config = cell.GetComponent<UIReferConfig>();
			var source = new LoopScrollArraySource<string, ItemRefer>(new List<string> { "a", "b" }, typeof(ItemRefer));
			source.ProvideData(cell.transform, 1);

			ItemRefer refer = (ItemRefer)config.GetRefer("itemRef");
			// Index 1 selects the second element, "b", and the refer remembers the type it was
			// built from.
			Assert.Equal((1, "b", typeof(ItemRefer)), (refer.index, refer.content, refer.baseReferType));
			// title and icon are filled from the children with matching names.
			Assert.Same(cell.transform.Find("title").GetComponent<Text>(), refer.title);
			Assert.Same(cell.transform.Find("icon").gameObject, refer.icon);
			Assert.Same(config, refer.config);
			Assert.NotNull(config.Get("icon"));

			source.ProvideData(cell.transform, 0);
			// A second ProvideData on the same cell reuses the refer and only swaps its content.
			Assert.Same(refer, config.GetRefer("itemRef"));
			Assert.Equal("a", refer.content);
			EngineLoop.RunFrames(1);
			UnityEngine.Object.Destroy(cell);
			EngineLoop.RunFrames(1);
			// Awake runs once and OnUpdate once per frame, including the frame of destruction;
			// then OnDestroy runs once.
			Assert.Equal(new[] { "awake", "update", "update", "destroy" }, refer.calls);
		}

		[Fact]
		public void DropdownArrowOpensAndClosesItsDropdown()
		{
			CustomDropdown dropdown = new GameObject("dropdown").AddComponent<CustomDropdown>();
			dropdown.template = new GameObject("Template").AddComponent<RectTransform>();
			dropdown.template.gameObject.SetActive(false);
			DropdownArrow arrow = new GameObject("arrow").AddComponent<DropdownArrow>();
			arrow.DropDown = dropdown;

			ExecuteEvents.Execute(arrow.gameObject, PointerInputTests.Pointer(), ExecuteEvents.pointerClickHandler);
			Assert.True(dropdown.IsExpanded);
			ExecuteEvents.Execute(arrow.gameObject, new BaseEventData(null), ExecuteEvents.cancelHandler);
			Assert.False(dropdown.IsExpanded);

			// A non-interactable dropdown ignores submit from the arrow and stays closed.
			dropdown.interactable = false;
			ExecuteEvents.Execute(arrow.gameObject, new BaseEventData(null), ExecuteEvents.submitHandler);
			Assert.False(dropdown.IsExpanded);
		}
	}
}
