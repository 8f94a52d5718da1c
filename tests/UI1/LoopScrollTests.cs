/*
 * Exercises the looping scroll rects, CenterOnChild snapping and MaskShader's clip by sending drag
 * events and running frames. NewVerticalList and NewSnapView build the view, content and
 * GridLayoutGroup for them. Lists fill through the shared LoopScrollSendIndexSource, whose
 * ScrollToIndexEvent each test sets to record the index handed to each cell, and Dispose clears
 * it. Lists stay inactive while they are configured and are activated once content, prefab and
 * data source are set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ETModel;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

namespace Hall.Tests.UI1
{
	/// <summary>Recycling lists, centre-on-child snapping and the clip of MaskShader, moved by drags.</summary>
	[Collection("Game")]
	public class LoopScrollTests : IDisposable
	{
		public LoopScrollTests() { EngineLoop.Reset(); }
		/// <summary>
		/// Instance is static, so a leftover event would keep recording into an earlier test's
		/// list.
		/// </summary>
		public void Dispose() { LoopScrollSendIndexSource.Instance.ScrollToIndexEvent = null; EngineLoop.Reset(); }

		private static RectTransform NewRect(string name, Transform parent, Vector2 size)
		{
			RectTransform rt = new GameObject(name).AddComponent<RectTransform>();
			rt.SetParent(parent, false);
			rt.sizeDelta = size;
			return rt;
		}

		private static void Drag(GameObject go, Vector2 delta, bool end = false)
		{
			// Only delta is set; the scroll rects move their content by it.
			PointerEventData data = new PointerEventData(null) { delta = delta };
			ExecuteEvents.Execute(go, data, ExecuteEvents.dragHandler);
			// The end-drag event is what lets a snap component start centring.
			if (end) ExecuteEvents.Execute(go, data, ExecuteEvents.endDragHandler);
		}

		/// <summary>A vertical list of 200x300 with cells of 200x100, inactive until the caller has set it up.</summary>
		private static LoopVerticalScrollRect NewVerticalList(out RectTransform content)
		{
			// The template is parentless and inactive, so it never shows or counts as a cell under
			// the list.
			RectTransform cellPrefab = NewRect("cell", null, Vector2.zero);
			cellPrefab.gameObject.SetActive(false);

			GameObject list = new GameObject("list");
			list.SetActive(false);
			RectTransform view = list.AddComponent<RectTransform>();
			view.sizeDelta = new Vector2(200, 300);
			list.AddComponent<RectMask2D>();
			content = NewRect("content", view, Vector2.zero);
			// Content is pinned to the view's top edge and stretched across its width, growing
			// downward from its top-left pivot.
			content.anchorMin = content.pivot = new Vector2(0, 1);
			content.anchorMax = Vector2.one;
			GridLayoutGroup grid = content.gameObject.AddComponent<GridLayoutGroup>();
			// One column of 200x100 cells, so the 300-high view holds three cells.
			grid.cellSize = new Vector2(200, 100);
			grid.constraint = GridLayoutGroup.Constraint.FixedColumnCount;
			grid.constraintCount = 1;
			LoopVerticalScrollRect loop = list.AddComponent<LoopVerticalScrollRect>();
			loop.content = content;
			loop.horizontal = false;
			loop.prefab = cellPrefab.gameObject;
			return loop;
		}

		[Fact]
		public void LoopListFillsFromItsDataSourceAndRecyclesAtBothEnds()
		{
			var provided = new List<int>();
			LoopScrollSendIndexSource.Instance.ScrollToIndexEvent = (cell, idx) => { cell.name = "cell" + idx; provided.Add(idx); };
			LoopVerticalScrollRect loop = NewVerticalList(out RectTransform content);
			GameObject list = loop.gameObject;
			RectTransform view = (RectTransform)list.transform;
			loop.dataSource = LoopScrollSendIndexSource.Instance;
			loop.totalCount = 50;
			var ranges = new List<(int, int)>();
			loop.onItemRangeChanged = (start, end) => ranges.Add((start, end));
			// An image under the view whose material MaskShader writes clip values into.
			Image masked = NewRect("masked", view, new Vector2(10, 10)).gameObject.AddComponent<Image>();
			MaskShader maskShader = masked.gameObject.AddComponent<MaskShader>();
			list.SetActive(true);

			loop.RefillCells();
			EngineLoop.RunFrames(1);
			// 300 / 100 gives three cells, 0 to 2. _MaxY of 150 is the top edge of the 300-high
			// view, whose pivot is centred by default.
			Assert.Equal(new[] { 0, 1, 2 }, provided);
			Assert.Equal(150f, masked.material.GetFloat("_MaxY"));

			// Scrolling down by 250 adds cells 3..5 at the end and recycles cell 0 at the start.
			masked.material.SetFloat("_MaxY", 0);
			Drag(list, new Vector2(0, 250));
			Assert.Equal(150f, masked.material.GetFloat("_MaxY"));
			EngineLoop.RunFrames(2);
			Assert.Equal(new[] { 0, 1, 2, 3, 4, 5 }, provided);
			Assert.Equal(new[] { "cell1", "cell2", "cell3", "cell4", "cell5" }, content.Cast<Transform>().Select(t => t.name));
			// The range is start 1 and end 6, one past the last of the five cells now present.
			Assert.Equal((1, 6), ranges.Last());

			// Scrolling back brings cell 0 in again and recycles 5 and 4 at the end; no new cell is made.
			Drag(list, new Vector2(0, -250));
			EngineLoop.RunFrames(2);
			Assert.Equal(0, provided.Last());
			Assert.Equal(new[] { "cell0", "cell1", "cell2", "cell3" }, content.Cast<Transform>().Select(t => t.name));
			// Cells 0 to 5 are the six ever made; four are in content, and the other two are kept
			// elsewhere under the list.
			Assert.Equal(6, list.GetComponentsInChildren<Transform>(true).Count(t => t.name.StartsWith("cell")));
			// cell1 sits one cell height, 100, below the top of content.
			Assert.Equal(new Vector2(0, -100), ((RectTransform)content.GetChild(1)).anchoredPosition);
		}

		[Fact]
		public void LuaFillsALoopListThroughItsBase()
		{
			// Lua needs a scene before CodeBundle can start it.
			CodeBundle.NewScene();
			LoopVerticalScrollRect loop = NewVerticalList(out RectTransform content);
			loop.gameObject.SetActive(true);
			LuaManager lua = CodeBundle.Start(@"
				provided = {}
				function Fill(loop)
					ETModel.LoopScrollSendIndexSource.Instance.ScrollToIndexEvent = function(cell, idx) provided[#provided + 1] = idx end
					loop.dataSource = ETModel.LoopScrollSendIndexSource.Instance
					loop.totalCount = 2
					loop:RefillCells()
				end");
			lua.Lua.GetFunction("Fill").Call(loop);
			EngineLoop.RunFrames(1);
			Assert.Equal("0,1", lua.Get("table.concat(provided, ',')"));
			// totalCount 2 leaves two children in content.
			Assert.Equal(2, content.childCount);
			Game.Close();
		}

		[Fact]
		public void HorizontalCarouselWrapsIndicesAtTheStart()
		{
			var provided = new List<int>();
			LoopScrollSendIndexSource.Instance.ScrollToIndexEvent = (cell, idx) => { cell.name = "cell" + idx; provided.Add(idx); };
			GameObject list = new GameObject("carousel");
			list.SetActive(false);
			RectTransform view = list.AddComponent<RectTransform>();
			view.sizeDelta = new Vector2(300, 100);
			RectTransform content = NewRect("content", view, Vector2.zero);
			// Content is anchored and pivoted at the view's left middle, so it grows to the right.
			content.anchorMin = content.pivot = new Vector2(0, 0.5f);
			content.anchorMax = new Vector2(0, 0.5f);
			GridLayoutGroup grid = content.gameObject.AddComponent<GridLayoutGroup>();
			grid.constraint = GridLayoutGroup.Constraint.FixedRowCount;
			grid.constraintCount = 1;
			LoopHorizontalScrollRect loop = list.AddComponent<LoopHorizontalScrollRect>();
			loop.content = content;
			loop.vertical = false;
			loop.prefab = NewRect("cell", null, Vector2.zero).gameObject;
			loop.dataSource = LoopScrollSendIndexSource.Instance;
			loop.totalCount = 2;
			// With carousel on and two items, indices repeat past either end.
			loop.carousel = true;
			list.SetActive(true);

			loop.RefillCells();
			Drag(list, new Vector2(150, 0));
			EngineLoop.RunFrames(2);
			// Five cells are handed out, cycling 0 and 1, and the children appear in the same
			// order.
			Assert.Equal(new[] { 0, 1, 0, 1, 0 }, provided);
			Assert.Equal(new[] { "cell0", "cell1", "cell0", "cell1", "cell0" }, content.Cast<Transform>().Select(t => t.name));
		}

		private static (GameObject view, RectTransform content) NewSnapView(Vector2 viewSize, Vector2 cell, Vector2 spacing, bool horizontal)
		{
			GameObject view = new GameObject("view");
			RectTransform rt = view.AddComponent<RectTransform>();
			rt.sizeDelta = viewSize;
			RectTransform content = NewRect("content", rt, Vector2.zero);
			GridLayoutGroup grid = content.gameObject.AddComponent<GridLayoutGroup>();
			grid.cellSize = cell;
			grid.spacing = spacing;
			// Five items of the given size, laid out by the grid with spacing between them.
			for (int i = 0; i < 5; i++) NewRect("item" + i, content, cell);
			ScrollRect scroll = view.AddComponent<ScrollRect>();
			scroll.content = content;
			scroll.horizontal = horizontal;
			scroll.vertical = !horizontal;
			return (view, content);
		}

		[Fact]
		public void HorizontalSnapCentresTheNearestActiveChild()
		{
			// A 0.2 s frame time lets each snap finish within the two frames run after a drag.
			EngineLoop.FrameTime = 0.2f;
			var (view, content) = NewSnapView(new Vector2(600, 200), new Vector2(200, 200), new Vector2(20, 0), true);
			// The grid skips inactive children, so the remaining items move up, 220 apart.
			content.GetChild(1).gameObject.SetActive(false);
			HorizontalCenterOnChild snap = view.AddComponent<HorizontalCenterOnChild>();
			var centred = new List<string>();
			// onCenter gives the child, its index among the active children, and how many are
			// active.
			snap.onCenter += (go, index, total) => centred.Add(go.name + " " + index + "/" + total);
			EngineLoop.RunFrames(1);

			// Positions 200, -20, -240, -460 for the four active items; a leftward drag to -250 goes on to -460.
			Drag(view, new Vector2(-250, 0), true);
			EngineLoop.RunFrames(2);
			Assert.Equal(new[] { "item4 3/4" }, centred);
			// The third argument is the precision in decimal places.
			Assert.Equal(-460f, content.localPosition.x, 2);
			Assert.False(snap.Centering);

			// with the last item inactive too, the far end is item3's place, not an empty one beyond it
			content.GetChild(4).gameObject.SetActive(false);
			// Start is called again so the snap reads which children are active now.
			snap.Start();
			centred.Clear();
			Drag(view, new Vector2(-250, 0), true);
			EngineLoop.RunFrames(2);
			Assert.Equal(new[] { "item3 2/3" }, centred);
			Assert.Equal(-240f, content.localPosition.x, 2);
		}

		[Fact]
		public void VerticalSnapMovesTheYAxis()
		{
			EngineLoop.FrameTime = 0.2f;
			var (view, content) = NewSnapView(new Vector2(200, 600), new Vector2(200, 200), new Vector2(0, 20), false);
			// VerticalCenterOnChild is looked up by name and added as a CenterOnChild.
			CenterOnChild snap = (CenterOnChild)view.AddComponent(typeof(CenterOnChild).Assembly.GetType("ETModel.VerticalCenterOnChild"));
			EngineLoop.RunFrames(1);

			// A downward drag of 250 ends with item2 centred and content at y -240.
			Drag(view, new Vector2(0, -250), true);
			EngineLoop.RunFrames(2);
			Assert.Equal("item2", snap.CenterChild.name);
			Assert.Equal(new Vector2(0, -240), (Vector2)content.localPosition);
		}
	}
}
