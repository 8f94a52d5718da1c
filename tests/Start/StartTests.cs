using System;
using System.IO;
using System.Linq;
using System.Threading;
using ETModel;
using StubServer;
using UnityEngine;
using Xunit;

namespace Hall.Tests.Start
{
	/// <summary>The whole start-up through Init, against the stand-in server.</summary>
	[Collection("Game")]
	public class StartTests : IDisposable
	{
		private readonly ProxiedServer proxied = new ProxiedServer(Server.SiteFolder);
		// the downloader keeps the first persistent path of the process
		private readonly string persistent = PathHelper.AppResPersistentPath;

		public StartTests()
		{
			if (Directory.Exists(persistent)) Directory.Delete(persistent, true);
		}

		public void Dispose()
		{
			Stop();
			proxied.Dispose();
		}

		private static void Stop()
		{
			foreach (string name in new[] { "Init", "Boot" })
			{
				GameObject go = GameObject.Find(name);
				if (go != null) UnityEngine.Object.DestroyImmediate(go);
			}
			Assert.NotNull(Game.Scene);
			Game.Close();
			EngineLoop.Reset();
		}

		/// <summary>The first scene, Init added to it, frames until Lua has started.</summary>
		private bool Run()
		{
			Stop();
			AndroidPhone.Reset();
			Hall.Tests.Dlg.DlgScene.Canvas();
			// Init puts its own synchronization context on the thread; the test runner's goes back after
			SynchronizationContext context = SynchronizationContext.Current;
			SynchronizationContext.SetSynchronizationContext(null);
			new GameObject("Init").AddComponent<Init>();
			try { return EngineLoop.RunUntil(() => GameObject.Find("Boot/LuaManager") != null, 30f); }
			finally { SynchronizationContext.SetSynchronizationContext(context); }
		}

		[Fact]
		public void DownloadsTheCodeBundleAndStartsLua()
		{
			Assert.True(Run());
			foreach (string name in new[] { "GameController", "AssetBundleManager", "LuaManager" })
				Assert.NotNull(GameObject.Find("Boot/" + name));
			Assert.True(File.Exists(Path.Combine(persistent, "common@code")));
			string[] log;
			lock (proxied.Server.Log) log = proxied.Server.Log.ToArray();
			Assert.Single(log, l => l.EndsWith("/common@code"));
		}
	}
}
