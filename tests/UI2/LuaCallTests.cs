/*
 * Calls UI helpers from Lua through the wraps LuaBinder registers on a fresh LuaState, which each
 * test disposes afterwards, and checks their effects from C#.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LuaInterface;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Hall.Tests.UI2
{
	/// <summary>The UI helpers and effects reached from Lua through their wraps.</summary>
	[Collection("Game")]
	public class LuaCallTests : IDisposable
	{
		private readonly LuaState lua = new LuaState();

		public LuaCallTests()
		{
			EngineLoop.Reset();
			LuaBinder.Bind(lua);
		}

		public void Dispose()
		{
			lua.Dispose();
			EngineLoop.Reset();
		}

		[Fact]
		public void LuaFindsThePanelRootOutlinesAMeshAndBuildsAButton()
		{
			var canvas = new GameObject("Canvas", typeof(RectTransform));
			canvas.AddComponent<Canvas>();
			var panels = new GameObject("UGUIPanels", typeof(RectTransform));
			panels.transform.SetParent(canvas.transform);
			new GameObject("Panels", typeof(RectTransform)).transform.SetParent(panels.transform);
			// GetPanelRoot is expected to return the first child under UGUIPanels, here the Panels
			// object.
			Assert.Same(panels.transform.GetChild(0), lua.DoString("return ETModel.UIViewManager.New():GetPanelRoot()")[0]);

			Text text = TextEffectTests.MakeText<Text>("1");
			var outline = text.gameObject.AddComponent<LrhTextOutLine>();
			TextEffectTests.Rebuilt(text);
			Mesh mesh = text.canvasRenderer.GetMesh();
			float left = mesh.vertices.Min(v => v.x);
			lua.DoString("function Outline(o, m) o.effectDistance = 2 o:ModifyMesh(m) end");
			// Lua sets the outline distance to 2 before modifying the mesh, so its leftmost vertex
			// moves out by 2.
			lua.GetFunction("Outline").Call(outline, mesh);
			Assert.Equal(left - 2, mesh.vertices.Min(v => v.x));

			// DefaultControls.Resources is built with New() from Lua. The created button must use
			// its own Image as target graphic and carry a child Text reading Button.
			var button = (GameObject)lua.DoString("return UnityEngine.UI.DefaultControls.CreateButton(UnityEngine.UI.DefaultControls.Resources.New())")[0];
			Assert.Same(button.GetComponent<Image>(), button.GetComponent<Button>().targetGraphic);
			Assert.Equal("Button", button.transform.Find("Text").GetComponent<Text>().text);
		}
	}
}
