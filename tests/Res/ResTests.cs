/*
 * Checks VersionManager's hot-fix rules and ResourcesComponent loading from bundles packed by
 * DownloadSite.Pack into AppResPersistentPath. Each test starts from Reset, which closes the scene
 * and clears version info and the static manifest lists. The constructor then registers the
 * assembly that holds ResourcesComponent under DLLType.Model.
 */
using System;
using System.IO;
using System.Text;
using ETModel;
using StubServer;
using UnityEngine;
using Xunit;

namespace Hall.Tests.Res
{
	/// <summary>Version rules, the local Version.json format and asset loading from downloaded bundles.</summary>
	[Collection("Game")]
	public class ResTests : IDisposable
	{
		private readonly string site = Path.Combine(Path.GetTempPath(), "hall-res-" + Guid.NewGuid().ToString("N"));
		/// <summary>
		/// The downloader's storage folder; Bundle writes its packed files here.
		/// </summary>
		private readonly string persistent = PathHelper.AppResPersistentPath;

		public ResTests()
		{
			Reset();
			Game.EventSystem.Add(DLLType.Model, typeof(ResourcesComponent).Assembly);
		}

		public void Dispose()
		{
			if (Directory.Exists(site)) Directory.Delete(site, true);
			Reset();
		}

		/// <summary>A fresh scene and no version or manifest state left for the next test.</summary>
		internal static void Reset()
		{
			// The scene must exist before Close; Game.Scene is then read again by the tests that
			// follow.
			Assert.NotNull(Game.Scene);
			Game.Close();
			VersionManager.Instance.RemoteVersionInfo = null;
			VersionManager.Instance.LocalVersionInfo = null;
			// Both manifest lists are static, so closing the scene does not empty them.
			ResourcesComponent.AssetBundleManifestObjectList.Clear();
			ResourcesComponent.GameAssetBundleManifestObjectList.Clear();
		}

		/// <summary>Packs site/name as the server does and puts it where the downloader stores it.</summary>
		private void Bundle(string dir, string name, params (string file, string text)[] files)
		{
			foreach (var (file, text) in files)
			{
				string path = Path.Combine(site, name, file);
				Directory.CreateDirectory(Path.GetDirectoryName(path));
				File.WriteAllText(path, text);
			}
			// An empty dir puts the bundle straight into the persistent root, as used for
			// "common@code".
			string to = Path.Combine(persistent, dir);
			Directory.CreateDirectory(to);
			File.WriteAllBytes(Path.Combine(to, name), DownloadSite.Pack(Path.Combine(site, name)));
		}

		[Fact]
		public void HotFixModeRules()
		{
			VersionManager vm = new VersionManager();
			// A manager with no local or remote version reports Error.
			Assert.Equal(HotFixMode.Error, vm.GetHotFixMode());
			vm.LocalVersionInfo = new VersionInfo { AppVersion = 5, Version = "1.0.0" };
			vm.RemoteVersionInfo = new VersionInfo { AppVersion = 5, ForceUpdate = true, ResVersion = 3 };
			Assert.Equal(HotFixMode.ResUpdateMode, vm.GetHotFixMode());
			Assert.Equal("1.0.0.3", vm.RefreshShowVersion());
			vm.RemoteVersionInfo = new VersionInfo { AppVersion = 6, ForceUpdate = false, MinCapableVersion = 5 };
			// A newer app with MinCapableVersion 5 still fits the local app 5 and is optional;
			// raising it to 6 forces the update.
			Assert.Equal(HotFixMode.HasFullApp_AlternativeUpdate, vm.GetHotFixMode());
			vm.RemoteVersionInfo.MinCapableVersion = 6;
			Assert.Equal(HotFixMode.HasFullApp_ForceUpdate, vm.GetHotFixMode());
			Assert.Equal("http://downloads.example/FullSpeedFlight/", vm.DownloadUrlPrefix);
		}

		[Fact]
		public void AssetsComeFromDownloadedBundlesWithResourcesFallback()
		{
			Bundle("common", "common@config__hallnote", ("hallnote.txt", "note"));
			Bundle("common", "common@config__shared", ("shared.txt", "shared"));
			Bundle("common", "common", ("AssetBundleManifest.json", "{\"common@config__hallnote\": [\"common@config__shared\"]}"));
			Bundle("", "common@code", ("main.lua", "function Main() end"));
			ResourcesComponent res = Game.Scene.AddComponent<ResourcesComponent>();
			// The manifest comes from the "common" bundle and is registered before any asset that
			// has a dependency is loaded.
			ResourcesComponent.AssetBundleManifestObjectList.Add(res.GetAsset("common", "AssetBundleManifest") as AssetBundleManifest);

			// the dependency is loaded first and counted with the bundle
			Assert.Equal("note", res.GetAsset<TextAsset>("HallNote", "Config/").text);
			res.GetAsset<TextAsset>("hallnote", "Config/");
			// The second request raises the bundle's count to 2, while the shared dependency stays
			// at 1.
			Assert.Contains("common@config__hallnote:2", res.DebugString());
			Assert.Contains("common@config__shared:1", res.DebugString());
			res.UnloadBundle("common@config__hallnote");
			// Two unloads match the two loads and remove the bundle together with its dependency.
			res.UnloadBundle("common@config__hallnote");
			Assert.DoesNotContain("common@config__", res.DebugString());

			// a cleared cache loads the bundle again, and a common asset unloads by its own path
			Assert.Equal("note", res.GetAsset<TextAsset>("HallNote", "Config/").text);
			res.ClearAppointedABCache("HallNote", "Config/");
			Assert.Equal("note", res.GetAsset<TextAsset>("HallNote", "Config/").text);
			res.UnloadCommonAsset("HallNote", "Config/");
			Assert.DoesNotContain("common@config__hallnote", res.DebugString());

			// sprites of a raw-image bundle
			Bundle("common", "common@rawimages__bg", ("bg.png", ""));
			Assert.Equal("bg", res.GetRawSprite("bg").name);

			// not in any bundle: Resources
			Assert.NotNull(res.GetAsset<VersionSetting>("VersionSetting", ""));
			// Lua sources of the code bundle, by path or by dotted module name
			Assert.Equal("function Main() end", Encoding.UTF8.GetString(res.LoadLua("common@code", "main", out _)));
			// A dotted module name such as "hall.main" is also accepted.
			Assert.NotNull(res.LoadLua("common@code", "hall.main", out _));
		}

		[Fact]
		public void QueuedAssetLoadsCallBackInTurnAndFreeTheQueue()
		{
			Bundle("common", "common@config__queued", ("queued.txt", "q"));
			ResourcesComponent res = Game.Scene.AddComponent<ResourcesComponent>();
			AssetBundleManager manager = new GameObject("AssetBundleManager").AddComponent<AssetBundleManager>();
			// The mixed-case bundle name is matched to the lowercase bundle that DebugString
			// lists.
			AssetBundleParam param = new AssetBundleParam { assetBundleName = "common@config__Queued", assetName = "queued" };
			int done = 0;
			manager.LoadAsset(param, op => done++);
			manager.LoadAsset(param, op => done++);
			// Two loads queued before any frame runs must each call back once.
			Assert.True(EngineLoop.RunUntil(() => done == 2, 5f));
			Assert.Contains("common@config__queued", res.DebugString());
			// A load made after the queue has drained still calls back.
			manager.LoadAsset(param, op => done++);
			Assert.True(EngineLoop.RunUntil(() => done == 3, 5f));
			UnityEngine.Object.Destroy(manager.gameObject);
		}
	}
}
