/*
 * Exercises the phone bridge, the HTTP helpers, analytics logging, player-prefs lists and XML
 * files. The AndroidPhone call log and a ProxiedServer serve the phone and the network. The
 * constructor resets EngineLoop and AndroidPhone, sets the platform to Android and starts the
 * proxied server over an empty temporary site, and Dispose undoes this in reverse.
 */
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using ETModel;
using ETModel.BuryingID;
using StubServer;
using TalkingDataSDK;
using UnityEngine;
using Xunit;

namespace Hall.Tests.Plat
{
	/// <summary>
	/// A plain type for the XML round trip; its public fields are what gets serialized.
	/// </summary>
	public class PlatSavedGame
	{
		public string Name;
		public int Level;
	}

	/// <summary>The phone bridge and the public IP lookup, against the stand-in phone and server.</summary>
	[Collection("Game")]
	public class PlatformTests : IDisposable
	{
		/// <summary>
		/// xUnit builds a new instance for each test, so each test gets its own uniquely named site
		/// folder.
		/// </summary>
		private readonly string site = Path.Combine(Path.GetTempPath(), "hall-plat-site-" + Guid.NewGuid().ToString("N"));
		private readonly ProxiedServer proxied;

		public PlatformTests()
		{
			EngineLoop.Reset();
			AndroidPhone.Reset();
			Application.platform = RuntimePlatform.Android;
			Directory.CreateDirectory(site);
			proxied = new ProxiedServer(site);
		}

		public void Dispose()
		{
			proxied.Dispose();
			Directory.Delete(site, true);
			EngineLoop.Reset();
		}

		private static string[] PhoneCalls(string method)
		{
			// Returns the arguments of each call to method, joined with commas, one string per
			// call.
			return AndroidPhone.Calls.Where(c => c.Method == method).Select(c => string.Join(",", c.Args)).ToArray();
		}

		[Fact]
		public void DeviceFactsComeFromThePhone()
		{
			Assert.Equal(1000, ChannelSortUtil.ChannelId);
			Assert.Equal(EM_Channel.solravan, ChannelSortUtil.Channel);
			Assert.Equal("solravan", ChannelSortUtil.ChannelName);
			Assert.Equal(EM_LoginChannel.WeChat, ChannelSortUtil.GetLoginChannel());
			Assert.Equal("LinuxBrand LinuxModel", UserInfo.DeviceBrandModel);
			Assert.Equal(1, HelperPlatform.GetVersionCode());
			Assert.Equal(1, HelperPlatform.GetVersionCode());
			// Two reads but at most one phone call means the version code is cached; allowing zero
			// covers a read made before this test.
			Assert.True(PhoneCalls("getCurrentVersionCode").Length <= 1);

			// a method the phone does not have fails as Java does
			Assert.Throws<AndroidJavaException>(() => HelperPlatform.GetString("noSuchMethod"));
		}

		[Fact]
		public void PublicIpComesFromTheLookupService()
		{
			Assert.Equal("127.0.0.1", Utils.GetPublicIpInfoPCOnline(out string address, out string cityCode));
			Assert.Equal("本机地址", address);
			// The local lookup answers with the loopback address and an empty city code.
			Assert.Equal("", cityCode);
		}

		[Fact]
		public void PrefsListsAndXmlFilesRoundTrip()
		{
			string key = "plat.test." + Guid.NewGuid().ToString("N");
			PlayerPrefsHelper.AddStringToPlayerPrefs(key, "a");
			PlayerPrefsHelper.AddStringToPlayerPrefs(key, "b");
			PlayerPrefsHelper.AddStringToPlayerPrefs(key, "a");
			// Adding "a" again does not duplicate it, and the list keeps first-insertion order.
			Assert.Equal(new[] { "a", "b" }, PlayerPrefsHelper.GetStringArrayFromPlayerPrefs(key));
			PlayerPrefsHelper.RemoveStringFromPlayerPrefs(key, "a");
			Assert.True(PlayerPrefsHelper.IsContainsValueFromPlayerPrefs(key, "b"));
			Assert.False(PlayerPrefsHelper.IsContainsValueFromPlayerPrefs(key, "a"));

			string path = Path.Combine(site, "xml", "save.xml");
			HelperXml.Instance.Save(new PlatSavedGame { Name = "hall", Level = 3 }, path);
			PlatSavedGame back = HelperXml.Instance.Open<PlatSavedGame>(path);
			Assert.Equal("hall", back.Name);
			Assert.Equal(3, back.Level);
			// Malformed XML and a missing file both come back as null instead of throwing.
			Assert.Null(HelperXml.Instance.Deserialize<PlatSavedGame>("<broken"));
			Assert.Null(HelperXml.Instance.Open<PlatSavedGame>(path + ".missing"));
		}

		[Fact]
		public void AnalyticsCallsAreLoggedWithTheLaunchEventsFields()
		{
			TalkingDataLog.Clear();
			TalkingDataManager.Instance.Start();
			TalkingDataAdManager.Instance.Start();
			TalkingDataManager.Instance.LaunchBuryingPoint();

			string[] calls = TalkingDataLog.Calls.Select(c => c.ToString()).ToArray();
			// The expected GA app id ends in ONLINE or TEST depending on the build's environment.
			string appId = VersionManager.VersionSetter.Environment == EM_Environment.Online ? "ONLINE" : "TEST";
			Assert.Equal("TalkingDataGA.BackgroundSessionEnabled[]", calls[0]);
			// "1000" is the channel id checked in DeviceFactsComeFromThePhone.
			Assert.Equal("TalkingDataGA.OnStart[\"YOUR_TALKINGDATA_GA_APP_ID_" + appId + "\",\"1000\"]", calls[1]);
			Assert.Contains("TalkingDataAdTracking.Init[\"YOUR_TALKINGDATA_AD_APP_ID\",\"1000\",null]", calls);
			TalkingDataLog.Call launch = TalkingDataLog.Calls.Last();
			Assert.Equal("TalkingDataGA.OnEvent", launch.Api);
			Assert.Equal("launch", launch.Args[0]);
			var fields = (Dictionary<string, object>)launch.Args[1];
			Assert.Equal("solravan", fields["channel"]);
			Assert.Equal("LinuxBrand LinuxModel", fields["deviceModel"]);
			// All launch fields are logged as strings, including the boolean and the network type.
			Assert.Equal("False", fields["isEmulator"]);
			Assert.Equal("Android", fields["platform"]);
			Assert.Equal("2", fields["net"]);
			Assert.Equal(UserInfo.UUID, fields["uuid"]);

			// an event is reported by its own name
			CommonManager.EventBuryingPoint(EM_ModuleId.LOGIN, EM_ViewId.LOGIN, EM_EventId.LOGIN_auto_account_login, EM_ViewId.NONE);
			Assert.Equal("LOGIN_auto_account_login", ((Dictionary<string, object>)TalkingDataLog.Calls.Last().Args[1])["eventid"]);

			// account setters that Lua calls on the singleton are dropped until Lua sets an account
			CodeBundle.NewScene();
			TalkingDataLog.Clear();
			LuaManager lua = CodeBundle.Start(@"
				local td = ETModel.TalkingDataManager.Instance
				function Main() td:SetAccountName('n') end
				function Account() td:SetAccount('u1') td:SetAccountName('n') end");
			Assert.DoesNotContain(TalkingDataLog.Calls, c => c.Api.StartsWith("TDGAAccount"));
			lua.Lua.DoString("Account()");
			// After SetAccount("u1"), the name setter is logged with the account as its first
			// argument.
			Assert.Equal(new[] { "TDGAAccount.SetAccount[\"u1\"]", "TDGAAccount.SetAccountName[\"u1\",\"n\"]" },
				TalkingDataLog.Calls.Where(c => c.Api.StartsWith("TDGAAccount")).Select(c => c.ToString()));
			// Closes the scene that CodeBundle.NewScene set up for the Lua run.
			Game.Close();
		}

		[Fact]
		public void HttpHelperReportsBodiesStatusesAndErrors()
		{
			// The config host is answered through the proxied server, so a known body with code 0
			// comes back.
			string reply = HelperHttp.Instance.HttpPostService("http://config.example/PlanManage/GamePlanApi/GetResult", "{\"mac\":\"m\",\"channel\":1,\"version\":2,\"system\":0}", out EM_HttpResult result);
			Assert.Equal(EM_HttpResult.Success, result);
			Assert.StartsWith("{\"code\":0", reply);

			// A 404 comes back as the text "404" with the Exception result, not as an empty body.
			Assert.Equal("404", HelperHttp.Instance.HttpPostService("http://config.example/missing", "{}", out result));
			Assert.Equal(EM_HttpResult.Exception, result);
			// An empty URL returns an empty string and UrlIsNull.
			Assert.Equal("", HelperHttp.Instance.HttpPostService("", "{}", out result));
			Assert.Equal(EM_HttpResult.UrlIsNull, result);

			// a GET sends its arguments in the query string
			Assert.Contains("\"cip\":\"127.0.0.1\"", HelperHttp.Instance.HttpGetService("http://pv.sohu.com/cityjson", "ie=utf-8", out result));
			Assert.Equal(EM_HttpResult.Success, result);
		}
	}
}
