/*
 * Checks how the adaptation components size rects from the screen, the canvas and the static
 * safe-area values in SetCanvasBounds, with each effect applied as the engine loop runs frames.
 * Reset restores a 1920x1080 screen and clears those statics before and after every test, because
 * all the components share them. Internal reaches types by name so they can be added to objects by
 * Type, and Sprite makes a sprite of a given size for the image cases.
 */
using System;
using ETModel;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Hall.Tests.UI2
{
	/// <summary>Safe-area, canvas and icon sizing for a given screen, ticked through the frame loop.</summary>
	[Collection("Game")]
	public class AdaptationTests : IDisposable
	{
		public AdaptationTests() { Reset(); }
		public void Dispose() { Reset(); }

		private static void Reset()
		{
			EngineLoop.Reset();
			Screen.width = 1920;
			Screen.height = 1080;
			SetCanvasBounds.SafeRect = SetCanvasBounds.AdaptedSafeRect = new Rect();
			SetCanvasBounds.AdaptedWidth = SetCanvasBounds.AdaptedHeight = 0;
		}

		private static RectTransform Rect(string name, Transform parent, Vector2 size)
		{
			var rt = new GameObject(name).AddComponent<RectTransform>();
			rt.SetParent(parent, false);
			rt.sizeDelta = size;
			return rt;
		}

		/// <summary>The project declares some components internal; prefabs add them by type.</summary>
		private static Type Internal(string name) { return typeof(SetCanvasBounds).Assembly.GetType(name); }

		private static Sprite Sprite(float w, float h)
		{
			return UnityEngine.Sprite.Create(new Texture2D((int)w, (int)h), new Rect(0, 0, w, h), new Vector2(0.5f, 0.5f));
		}

		[Fact]
		public void SetFullScreenGrowsAStretchedBackgroundByTheSafeInsetAndReInitAppliesItAgain()
		{
			// With the anchors stretched, the left and bottom insets 40 and 10 become a negative
			// offsetMin, and the right inset, also 40, becomes offsetMax.x, so the rect grows by
			// the inset on three sides.
			SetCanvasBounds.AdaptedSafeRect = new Rect(40, 10, 1000, 500);
			RectTransform bg = Rect("bg", Rect("root", null, new Vector2(1000, 500)), Vector2.zero);
			bg.anchorMin = Vector2.zero;
			bg.anchorMax = Vector2.one;
			var adapt = bg.gameObject.AddComponent<SetFullScreen>();
			EngineLoop.RunFrames(2);

			Assert.Equal((new Vector2(-40, -10), new Vector2(40, 0)), (bg.offsetMin, bg.offsetMax));
			// ReInit applies the same insets again on top of the current offsets, doubling them to
			// 80 and 20.
			adapt.ReInit();
			Assert.Equal((new Vector2(-80, -20), new Vector2(80, 0)), (bg.offsetMin, bg.offsetMax));
		}

		[Fact]
		public void SetFullScreenSizesFixedRectsByTheRawInsetAndShrinksByTheRatio()
		{
			SetCanvasBounds.SafeRect = new Rect(30, 0, 1860, 1080);
			SetCanvasBounds.AdaptedSafeRect = new Rect(20, 0, 1240, 720);
			RectTransform root = Rect("root", null, new Vector2(1000, 500));
			RectTransform button = Rect("button", root, new Vector2(200, 80));
			button.gameObject.AddComponent<SetFullScreen>().Adaption = SetFullScreen.AdaptType.Button;
			RectTransform bar = Rect("bar", root, Vector2.zero);
			bar.anchorMin = Vector2.zero;
			bar.anchorMax = Vector2.one;
			var shrink = bar.gameObject.AddComponent<SetFullScreen>();
			shrink.Adaption = SetFullScreen.AdaptType.LeftAndRightShrink;
			shrink.ShrinkRatio = 0.5f;
			EngineLoop.RunFrames(1);

			// The fixed 200-wide button gains the raw SafeRect inset of 30 on each side: 200 + 2 ×
			// 30 = 260.
			Assert.Equal(new Vector2(260, 80), button.sizeDelta);
			// The stretched bar loses the adapted inset 20 times the ratio 0.5, that is 10 on each
			// side, from the root's 1000, leaving it 980 wide and starting at -490.
			Assert.Equal(new Rect(-490, -250, 980, 500), bar.rect);
		}

		[Fact]
		public void AutoCanvasScalerMatchesHeightOnAWideScreenAndRecordsTheCanvasSize()
		{
			Screen.width = 2436;
			Screen.height = 1125;
			var canvas = new GameObject("Canvas", typeof(RectTransform));
			canvas.AddComponent<Canvas>();
			var scaler = canvas.AddComponent<CanvasScaler>();
			scaler.uiScaleMode = CanvasScaler.ScaleMode.ScaleWithScreenSize;
			scaler.referenceResolution = new Vector2(1334, 750);
			canvas.AddComponent<UIAutoCanvasScaler>();
			EngineLoop.RunFrames(2);

			// 2436/1125 is wider than 1334/750, so the scaler matches height.
			Assert.Equal(1f, scaler.matchWidthOrHeight);
			Assert.NotEqual(new Vector2(1624, 750), UIAutoCanvasScaler.ReferenceResolution);
			EngineLoop.RunFrames(66);
			// The canvas size is not recorded within the first two frames, but by frame 68 it is:
			// the height stays 750 and the width is 750 × 2436/1125 = 1624.
			Assert.Equal(1624f, UIAutoCanvasScaler.ReferenceResolution.x, 2);
			Assert.Equal(750f, UIAutoCanvasScaler.ReferenceResolution.y, 2);
		}

		[Fact]
		public void BackgroundCoversTheRootCanvasAndRefitsWhenItsScaleChanges()
		{
			Screen.width = 1024;
			Screen.height = 768;
			var canvasGo = new GameObject("Canvas", typeof(RectTransform));
			Canvas canvas = canvasGo.AddComponent<Canvas>();
			canvasGo.GetComponent<RectTransform>().sizeDelta = new Vector2(1280, 720);
			RectTransform bg = Rect("bg", canvasGo.transform, new Vector2(100, 100));
			bg.gameObject.AddComponent<Image>().sprite = Sprite(1656, 720);
			bg.gameObject.AddComponent(Internal("UGUIBGAdapter"));
			EngineLoop.RunFrames(1);
			// The 1656×720 sprite is wider than the 1280×720 canvas, so it takes the canvas height
			// of 720 and its own width.
			Assert.Equal(new Vector2(1656, 720), bg.sizeDelta);

			Screen.width = 2560;
			canvas.scaleFactor = 2;
			EngineLoop.RunFrames(1);
			// After the change, the width follows 2560 / 2 = 1280 and the height keeps the
			// sprite's aspect.
			Assert.Equal(1280f, bg.sizeDelta.x, 3);
			Assert.Equal(1280f * 720 / 1656, bg.sizeDelta.y, 3);
		}

		[Fact]
		public void ParticlesShrinkOnlyOnScreensNarrowerThanTheReference()
		{
			// At 1080 wide, the 1080/2400 ratio is below the reference 1125/2436, so the scale of
			// 2 shrinks by their quotient; at 1200 the ratio is above it and the scale stays 2.
			foreach (var (width, expected) in new[] { (1080f, 2 * (1080f / 2400) / (1125f / 2436)), (1200f, 2f) })
			{
				SetCanvasBounds.AdaptedWidth = width;
				SetCanvasBounds.AdaptedHeight = 2400;
				var root = new GameObject("fx");
				var particle = new GameObject("p");
				particle.transform.SetParent(root.transform);
				particle.transform.localScale = new Vector3(2, 2, 2);
				particle.AddComponent<ParticleSystem>();
				root.AddComponent(Internal("UIParticleScale"));
				EngineLoop.RunFrames(1);
				Assert.Equal(expected, particle.transform.localScale.x, 4);
			}
		}

		[Fact]
		public void PropIconKeepsNativeSizeWithinTheLimitAndShrinksUniformlyBeyondIt()
		{
			var image = new GameObject("icon").AddComponent<Image>();
			var adjuster = image.gameObject.AddComponent<PropIconAdjuster>();
			image.sprite = Sprite(100, 80);
			adjuster.Adjust();
			Assert.Equal(new Vector2(100, 80), image.rectTransform.rect.size);

			image.sprite = Sprite(300, 200);
			adjuster.AdjustWithLimitParam(new Vector2(150, 150));
			// A 300×200 sprite in a 150 square scales by 0.5 to 150×100.
			Assert.Equal(new Vector2(150, 100), image.rectTransform.rect.size);
			image.sprite = Sprite(200, 400);
			adjuster.Adjust();
			// A height of 400 against the limit of 150 gives a factor of 0.375, so the width of
			// 200 becomes 75.
			Assert.Equal(new Vector2(75, 150), image.rectTransform.rect.size);

			// a wide limit that the height exceeds scales by the height
			image.sprite = Sprite(300, 200);
			adjuster.AdjustWithLimitParam(new Vector2(400, 100));
			Assert.Equal(new Vector2(150, 100), image.rectTransform.rect.size);
		}
	}
}
