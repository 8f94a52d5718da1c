/*
 * Drives the confirm dialog, the download panel and the HTTP error dialogs through DlgScene.
 * Buttons are pressed by sending pointer-click events, and the tests then read label and content
 * texts, the panel's activeSelf and the "quit" calls recorded by AndroidPhone. Dispose clears
 * Init.Instance and resets EngineLoop so the next test in the "Game" collection starts without a
 * leftover Init or frame state.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading;
using ETModel;
using StubServer;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

namespace Hall.Tests.Dlg
{
	/// <summary>The confirm dialog, the download panel and the HTTP error dialogs.</summary>
	[Collection("Game")]
	public class DialogTests : IDisposable
	{
		public void Dispose()
		{
			Init.Instance = null;
			EngineLoop.Reset();
		}

		private static void Click(GameObject go)
		{
			// Sends a click with an event that has no EventSystem, which still reaches every
			// pointer-click handler on go.
			ExecuteEvents.Execute(go, new PointerEventData(null), ExecuteEvents.pointerClickHandler);
		}

		private static string Label(GameObject button)
		{
			return button.GetComponent<FlexibleUIButton>().text.text;
		}

		/// <summary>Init as the start's DownloadResAndInit needs it, without running the start.</summary>
		private static Init NewInit()
		{
			var go = new GameObject("Init");
			// Adding a component to an inactive object keeps Unity from calling its Awake,
			// OnEnable and Start, so the Init exists without starting up.
			go.SetActive(false);
			return go.AddComponent<Init>();
		}

		private static int Quits()
		{
			// Counts every recorded phone call named "quit", which is how a quit button shows its
			// effect.
			return AndroidPhone.Calls.Count(c => c.Method == "quit");
		}

		[Fact]
		public void ConfirmDialogButtonsDoWhatTheySay()
		{
			Transform panels = DlgScene.Start();
			bool online = false;
			int retried = 0, quitted = 0;
			// the offline dialog of the start: retry only once the network is back, or quit
			Action open = () => DialogMgr.ShowConfirmViewTwoBtn(HelperConfig.Get("network_no_tip"), () =>
			{
				if (online)
				{
					DialogMgr.HideConfirmPanel();
					retried++;
				}
			}, () => quitted++, rightBtnDes: HelperConfig.Get("btn_connnect"), okAutoClose: false);
			open();
			GameObject panel = panels.Find("Panel_Confirm").gameObject;
			ReferenceCollector rc = panel.GetComponent<ReferenceCollector>();
			GameObject left = rc.Get<GameObject>("Button_Left"), right = rc.Get<GameObject>("Button_Right");
			Assert.Equal("网络未连接，请检查网络后重新连接", rc.Get<GameObject>("Content_Text").GetComponent<Text>().text);
			Assert.Equal("取消", Label(left));
			Assert.Equal("重新连接", Label(right));

			// While offline the handler does nothing, so the panel stays open and retried stays 0.
			Click(right);
			Assert.True(panel.activeSelf);
			Assert.Equal(0, retried);
			online = true;
			Click(right);
			Assert.False(panel.activeSelf);
			Assert.Equal(1, retried);

			open();
			Assert.True(panel.activeSelf);
			Click(left);
			Assert.False(panel.activeSelf);
			Assert.Equal(1, quitted);
			// Opening twice must reuse the one Panel_Confirm object rather than add a second
			// child.
			Assert.Single(panels.Cast<Transform>(), t => t.name == "Panel_Confirm");

			// one button with a display time: when it ends, the time handler runs, not the button's
			int timedOut = 0;
			// With showTime 0.05 the panel closes by itself; retried staying at 1 shows the button
			// callback was not run on timeout.
			DialogMgr.ShowConfirmViewOneBtn("wait", () => retried++, showTime: 0.05f, showTimeHandler: () => timedOut++);
			Assert.True(EngineLoop.RunUntil(() => !panel.activeSelf, 5f));
			Assert.Equal(1, timedOut);
			Assert.Equal(1, retried);
		}

		[Fact]
		public void DownloadFlowExceptionOpensRetryOrQuitDialog()
		{
			Transform panels = DlgScene.Start();
			// The detail "boom" does not appear in the text; the dialog shows only the fixed code
			// 210008.
			Game.EventSystem.Run("ShowConfirmView2", "DownloadResBundleExp", "boom");
			GameObject panel = panels.Find("Panel_Confirm").gameObject;
			ReferenceCollector rc = panel.GetComponent<ReferenceCollector>();
			Assert.Equal("未知错误(210008)，是否重试？", rc.Get<GameObject>("Content_Text").GetComponent<Text>().text);
			Assert.Equal("确定", Label(rc.Get<GameObject>("Button_Right")));
			Click(rc.Get<GameObject>("Button_Left"));
			Assert.False(panel.activeSelf);
			Assert.Equal(1, Quits());
		}

		[Fact]
		public void DownloadErrorCodesRouteToTheirDialogs()
		{
			Transform panels = DlgScene.Start();
			Func<string> content = () => panels.Find("Panel_Confirm/Content_Text").GetComponent<Text>().text;
			Func<string> button = () => Label(panels.Find("Panel_Confirm/Button_Right").gameObject);

			// a list that fails: the error code and the HTTP status in the text
			CommonManager.HttpDownloadError(new WebRequestResponse(false, 500, "HTTP/1.1 500 Internal Server Error"), 210005);
			Assert.Equal("网络错误（500），错误码：210005", content());
			Assert.Equal("确定", button());

			// no network: the retry waits for the network, and a toast says why
			Application.internetReachability = NetworkReachability.NotReachable;
			Init.Instance = NewInit();
			Assert.False(CommonManager.CheckNetWork(211001));
			Assert.Equal("网络未连接，请检查网络设置", content());
			Assert.Equal("重新连接", button());
			// The network is still unreachable, so the reconnect click leaves the dialog open.
			Click(panels.Find("Panel_Confirm/Button_Right").gameObject);
			Assert.True(panels.Find("Panel_Confirm").gameObject.activeSelf);
			// The toast appears only after frames run, so two frames are stepped before it is
			// read.
			EngineLoop.RunFrames(2);
			Assert.Equal("网络未连接，请检查网络设置", panels.GetComponentInChildren<Toast>().m_Text.text);

			// Version.json missing on the server: the one button quits
			CommonManager.HttpDownloadError(new WebRequestResponse(false, 404, "HTTP/1.1 404 Not Found"), 210000);
			Assert.Equal("请求的资源不存在", content());
			Assert.Equal("退出", button());
			Click(panels.Find("Panel_Confirm/Button_Right").gameObject);
			Assert.Equal(1, Quits());
		}

		[Fact]
		public void DownloadPanelShowsSizeSpeedProgressAndGoesAway()
		{
			Transform panels = DlgScene.Start();
			// A fresh temporary folder serves as the download site, so runs do not share files.
			string site = Path.Combine(Path.GetTempPath(), "hall-dlg-" + Guid.NewGuid().ToString("N"));
			// Removing earlier downloads makes the count of 12 reflect only this run.
			if (Directory.Exists(PathHelper.AppHotfixCommonResPath)) Directory.Delete(PathHelper.AppHotfixCommonResPath, true);
			Directory.CreateDirectory(Path.Combine(site, "common"));
			Directory.CreateDirectory(Path.Combine(site, "code"));
			Directory.CreateDirectory(Path.Combine(site, "game"));
			File.WriteAllText(Path.Combine(site, "Version.json"), "{\"Version\":\"1.0.0\",\"AppVersion\":1,\"ResVersion\":1}");
			// 12 files of 64 KB each give the 768 KB total that the panel must show, since 12 × 64
			// = 768.
			for (int i = 0; i < 12; i++) File.WriteAllBytes(Path.Combine(site, "common", "res" + i), new byte[64 * 1024]);
			File.WriteAllText(Path.Combine(site, "code", "common@code"), "code");
			File.WriteAllText(Path.Combine(site, "game", "g"), "game");
			IWebProxy proxy = HttpClient.DefaultProxy;
			SynchronizationContext context = SynchronizationContext.Current;
			Action pump = () => { OneThreadSynchronizationContext.Instance.Update(); Game.EventSystem.Update(); };
			using (Server server = Server.Start(0, site))
			{
				try
				{
					// Pointing the default proxy at the local server sends every request URL to
					// this site.
					HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + server.Port);
					// The async download resumes on this context, and pump drains it together with
					// the event system before each frame, so continuations run on the frame loop.
					SynchronizationContext.SetSynchronizationContext(OneThreadSynchronizationContext.Instance);
					EngineLoop.BeforeFrame += pump;
					EngineLoop.FrameTime = 0.1f;
					// Clears a remote version left by an earlier test so this download reads
					// Version.json from the site.
					Eldeto.Singleton<VersionManager>.Instance.RemoteVersionInfo = null;
					Init.Instance = NewInit();

					var done = BundleHelper.DownloadBundle();
					Assert.True(EngineLoop.RunUntil(() => panels.Find("Panel_Downloading") != null, 10));
					ReferenceCollector rc = panels.Find("Panel_Downloading").GetComponent<ReferenceCollector>();
					Func<string, string> text = key => rc.Get<GameObject>(key).GetComponent<Text>().text;
					// The speed text stays empty until the first progress update, so it is awaited
					// before its format is checked.
					Assert.True(EngineLoop.RunUntil(() => text("Text_speed") != "", 10));
					Assert.Matches(@"^下载速度：\d+KB/s$", text("Text_speed"));
					Assert.Matches(@"^已下载：\d*KB/768KB$", text("Text_down"));
					Assert.Matches(@"^\d+%$", text("Text_progress"));
					Assert.True(rc.Get<GameObject>("Slider_Progress").GetComponent<Slider>().value > 0);

					Assert.True(EngineLoop.RunUntil(() => done.IsCompleted, 20));
					Assert.Null(panels.Find("Panel_Downloading"));
					Assert.Null(Game.Scene.GetComponent<UIComponent>().Get("Panel_Downloading"));
					// Only the "res" files are counted, so other files in the same folder do not
					// affect the check.
					Assert.Equal(12, Directory.GetFiles(PathHelper.AppHotfixCommonResPath).Count(f => Path.GetFileName(f).StartsWith("res")));
				}
				finally
				{
					// Restores the frame hook, synchronization context and proxy even when an
					// assertion fails, then removes the temporary site.
					EngineLoop.BeforeFrame -= pump;
					SynchronizationContext.SetSynchronizationContext(context);
					HttpClient.DefaultProxy = proxy;
					Directory.Delete(site, true);
				}
			}
		}
	}
}
