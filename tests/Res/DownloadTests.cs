/*
 * Runs the version check and hot-update downloads against a local server. The constructor fills
 * the server's folder with Version.json, a code file, a hall note and a game Lua file. It also
 * clears the persistent copies, routes HttpClient to the server through a proxy, and registers
 * ResourcesComponent and the event assemblies so that ResDownloadResultProbe hears each download
 * result. Each test starts a download task and Pump turns the synchronization context and event
 * system until the task ends. Fetched then reads and clears the server's log of requested files,
 * leaving out .json lists.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Eldeto.Util;
using ETModel;
using StubServer;
using Xunit;

namespace Hall.Tests.Res
{
	/// <summary>
	/// Handler for the "HttpDownloadResult" event. It keeps the latest info and code in statics,
	/// and the constructor sets Last back to null before each test.
	/// </summary>
	[Event("HttpDownloadResult")]
	public class ResDownloadResultProbe : AEvent<HttpDownloadResultInfo, int>
	{
		public static HttpDownloadResultInfo? Last;
		public static int LastCode;
		public override void Run(HttpDownloadResultInfo info, int code) { Last = info; LastCode = code; }
	}

	/// <summary>Version check and hot-update download against the stand-in server, as Init starts them.</summary>
	[Collection("Game")]
	public class DownloadTests : IDisposable
	{
		private readonly string site = Path.Combine(Path.GetTempPath(), "hall-site-" + Guid.NewGuid().ToString("N"));
		private readonly string persistent = PathHelper.AppResPersistentPath;
		private readonly Server server;

		public DownloadTests()
		{
			// By default the remote app version equals the local one and is not forced, so only
			// resources are updated.
			WriteVersion(HelperPlatform.GetVersionCode(), false);
			Write("code/common@code/main.lua", "function Main() end");
			Write("common/common@config__hallnote/hallnote.txt", "note v1");
			Write("game/gamelua/hall.lua", "return 1");
			// Port 0 lets the server take a free port, which server.Port then gives to the proxy.
			server = Server.Start(0, site);
			HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + server.Port);

			// Persistent files from an earlier test are removed so every download starts from
			// nothing; File.Delete does nothing when the file is missing.
			foreach (string dir in new[] { "common", "game" })
			{
				if (Directory.Exists(Path.Combine(persistent, dir))) Directory.Delete(Path.Combine(persistent, dir), true);
			}
			File.Delete(Path.Combine(persistent, "common@code"));
			File.Delete(Path.Combine(persistent, "Version.json"));

			// The download tasks' continuations post to this context, and only Pump's Update call
			// runs them.
			SynchronizationContext.SetSynchronizationContext(OneThreadSynchronizationContext.Instance);
			ResTests.Reset();
			Game.EventSystem.Add(DLLType.Model, typeof(ResourcesComponent).Assembly);
			// The test assembly is added as the Hotfix assembly so that the probe's Event
			// attribute is found.
			Game.EventSystem.Add(DLLType.Hotfix, typeof(DownloadTests).Assembly);
			Game.Scene.AddComponent<ResourcesComponent>();
			ResDownloadResultProbe.Last = null;
		}

		public void Dispose()
		{
			server.Dispose();
			Directory.Delete(site, true);
			ResTests.Reset();
		}

		private void Write(string path, string text)
		{
			path = Path.Combine(site, path);
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			File.WriteAllText(path, text);
		}

		private void WriteVersion(int appVersion, bool force)
		{
			Write("Version.json", "{\"Version\":\"1.0\",\"AppVersion\":" + appVersion + ",\"ResVersion\":3,\"ForceUpdate\":" + (force ? "true" : "false") + "}");
		}

		/// <summary>Runs frames the way Init.Update does until the task ends.</summary>
		private static T Pump<T>(Task<T> task)
		{
			// Gives each task 20 s and sleeps 1 ms between rounds.
			DateTime until = DateTime.UtcNow.AddSeconds(20);
			while (!task.IsCompleted && DateTime.UtcNow < until)
			{
				OneThreadSynchronizationContext.Instance.Update();
				Game.EventSystem.Update();
				Thread.Sleep(1);
			}
			// On timeout the test fails with a message instead of blocking on Result.
			Assert.True(task.IsCompleted, "timed out");
			return task.Result;
		}

		/// <summary>The files fetched since the last call (lists left out).</summary>
		private string[] Fetched()
		{
			// The log is locked while it is read and cleared, so each request shows up in exactly
			// one call's result.
			lock (server.Log)
			{
				string[] got = server.Log.Where(l => !l.EndsWith(".json")).ToArray();
				server.Log.Clear();
				return got;
			}
		}

		[Fact]
		public void VersionCheckDecidesTheUpdateMode()
		{
			// The remote app version is one higher and forced.
			WriteVersion(HelperPlatform.GetVersionCode() + 1, true);
			// DownloadBundle returns false when the check finds a whole-app update.
			Assert.False(Pump(BundleHelper.DownloadBundle()));

			VersionManager vm = VersionManager.Instance;
			Assert.Equal(HelperPlatform.GetVersionCode() + 1, vm.RemoteVersionInfo.AppVersion);
			Assert.Equal(HelperPlatform.GetVersionCode(), vm.LocalVersionInfo.AppVersion);
			Assert.Equal(HotFixMode.HasFullApp_ForceUpdate, vm.GetHotFixMode());
			// a whole-app update stops before any list is fetched
			Assert.DoesNotContain(server.Log, l => l.EndsWith("common.json"));
			// the local Version.json is written encrypted
			string local = File.ReadAllText(Path.Combine(persistent, "Version.json"));
			Assert.Equal(vm.LocalVersionInfo.AppVersion, HelperJson.DecyptToObject<VersionInfo>(local).AppVersion);
		}

		[Fact]
		public void FirstDownloadFetchesChangedFilesAndSecondNothing()
		{
			// A file that is not in the remote list, which the download must remove.
			Directory.CreateDirectory(Path.Combine(persistent, "common"));
			File.WriteAllText(Path.Combine(persistent, "common", "stale"), "x");

			Assert.True(Pump(BundleHelper.DownloadBundle()));
			// code, hallnote, gamelua and the manifest bundles "common" and "game"
			Assert.Equal(5, Fetched().Length);
			Assert.False(File.Exists(Path.Combine(persistent, "common", "stale")));
			foreach (FileVersionInfo info in VersionManager.Instance.RemoteCommonResConfig.FileInfoDict.Values)
			{
				// Each listed file's MD5 matches the copy written under persistent/common.
				Assert.Equal(info.MD5, UtilMD5.FileMD5(Path.Combine(persistent, "common", info.File)));
			}
			Assert.True(File.Exists(Path.Combine(persistent, "common@code")));
			Assert.Single(ResourcesComponent.AssetBundleManifestObjectList);
			Assert.Single(ResourcesComponent.GameAssetBundleManifestObjectList);

			// A second run with nothing changed on the server fetches no file.
			Assert.True(Pump(BundleHelper.DownloadBundle()));
			Assert.Empty(Fetched());

			// Changing one file on the server makes the next run fetch only its bundle, and the
			// loaded asset then has the new text.
			Write("common/common@config__hallnote/hallnote.txt", "note v2");
			Assert.True(Pump(BundleHelper.DownloadBundle()));
			Assert.Single(Fetched(), l => l.EndsWith("/common/common@config__hallnote"));
			Assert.Equal("note v2", Game.Scene.GetComponent<ResourcesComponent>().GetAsset<UnityEngine.TextAsset>("hallnote", "Config/").text);
		}

		[Fact]
		public void CodeOnlyDownloadFetchesTheCodeBundleOnce()
		{
			// A code-only download fetches only the code bundle, and repeating it fetches nothing.
			Assert.True(Pump(BundleHelper.DownloadCodeBundleAsync()));
			Assert.Single(Fetched(), l => l.EndsWith("/code/common@code"));
			Assert.True(File.Exists(Path.Combine(persistent, "common@code")));

			Assert.True(Pump(BundleHelper.DownloadCodeBundleAsync()));
			Assert.Empty(Fetched());
		}

		[Fact]
		public void AppDownloadWritesTheApkAndCanBeRetried()
		{
			Write("hall.apk", "apk");
			// The Url's host is reached through the proxy set in the constructor; AppSize 3 is the
			// length of the body "apk".
			VersionManager.Instance.RemoteVersionInfo = new VersionInfo { Url = "http://downloads.example/FullSpeedFlight/apk/hall.apk", AppSize = 3 };
			BundleDownloaderComponent downloader = Game.Scene.AddComponent<BundleDownloaderComponent>();
			string dir = Path.Combine(persistent, "apk");
			// The second download into the same folder also succeeds, over the existing file.
			Assert.True(Pump(downloader.DownloadAppAsync(dir, dir, "hall.apk")));
			Assert.True(Pump(downloader.DownloadAppAsync(dir, dir, "hall.apk")));
			Assert.Equal("apk", File.ReadAllText(Path.Combine(dir, "hall.apk")));
		}

		[Fact]
		public void ServerErrorsTakeTheHttpErrorPath()
		{
			// Without Version.json the first request fails as not found, and the event reports
			// code 210000.
			File.Delete(Path.Combine(site, "Version.json"));
			Assert.False(Pump(BundleHelper.DownloadBundle()));
			Assert.Equal(HttpDownloadResult.WebNotFound, ResDownloadResultProbe.Last.Value.Result);
			Assert.Equal(210000, ResDownloadResultProbe.LastCode);

			// nothing listening: responseCode 0
			server.Dispose();
			Assert.False(Pump(BundleHelper.DownloadBundle()));
			Assert.Equal(HttpDownloadResult.WebException, ResDownloadResultProbe.Last.Value.Result);
			Assert.Equal(0, ResDownloadResultProbe.Last.Value.Response.code);
		}
	}
}
