/*
 * Checks text formatting helpers and mesh effects by reading back the vertices Unity builds for a
 * Text. MakeText gives each text a RectTransform, a font and a size so it has glyphs to draw.
 * Rebuilt runs one frame so the graphic rebuild fills the CanvasRenderer's mesh, then expands that
 * mesh into triangle vertices, six per glyph quad. LuaCallTests reuses both helpers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ETModel;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Hall.Tests.UI2
{
	/// <summary>Text marks and the mesh effects, read from the mesh the end-of-frame rebuild hands the CanvasRenderer.</summary>
	[Collection("Game")]
	public class TextEffectTests : IDisposable
	{
		public TextEffectTests() { EngineLoop.Reset(); }
		public void Dispose() { EngineLoop.Reset(); }

		internal static T MakeText<T>(string text, Transform parent = null, TextAnchor alignment = TextAnchor.UpperLeft) where T : Text
		{
			var go = new GameObject("text");
			go.AddComponent<RectTransform>().SetParent(parent, false);
			T t = go.AddComponent<T>();
			t.font = new Font("Arial");
			t.fontSize = 20;
			t.alignment = alignment;
			t.text = text;
			return t;
		}

		internal static List<UIVertex> Rebuilt(Graphic g)
		{
			EngineLoop.RunFrames(1);
			var stream = new List<UIVertex>();
			new VertexHelper(g.canvasRenderer.GetMesh()).GetUIVertexStream(stream);
			return stream;
		}

		[Fact]
		public void GetAndSetTextFillMarksIncludingOneAtTheEnd()
		{
			// Marks are replaced by their position number, not by their order of appearance.
			Assert.Equal("AyBxC", ExtentionText.Get("A{1}B{0}C", "x", "y"));
			Assert.Equal("Lv 5", ExtentionText.Get("Lv {0}", 5));
			// Format specifiers apply, and \s in the format becomes a space.
			Assert.Equal("7 of 9", ExtentionText.Get("{0:N0}\\sof\\s{1}", 7, 9));
			// Marks that are not numbers, or are empty, are left as written.
			Assert.Equal("{x} {}", ExtentionText.Get("{x} {}", 1));

			Text label = MakeText<Text>("");
			label.SetText("x{0}", 1);
			Assert.Equal("x1", label.text);
			// Format reuses the pattern kept by SetText, with new arguments.
			label.Format(2);
			Assert.Equal("x2", label.text);
		}

		[Fact]
		public void OutlinePushesEachTriangleOutAndPacksTheColour()
		{
			Text plain = MakeText<Text>("1");
			var before = Rebuilt(plain);
			var outline = plain.gameObject.AddComponent<LrhTextOutLine>();
			outline.effectColor = new Color(0.2f, 0.4f, 0.6f, 0.8f);
			var after = Rebuilt(plain);

			// There are still six vertices: the outline enlarges the glyph's own triangles instead
			// of adding copies.
			Assert.Equal(6, after.Count);
			Assert.Equal(before.Min(v => v.position.x) - 1, after.Min(v => v.position.x));
			Assert.Equal(before.Max(v => v.position.x) + 1, after.Max(v => v.position.x));
			Assert.Equal(before.Max(v => v.position.y) + 1, after.Max(v => v.position.y));
			// The colour rides in the vertices: alpha in uv1.y and RGB in normal.
			Assert.All(after, v => Assert.Equal((0.8f, new Vector3(0.2f, 0.4f, 0.6f)), (v.uv1.y, v.normal)));
			// The UVs widen along with the positions: the first vertex's u falls and the second's
			// rises.
			Assert.True(after[0].uv0.x < before[0].uv0.x && after[1].uv0.x > before[1].uv0.x);
		}

		[Fact]
		public void OutlineDividesTheUvBoundsByTheMatchingScaleAxis()
		{
			var canvas = new GameObject("Canvas", typeof(RectTransform));
			canvas.AddComponent<Canvas>();
			canvas.AddComponent<CanvasScaler>().uiScaleMode = CanvasScaler.ScaleMode.ConstantPixelSize;
			Text text = MakeText<Text>("1", canvas.transform);
			text.transform.localScale = new Vector3(2, 1, 4);
			var uv = Rebuilt(text).Take(3).Select(v => v.uv0).ToList();
			text.gameObject.AddComponent<LrhTextOutLine>();
			UIVertex first = Rebuilt(text)[0];

			// An x scale of 2 halves the x values of the UV bounds stored in tangent; the y scale
			// of 1 leaves y unchanged.
			Assert.Equal(new Vector4(uv.Min(u => u.x) / 2, uv.Min(u => u.y), uv.Max(u => u.x) / 2, uv.Max(u => u.y)), first.tangent);
			// With no effectColor set, the colour packed into normal is zero.
			Assert.Equal(new Vector3(0, 0, 0), first.normal);
		}

		[Fact]
		public void GradientColoursTheTopAndBottomCornersOfEachGlyph()
		{
			Text text = MakeText<Text>("ab");
			var gradient = text.gameObject.AddComponent<TextVerticalGradientTwoColor>();
			gradient.colorTop = Color.red;
			gradient.colorBottom = Color.green;
			var verts = Rebuilt(text);

			Assert.Equal(12, verts.Count);
			float top = verts.Max(v => v.position.y);
			// Vertices at the top edge get colorTop; all others, including the bottom ones, get
			// colorBottom.
			Assert.All(verts, v => Assert.Equal(v.position.y == top ? (Color32)Color.red : (Color32)Color.green, v.color));
		}

		[Fact]
		public void ArtNumTextSpacesGlyphsAndRecentresAlsoOnAPixelPerfectCanvas()
		{
			foreach (bool pixelPerfect in new[] { false, true })
			{
				var canvas = new GameObject("Canvas", typeof(RectTransform));
				canvas.AddComponent<Canvas>().pixelPerfect = pixelPerfect;
				Text plain = MakeText<Text>("123", canvas.transform, TextAnchor.MiddleCenter);
				ArtNumText art = MakeText<ArtNumText>("123", canvas.transform, TextAnchor.MiddleCenter);
				foreach (Text t in new[] { plain, art }) t.rectTransform.sizeDelta = new Vector2(101, 100);
				art.lineSpacing = 5.9f;
				var expected = Rebuilt(plain);
				var verts = Rebuilt(art);

				Assert.Equal(18, verts.Count);
				// Glyph k, which is i/6, moves right by (k + 1) × 5. A lineSpacing of 5.9 acts as
				// a spacing of 5, so the three glyphs shift by 5, 10 and 15.
				for (int i = 0; i < verts.Count; i++)
					Assert.Equal(expected[i].position.x + (i / 6 + 1) * 5, verts[i].position.x, 3);
				// The mean of those shifts is 10, so the rect moves left by 10 to keep the text
				// centred.
				Assert.Equal(-10f, art.rectTransform.localPosition.x, 3);
				UnityEngine.Object.DestroyImmediate(canvas);
			}
		}
	}
}
