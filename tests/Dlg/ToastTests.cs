using System.Linq;
using ETModel;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Hall.Tests.Dlg
{
	/// <summary>Toasts and the configured text.</summary>
	[Collection("Game")]
	public class ToastTests
	{
		[Fact]
		public void TwoToastsStackTheOlderUpAndEachGoesAfterItsTime()
		{
			Transform panels = DlgScene.Start();
			ToastMgr.Show("first", 0.2f, 1f);
			// Two frames let the toast appear under the panels before it is looked up.
			EngineLoop.RunFrames(2);
			Toast first = panels.GetComponentsInChildren<Toast>().Single();
			Assert.Equal("first", first.m_Text.text);

			ToastMgr.Show("second");
			EngineLoop.RunFrames(30);
			Toast second = panels.GetComponentsInChildren<Toast>().Single(t => t != first);
			Assert.Equal("second", second.m_Text.text);
			float firstY = ((RectTransform)first.transform).anchoredPosition.y, secondY = ((RectTransform)second.transform).anchoredPosition.y;
			// The older toast sits above the newer one by the newer one's background height plus
			// 10, compared to 3 decimals.
			Assert.Equal(second.BGHeight + 10, firstY - secondY, 3);

			// Destroyed Unity objects compare equal to null, so this waits for the first toast to
			// be destroyed while the second, shown later, remains.
			Assert.True(EngineLoop.RunUntil(() => first == null, 5));
			Assert.True(second != null);
			Assert.True(EngineLoop.RunUntil(() => second == null, 5));
			Assert.Empty(ToastCheck.Singleton.ShowQueue);

			// a newer toast that ends first leaves the older one tracked
			ToastMgr.Show("third", 0.2f, 3f);
			EngineLoop.RunFrames(2);
			// Fourth is shown with 0.5 against third's 3 and ends first; the queue must then hold
			// only third.
			ToastMgr.Show("fourth", 0.2f, 0.5f);
			EngineLoop.RunFrames(30);
			Toast third = panels.GetComponentsInChildren<Toast>().Single(t => t.m_Text.text == "third");
			Assert.True(EngineLoop.RunUntil(() => ToastCheck.Singleton.ShowQueue.Count == 1, 5));
			Assert.Same(third, ToastCheck.Singleton.ShowQueue.Single());
		}

		[Fact]
		public void ConfigTextFillsItsArguments()
		{
			DlgScene.Start();
			// The two arguments fill the template's placeholders in order.
			Assert.Equal("已下载：1.00M/2.00M", HelperConfig.Get("hotfix_res_progress_download1", "1.00M", "2.00M"));
			Assert.Equal("确定", HelperConfig.Get("btn_confirm"));
			// A missing key gives the empty string.
			Assert.Equal("", HelperConfig.Get("no_such_key"));

			// the copyright line comes from the SDK config, into the child "Text_Ver"
			var go = new GameObject("Copyright", typeof(RectTransform));
			var text = new GameObject("Text_Ver", typeof(RectTransform), typeof(Text)).GetComponent<Text>();
			text.transform.SetParent(go.transform, false);
			go.AddComponent<CopyrightInfoSetter>();
			EngineLoop.RunFrames(1);
			Assert.Equal(HelperConfig.LoadSdkConfig().GetString("copyright_version_hy"), text.text);
			// Guards against the config value itself being empty, which would let the equality
			// above pass with the text never set.
			Assert.NotEqual("", text.text);
		}
	}
}
