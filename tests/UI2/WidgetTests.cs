/*
 * Checks UI widgets and helpers by stepping EngineLoop frames: sprite-digit layout, rolling
 * numbers, staggered reveals, animator and Spine hooks, canvas lookup, fill smoothing, event
 * callbacks and tree and ID checks. The constructor and Dispose both reset EngineLoop so frame
 * time and timers do not carry over between tests.
 */
using System;
using System.Collections.Generic;
using ETModel;
using Spine.Unity;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace Hall.Tests.UI2
{
	/// <summary>Sprite digits, the rolling number, the staggered reveal, the animation hooks and the UI helpers.</summary>
	[Collection("Game")]
	public class WidgetTests : IDisposable
	{
		public WidgetTests() { EngineLoop.Reset(); }
		public void Dispose() { EngineLoop.Reset(); }

		private static Sprite Sprite(float w, float h)
		{
			// The sprite covers a texture of the same size with a zero pivot, so its size is w ×
			// h.
			return UnityEngine.Sprite.Create(new Texture2D((int)w, (int)h), new Rect(0, 0, w, h), Vector2.zero);
		}

		[Fact]
		public void ImageTextLaysOutSpriteDigitsCentredAndReusesThem()
		{
			var go = new GameObject("num");
			var font = go.AddComponent<ImageFont>();
			font.Chars = new[] { "1", "2" };
			font.Images = new[] { Sprite(20, 30), Sprite(20, 30) };
			var text = go.AddComponent<ImageText>();
			text.Font = font;
			text.Gap = 2;
			text.Text = "12";
			EngineLoop.RunFrames(1);

			Assert.Equal(2, go.transform.childCount);
			// Two 20-wide digits with a gap of 2 span 42, so centring puts the first at -21 and
			// the second at -21 + 20 + 2 = 1.
			Assert.Equal(("1", -21f), (go.transform.GetChild(0).name, go.transform.GetChild(0).localPosition.x));
			Assert.Equal(("2", 1f), (go.transform.GetChild(1).name, go.transform.GetChild(1).localPosition.x));
			Assert.Equal(new Vector2(20, 30), go.transform.GetChild(1).GetComponent<RectTransform>().sizeDelta);

			Transform first = go.transform.GetChild(0);
			text.Text = "2";
			EngineLoop.RunFrames(2);
			Assert.Equal(1, go.transform.childCount);
			Assert.Same(first, go.transform.GetChild(0));
			// One digit of width 20 centres at -10, and the existing child is reused rather than
			// recreated.
			Assert.Equal(("2", -10f), (first.name, first.localPosition.x));
		}

		[Fact]
		public void TextChangeEffectRollsToTheTargetOverTheChangeTimeAndStopsWhenDisabled()
		{
			var effect = new GameObject("coins").AddComponent<Text>().gameObject.AddComponent<UGUITextChangeEffect>();
			effect.SetChangeText(0, 1000);
			EngineLoop.RunFrames(42);
			long shown = long.Parse(effect.NumText.text);
			// Partway through the change time the shown value lies strictly between the start and
			// the target.
			Assert.InRange(shown, 1, 999);
			EngineLoop.RunFrames(48);
			Assert.Equal("1000", effect.NumText.text);

			effect.SetChangeText(1000, 2000);
			EngineLoop.RunFrames(36);
			effect.gameObject.SetActive(false);
			string frozen = effect.NumText.text;
			EngineLoop.RunFrames(90);
			// Once the object is disabled the text stays frozen however many frames run.
			Assert.Equal(frozen, effect.NumText.text);

			effect.gameObject.SetActive(true);
			effect.SetChangeText(5, 7);
			EngineLoop.RunFrames(90);
			// After it is enabled again, a new change still reaches its target.
			Assert.Equal("7", effect.NumText.text);
		}

		[Fact]
		public void LayoutGroupEffectRevealsItemsOneByOneAndKeepsTheCallersList()
		{
			var go = new GameObject("grid");
			go.AddComponent<HorizontalLayoutGroup>();
			var effect = go.AddComponent<LayoutGroupEffect>();
			var items = new List<Transform>();
			for (int i = 0; i < 3; i++)
			{
				var item = new GameObject("item" + i).transform;
				item.SetParent(go.transform);
				items.Add(item);
			}
			int done = 0;
			for (int round = 1; round <= 2; round++)
			{
				effect.PlayEffect(() => done++, items);
				// The caller's list keeps all three items, and every scale is zeroed at once.
				Assert.Equal(3, items.Count);
				Assert.All(items, t => Assert.Equal(Vector3.zero, t.localScale));
				EngineLoop.RunFrames(18);
				// After 18 frames only the first item is fully shown.
				Assert.Equal(new[] { 1f, 0f, 0f }, items.ConvertAll(t => t.localScale.x));
				EngineLoop.RunFrames(30);
				Assert.All(items, t => Assert.Equal(Vector3.one, t.localScale));
				// The callback runs once per round, so a second PlayEffect on the same list works.
				Assert.Equal(round, done);
			}
		}

		[Fact]
		public void AnimatorBehaviourCallsEachHandlerOnce()
		{
			var behaviour = ScriptableObject.CreateInstance<PanelAnimatorBehaviour>();
			int entered = 0, exited = 0;
			behaviour.OnStateEnter1 = (a, s, l) => entered++;
			behaviour.OnStateMachineExit2 = (a, h, c) => exited++;
			for (int i = 0; i < 2; i++)
			{
				behaviour.OnStateEnter(null, new AnimatorStateInfo(), 0);
				behaviour.OnStateMachineExit(null, 0, new UnityEngine.Animations.AnimatorControllerPlayable());
			}
			// Two rounds of calls give one call each, so every handler fires only once.
			Assert.Equal((1, 1), (entered, exited));
		}

		[Fact]
		public void LoadingAnimationLoopsOnTrackOneOnceTheIntroCompletesInTheLaunchScene()
		{
			var scene = SceneManager.GetActiveScene();
			string before = scene.name;
			// The name is set to "Launch" because the controller's behaviour here applies in that
			// scene; it is restored at the end.
			scene.name = "Launch";
			var go = new GameObject("loading");
			var skeleton = new GameObject("spine").AddComponent<SkeletonGraphic>();
			skeleton.transform.SetParent(go.transform);
			go.AddComponent<LoadingAnimController>();
			EngineLoop.RunFrames(1);

			Assert.Equal(("in", false), (skeleton.startingAnimation, skeleton.startingLoop));
			skeleton.AnimationState.SetAnimation(0, "in", false);
			skeleton.AnimationState.CompleteTrack(0);
			// Completing the intro on track 0 starts "loop" on track 1.
			Assert.Equal("loop", skeleton.AnimationState.GetCurrent(1).Animation.Name);
			Assert.True(skeleton.AnimationState.GetCurrent(1).Loop);
			scene.name = before;
		}

		[Fact]
		public void HelpersFindTheRootCanvasSmoothAFillAndDropCallbacksWithTheObject()
		{
			var canvas = new GameObject("Canvas", typeof(RectTransform));
			canvas.AddComponent<Canvas>();
			var panels = new GameObject("Panels", typeof(RectTransform));
			panels.transform.SetParent(new GameObject("UGUIPanels", typeof(RectTransform)).transform);
			panels.transform.parent.SetParent(canvas.transform);
			// The lookups walk Canvas/UGUIPanels/Panels as built here.
			Assert.Same(canvas.transform, UIViewManager.Instance.GetRootCanvasTrans());
			Assert.Same(panels.transform, UIViewManager.Instance.GetPanelRoot());
			Assert.Same(canvas.GetCanvas(), UIViewManager.Instance.GetRootCanvas());

			var image = new GameObject("bar").AddComponent<Image>();
			Text tip = new GameObject("tip").AddComponent<Text>();
			image.fillAmount = 0;
			EngineLoop.FrameTime = 0.05f;
			EngineLoop.RunFrames(1);
			image.SmoothValue(0.5f, 10, tip, true);
			// One call moves the fill only part of the way: from 0 toward 0.5 it reaches 0.25,
			// shown as 25% on the tip text.
			Assert.Equal(0.25f, image.fillAmount, 4);
			Assert.Equal("25%", tip.text);
			image.SmoothValue(1f, 10, tip, false);
			Assert.Equal("38%", tip.text);
			image.SetAlpha(0.5f);
			Assert.Equal(0.5f, image.color.a);

			var holder = new GameObject("holder");
			var got = new List<object>();
			holder.AddEventCallback("OnClicked", args => got.AddRange(args));
			holder.RunEventCallback("OnClicked", 7);
			UnityEngine.Object.Destroy(holder);
			EngineLoop.RunFrames(1);
			holder.RunEventCallback("OnClicked", 8);
			// After Destroy and a frame, the callback registered on holder no longer runs, so only
			// 7 was received.
			Assert.Equal(new object[] { 7 }, got);
		}

		[Fact]
		public void GameObjectUtilSearchesTheTreeAndChecksResidentIdNumbers()
		{
			var root = new GameObject("root").transform;
			var deep = new GameObject("deep").transform;
			deep.SetParent(new GameObject("mid").transform);
			deep.parent.SetParent(root);
			Assert.Same(deep, root.Search("deep"));
			// An empty name finds nothing.
			Assert.Null(root.Search(""));

			// A lowercase check letter is accepted; a wrong check digit, an unknown region prefix,
			// month 13 and a bad 15-digit number are rejected.
			Assert.True(GameObjectUtil.CheckIDCard("11010519491231002x"));
			Assert.False(GameObjectUtil.CheckIDCard("110105194912310021"));
			Assert.False(GameObjectUtil.CheckIDCard("99010519491231002X"));
			Assert.False(GameObjectUtil.CheckIDCard("11010519491331002X"));
			Assert.False(GameObjectUtil.CheckIDCard("990105491231002"));
			// Two Chinese characters pass, while a single character or a mix with Latin letters
			// fails.
			Assert.True(GameObjectUtil.CheckRealName("张三"));
			Assert.False(GameObjectUtil.CheckRealName("张"));
			Assert.False(GameObjectUtil.CheckRealName("张a"));
		}
	}
}
