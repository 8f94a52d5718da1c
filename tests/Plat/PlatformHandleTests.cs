/*
 * Drives the hall's Lua calls into PlatformHandle, CommonManager and HelperWebView, and checks
 * both what reaches the Android phone object and what comes back. Each test builds a fresh scene
 * and starts a Lua main script that begins with Prelude. Prelude's handler appends every native
 * reply as "name|payload" to a Lua table, which Replies reads back. Phone requests are read from
 * AndroidPhone.Calls, and replies arrive as EngineLoop frames advance, except the settings reply,
 * which PumpUntil collects by running the main-thread callbacks. The constructor serves a
 * temporary folder through ProxiedServer, and Dispose puts back the statics that tests change.
 */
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
	/// <summary>Requests that the hall's Lua makes through PlatformHandle and the phone's replies to its handler, payment, the settings request and the web view, against the stand-in phone and server.</summary>
	[Collection("Game")]
	public class PlatformHandleTests : IDisposable
	{
		// what every test's main script starts with: the handler that each native reply is passed to
		private const string Prelude = @"
			replies = {}
			ETModel.PlatformHandle.NeedReqSettingConfig = false
			ETModel.PlatformHandle.HotFixPlatformHandler = function(name, payload) replies[#replies + 1] = name .. '|' .. payload end
			function Replies() return table.concat(replies, '\n') end
			";
		/// <summary>
		/// A uniquely named temporary folder per test instance, so no two tests share served files;
		/// Dispose deletes it with its contents.
		/// </summary>
		private readonly string site = Path.Combine(Path.GetTempPath(), "hall-plat-site-" + Guid.NewGuid().ToString("N"));
		private readonly ProxiedServer proxied;
		/// <summary>
		/// Set by Start; Replies and every read of Lua state need Start to have run first.
		/// </summary>
		private LuaManager lua;

		public PlatformHandleTests()
		{
			// Engine loop, phone and scene are static, so each test clears what the previous one
			// left.
			EngineLoop.Reset();
			AndroidPhone.Reset();
			CodeBundle.NewScene();
			// Pay requests reach the phone only on Android, which the pay test shows by switching
			// away later.
			Application.platform = RuntimePlatform.Android;
			Directory.CreateDirectory(site);
			// The one page that the web view test loads with status 200.
			File.WriteAllText(Path.Combine(site, "page.html"), "<html><body>hall</body></html>");
			proxied = new ProxiedServer(site);
		}

		public void Dispose()
		{
			// The pay test switches to another platform, so Android is restored for the next test.
			Application.platform = RuntimePlatform.Android;
			HelperWebView.Close();
			// Prelude set NeedReqSettingConfig to false and the tests install Lua hooks, so the
			// hooks are cleared and the flag is reset to true.
			PlatformHandle.HotFixPlatformHandler = null;
			PlatformHandle.NeedReqSettingConfig = true;
			UserInfo.HotFixGetSettingConfig = null;
			// The server is stopped before its folder is deleted.
			proxied.Dispose();
			Directory.Delete(site, true);
			EngineLoop.Reset();
			Game.Close();
		}

		/// <summary>
		/// Prelude comes first so the reply handler exists before Main makes any request.
		/// </summary>
		private void Start(string main) => lua = CodeBundle.Start(Prelude + main);

		/// <summary>
		/// With no replies the concatenation is "", and RemoveEmptyEntries turns that into an empty
		/// array instead of one empty entry.
		/// </summary>
		private string[] Replies() => ((string)lua.Get("Replies()")).Split('\n', StringSplitOptions.RemoveEmptyEntries);

		private static string[] PhoneCalls(string method)
		{
			// Each call becomes its arguments joined by commas: the receiving object name, the
			// callback name, then the request's own arguments.
			return AndroidPhone.Calls.Where(c => c.Method == method).Select(c => string.Join(",", c.Args)).ToArray();
		}

		[Fact]
		public void LoginRequestAndThePhonesReplyReachTheHandler()
		{
			// Two login requests in one Main, for two different channels.
			Start($"function Main() ETModel.PlatformHandle.Login({(int)EM_LoginChannel.Huawei}) ETModel.PlatformHandle.Login({(int)EM_LoginChannel.YYB_QQ}) end");
			EngineLoop.Tick();
			// After one tick the phone holds both requests in order, but no reply has come back
			// yet.
			Assert.Equal(new[] { "PlatformHandle,ThirdLoginCallBack,wechat", "PlatformHandle,ThirdLoginCallBack,YYB_QQ" }, PhoneCalls("login"));
			Assert.Empty(Replies());

			// The replies arrive on the next tick, in request order: the first has code -2 and the
			// second names its channel.
			EngineLoop.Tick();
			string[] replies = Replies();
			Assert.Equal(2, replies.Length);
			Assert.StartsWith("ThirdLoginCallBack|{\"code\":-2", replies[0]);
			Assert.Contains("\"channel\":\"YYB_QQ\"", replies[1]);
		}

		[Fact]
		public void PayEndsUnpaidAndConsumesNothing()
		{
			// Buy with a Lua completion callback, Pay with an icon and no callback, and a second
			// Buy that is used later off Android.
			Start($@"
				function Main() ETModel.PlatformHandle.Buy({(int)PayType.Alipay}, '{{""orderstr"":""x""}}', function() before = true end) end
				function PayWith(icon) ETModel.PlatformHandle.Pay({(int)PayType.YYB}, '{{""order"":""y""}}', icon, nil) end
				function BuyAgain() ETModel.PlatformHandle.Buy({(int)PayType.WeChat}, '{{}}', nil) end");
			// The icon is a C# Texture2D, so PayWith is called from C# and not from Main.
			lua.Lua.GetFunction("PayWith").Call(new Texture2D(2, 2));
			EngineLoop.RunFrames(2);

			// Buy's callback has run, even though the payment ends unpaid.
			Assert.Equal(true, lua.Get("before"));
			AndroidPhone.JavaCall[] pays = AndroidPhone.Calls.Where(c => c.Method == "pay").ToArray();
			Assert.Equal(new object[] { 0, "{\"orderstr\":\"x\"}", "PlatformHandle", "ThirdPayCallBack" }, pays[0].Args);
			// The argument at index 1 of the Pay call is left out of the comparison; the others
			// are the order string and the callback target.
			Assert.Equal(new object[] { "{\"order\":\"y\"}", "PlatformHandle", "ThirdPayCallBack" }, pays[1].Args.Where((a, i) => i != 1));
			// Both requests get the phone's Unpaid reply, and no consumeOwnedPurchase call follows
			// either of them.
			Assert.Equal(new[] { "ThirdPayCallBack|" + AndroidPhone.Unpaid, "ThirdPayCallBack|" + AndroidPhone.Unpaid }, Replies());
			Assert.Empty(PhoneCalls("consumeOwnedPurchase"));

			// off Android the pay request never reaches the phone
			Application.platform = RuntimePlatform.LinuxPlayer;
			lua.Lua.DoString("BuyAgain()");
			EngineLoop.RunFrames(2);
			// The count is still the two pay calls made on Android.
			Assert.Equal(2, PhoneCalls("pay").Length);
		}

		[Fact]
		public void ShareAndLocationRepliesComeBack()
		{
			// StartLocation's return value is kept in located for the assert below.
			Start($"function Main() ETModel.PlatformHandle.ShareWebpage({(int)SharePlatform.WechatSession}, 'http://share.example/x', 'title', 'des') located = ETModel.PlatformHandle.StartLocation() end");
			EngineLoop.RunFrames(2);

			Assert.Equal(true, lua.Get("located"));
			Assert.Equal(new[] { "PlatformHandle,ThirdShareCallBack,2,http://share.example/x,title,des" }, PhoneCalls("ShareWebpage"));
			// The share reply has code -1 and ends with the platform number that was sent, 2.
			Assert.Contains(Replies(), r => r.StartsWith("ThirdShareCallBack|{\"code\":-1") && r.EndsWith("\"platform\":2}"));
			Assert.Contains("GetLocationCallBack|{\"adCode\":\"310000\",\"city\":\"上海\"}", Replies());
			// The location reply is also stored in UserInfo.SDKLocationJsonStr.
			Assert.Equal("{\"adCode\":\"310000\",\"city\":\"上海\"}", lua.Get("ETModel.UserInfo.SDKLocationJsonStr"));
		}

		[Fact]
		public void SettingsRequestPostsTheDeviceFactsAndTheReplyLandsOnTheMainThread()
		{
			// Main installs the hook, sets a location and asks with an empty URL; AskMissing asks
			// for a path the server does not have.
			Start(@"
				settings = {}
				function Main()
					ETModel.UserInfo.HotFixGetSettingConfig = function(ok, body) settings[#settings + 1] = tostring(ok) .. '|' .. body end
					ETModel.UserInfo.SDKLocationJsonStr = '{""adCode"":""310000"",""city"":""上海""}'
					ETModel.CommonManager.GetSettingConfig('', false)
					asked = ETModel.UserInfo.SettingConfigJsonStr
				end
				function AskMissing() ETModel.CommonManager.GetSettingConfig('http://config.example/missing', false) end");
			// Inside Main, before any reply, SettingConfigJsonStr already reads "default".
			Assert.Equal("default", lua.Get("asked"));
			// The reply comes back off the main thread, so the test pumps callbacks until the hook
			// has run once.
			Assert.True(PumpUntil(() => (long)lua.Get("#settings") == 1));

			string answer = (string)lua.Get("ETModel.UserInfo.SettingConfigJsonStr");
			JObject reply = JObject.Parse(answer);
			Assert.Equal(0, (int)reply["code"]);
			// The reply's data holds the adCode and city set in Main, as cityCode and cityName,
			// along with channel 1000, "android" and UserInfo.MachineNumber.
			Assert.Equal("310000", (string)reply["data"]["cityCode"]);
			Assert.Equal("上海", (string)reply["data"]["cityName"]);
			Assert.Equal(1000, (int)reply["data"]["channel"]);
			Assert.Equal("android", (string)reply["data"]["platform"]);
			Assert.Equal(UserInfo.MachineNumber, (string)reply["data"]["mac"]);
			// The hook gets true and the same body that was stored in SettingConfigJsonStr.
			Assert.Equal("true|" + answer, lua.Get("settings[1]"));

			// a failed request leaves the error marker and hands the status to the hook
			lua.Lua.DoString("AskMissing()");
			Assert.True(PumpUntil(() => (long)lua.Get("#settings") == 2));
			Assert.Equal("postResultError", lua.Get("ETModel.UserInfo.SettingConfigJsonStr"));
			Assert.Equal("false|404", lua.Get("settings[2]"));
		}

		/// <summary>
		/// Polls for up to 10 s, running queued main-thread callbacks every 5 ms. It returns one
		/// last check, so a timeout gives false and the caller's Assert.True fails instead of
		/// hanging.
		/// </summary>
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
			// Web view requests go straight to the local server's port.
			string root = "http://127.0.0.1:" + proxied.Server.Port;
			// Loaded records "ok|status|text" and Heard records each message's RawMessage; Close
			// returns IsShow right after closing.
			Start($@"
				results, messages = {{}}, {{}}
				local function Loaded(ok, status, text) results[#results + 1] = tostring(ok) .. '|' .. status .. '|' .. text end
				local function Heard(m) messages[#messages + 1] = m.RawMessage end
				function Main() ETModel.HelperWebView.Show('{root}/page.html', nil, Loaded, Heard) end
				function ShowMissing() ETModel.HelperWebView.Show('{root}/none.html', nil, Loaded) end
				function ShowBad() ETModel.HelperWebView.Show('http://', nil, Loaded) end
				function SendClose() ETModel.HelperWebView.Show('uniwebview://close?x=1', nil, nil, Heard) end
				function Close() ETModel.HelperWebView.Close() return ETModel.HelperWebView.IsShow end");
			// A page that loads gives true, status 200 and its own URL as the text.
			Assert.True(EngineLoop.RunUntil(() => (long)lua.Get("#results") == 1));
			Assert.Equal("true|200|" + root + "/page.html", lua.Get("results[1]"));
			Assert.True(HelperWebView.IsShow);

			// a missing page still arrives as loaded, with its status; a dead host as an error
			lua.Lua.DoString("ShowMissing()");
			Assert.True(EngineLoop.RunUntil(() => (long)lua.Get("#results") == 2));
			Assert.StartsWith("true|404|", (string)lua.Get("results[2]"));
			lua.Lua.DoString("ShowBad()");
			Assert.True(EngineLoop.RunUntil(() => (long)lua.Get("#results") == 3));
			Assert.StartsWith("false|", (string)lua.Get("results[3]"));
			lua.Lua.DoString("SendClose()");
			EngineLoop.Tick();
			Assert.Equal(1L, lua.Get("#messages"));
			Assert.Equal("uniwebview://close?x=1", lua.Get("messages[1]"));

			// Close reports IsShow as false at once, but the UniWebView object is gone only after
			// the next tick.
			Assert.Equal(false, lua.Get("Close()"));
			EngineLoop.Tick();
			Assert.Null(GameObject.Find("UniWebView"));
		}
	}
}
