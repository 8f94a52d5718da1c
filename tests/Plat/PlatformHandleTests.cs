using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using ETModel;
using Newtonsoft.Json.Linq;
using StubServer;
using UnityEngine;
using Xunit;

namespace Hall.Tests.Plat
{
	/// <summary>Requests through PlatformHandle and the phone's replies, payment, the settings request and the web view, against the stand-in phone and server.</summary>
	[Collection("Game")]
	public class PlatformHandleTests : IDisposable
	{
		private readonly string site = Path.Combine(Path.GetTempPath(), "hall-plat-site-" + Guid.NewGuid().ToString("N"));
		private readonly ProxiedServer proxied;
		private readonly List<string> replies = new List<string>();

		public PlatformHandleTests()
		{
			EngineLoop.Reset();
			AndroidPhone.Reset();
			Application.platform = RuntimePlatform.Android;
			Directory.CreateDirectory(site);
			File.WriteAllText(Path.Combine(site, "page.html"), "<html><body>hall</body></html>");
			proxied = new ProxiedServer(site);
			PlatformHandle.NeedReqSettingConfig = false;
			PlatformHandle.HotFixPlatformHandler = (name, payload) => replies.Add(name + "|" + payload);
		}

		public void Dispose()
		{
			Application.platform = RuntimePlatform.Android;
			PlatformHandle.HotFixPlatformHandler = null;
			PlatformHandle.NeedReqSettingConfig = true;
			UserInfo.HotFixGetSettingConfig = null;
			proxied.Dispose();
			Directory.Delete(site, true);
			EngineLoop.Reset();
		}

		private static string[] PhoneCalls(string method)
		{
			return AndroidPhone.Calls.Where(c => c.Method == method).Select(c => string.Join(",", c.Args)).ToArray();
		}

		[Fact]
		public void LoginRequestAndThePhonesReplyReachTheHandler()
		{
			PlatformHandle.Login(EM_LoginChannel.Huawei);
			PlatformHandle.Login(EM_LoginChannel.YYB_QQ);
			EngineLoop.Tick();
			Assert.Equal(new[] { "PlatformHandle,ThirdLoginCallBack,wechat", "PlatformHandle,ThirdLoginCallBack,YYB_QQ" }, PhoneCalls("login"));
			Assert.Empty(replies);

			EngineLoop.Tick();
			Assert.Equal(2, replies.Count);
			Assert.StartsWith("ThirdLoginCallBack|{\"code\":-2", replies[0]);
			Assert.Contains("\"channel\":\"YYB_QQ\"", replies[1]);
		}

		[Fact]
		public void PayEndsUnpaidAndConsumesNothing()
		{
			bool before = false;
			PlatformHandle.Buy((int)PayType.Alipay, "{\"orderstr\":\"x\"}", () => before = true);
			PlatformHandle.Pay((int)PayType.YYB, "{\"order\":\"y\"}", new Texture2D(2, 2), null);
			EngineLoop.RunFrames(2);

			Assert.True(before);
			AndroidPhone.JavaCall[] pays = AndroidPhone.Calls.Where(c => c.Method == "pay").ToArray();
			Assert.Equal(new object[] { 0, "{\"orderstr\":\"x\"}", "PlatformHandle", "ThirdPayCallBack" }, pays[0].Args);
			Assert.Equal(new object[] { "{\"order\":\"y\"}", "PlatformHandle", "ThirdPayCallBack" }, pays[1].Args.Where((a, i) => i != 1));
			Assert.Equal(new[] { "ThirdPayCallBack|" + AndroidPhone.Unpaid, "ThirdPayCallBack|" + AndroidPhone.Unpaid }, replies);
			Assert.Empty(PhoneCalls("consumeOwnedPurchase"));

			// off Android the pay request never reaches the phone
			Application.platform = RuntimePlatform.LinuxPlayer;
			PlatformHandle.Buy((int)PayType.WeChat, "{}", null);
			EngineLoop.RunFrames(2);
			Assert.Equal(2, PhoneCalls("pay").Length);
		}

		[Fact]
		public void ShareAndLocationRepliesComeBack()
		{
			PlatformHandle.ShareWebpage((int)SharePlatform.WechatSession, "http://share.example/x", "title", "des");
			Assert.True(PlatformHandle.StartLocation());
			EngineLoop.RunFrames(2);

			Assert.Equal(new[] { "PlatformHandle,ThirdShareCallBack,2,http://share.example/x,title,des" }, PhoneCalls("ShareWebpage"));
			Assert.Contains(replies, r => r.StartsWith("ThirdShareCallBack|{\"code\":-1") && r.EndsWith("\"platform\":2}"));
			Assert.Contains("GetLocationCallBack|{\"adCode\":\"310000\",\"city\":\"上海\"}", replies);
			Assert.Equal("{\"adCode\":\"310000\",\"city\":\"上海\"}", UserInfo.SDKLocationJsonStr);
		}

		[Fact]
		public void SettingsRequestPostsTheDeviceFactsAndTheReplyLandsOnTheMainThread()
		{
			var hook = new List<string>();
			UserInfo.HotFixGetSettingConfig = (ok, body) => hook.Add(ok + "|" + body);
			UserInfo.SDKLocationJsonStr = "{\"adCode\":\"310000\",\"city\":\"上海\"}";
			CommonManager.GetSettingConfig("", false);
			Assert.Equal("default", UserInfo.SettingConfigJsonStr);
			Assert.True(PumpUntil(() => hook.Count == 1));

			JObject reply = JObject.Parse(UserInfo.SettingConfigJsonStr);
			Assert.Equal(0, (int)reply["code"]);
			Assert.Equal("310000", (string)reply["data"]["cityCode"]);
			Assert.Equal("上海", (string)reply["data"]["cityName"]);
			Assert.Equal(1000, (int)reply["data"]["channel"]);
			Assert.Equal("android", (string)reply["data"]["platform"]);
			Assert.Equal(UserInfo.MachineNumber, (string)reply["data"]["mac"]);
			Assert.Equal("True|" + UserInfo.SettingConfigJsonStr, hook[0]);

			// a failed request leaves the error marker and hands the status to the hook
			CommonManager.GetSettingConfig("http://config.example/missing", false);
			Assert.True(PumpUntil(() => hook.Count == 2));
			Assert.Equal("postResultError", UserInfo.SettingConfigJsonStr);
			Assert.Equal("False|404", hook[1]);
		}

		private static bool PumpUntil(Func<bool> done)
		{
			var watch = Stopwatch.StartNew();
			while (!done() && watch.ElapsedMilliseconds < 10000)
			{
				AsyncModel.Instance.RunCallBackOnMainThread();
				Thread.Sleep(5);
			}
			return done();
		}

		[Fact]
		public void WebViewLoadsAPageReportsItsStatusAndCloses()
		{
			var results = new List<string>();
			var messages = new List<string>();
			string page = "http://127.0.0.1:" + proxied.Server.Port + "/page.html";
			HelperWebView.Show(page, null, (ok, status, text) => results.Add(ok + "|" + status + "|" + text), m => messages.Add(m.RawMessage));
			Assert.True(EngineLoop.RunUntil(() => results.Count == 1));
			Assert.Equal("True|200|" + page, results[0]);
			Assert.True(HelperWebView.IsShow);

			// a missing page still arrives as loaded, with its status; a dead host as an error
			HelperWebView.Show("http://127.0.0.1:" + proxied.Server.Port + "/none.html", null, (ok, status, text) => results.Add(ok + "|" + status));
			Assert.True(EngineLoop.RunUntil(() => results.Count == 2));
			Assert.Equal("True|404", results[1]);
			HelperWebView.Show("uniwebview://close?x=1", null, null, m => messages.Add(m.RawMessage));
			EngineLoop.Tick();
			Assert.Equal(new[] { "uniwebview://close?x=1" }, messages);

			HelperWebView.Close();
			EngineLoop.Tick();
			Assert.Null(GameObject.Find("UniWebView"));
			Assert.False(HelperWebView.IsShow);
		}

	}
}
