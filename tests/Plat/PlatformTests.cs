using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using ETModel;
using StubServer;
using UnityEngine;
using Xunit;

namespace Hall.Tests.Plat
{
	/// <summary>The phone bridge and the public IP lookup, against the stand-in phone and server.</summary>
	[Collection("Game")]
	public class PlatformTests : IDisposable
	{
		private readonly string site = Path.Combine(Path.GetTempPath(), "hall-plat-site-" + Guid.NewGuid().ToString("N"));
		private readonly Server server;
		private readonly IWebProxy httpClientProxy = HttpClient.DefaultProxy, webRequestProxy = WebRequest.DefaultWebProxy;

		public PlatformTests()
		{
			EngineLoop.Reset();
			AndroidPhone.Reset();
			Application.platform = RuntimePlatform.Android;
			Directory.CreateDirectory(site);
			server = Server.Start(0, site);
			HttpClient.DefaultProxy = WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + server.Port);
		}

		public void Dispose()
		{
			HttpClient.DefaultProxy = httpClientProxy;
			WebRequest.DefaultWebProxy = webRequestProxy;
			server.Dispose();
			Directory.Delete(site, true);
			EngineLoop.Reset();
		}

		private static string[] PhoneCalls(string method)
		{
			return AndroidPhone.Calls.Where(c => c.Method == method).Select(c => string.Join(",", c.Args)).ToArray();
		}

		[Fact]
		public void DeviceFactsComeFromThePhone()
		{
			Assert.Equal("LinuxBrand LinuxModel", UserInfo.DeviceBrandModel);
			Assert.Equal(1, HelperPlatform.GetVersionCode());
			Assert.Equal(1, HelperPlatform.GetVersionCode());
			Assert.True(PhoneCalls("getCurrentVersionCode").Length <= 1);

			// a method the phone does not have fails as Java does
			Assert.Throws<AndroidJavaException>(() => HelperPlatform.GetString("noSuchMethod"));
		}

		[Fact]
		public void PublicIpComesFromTheLookupService()
		{
			Assert.Equal("127.0.0.1", Utils.GetPublicIpInfoPCOnline(out string address, out string cityCode));
			Assert.Equal("本机地址", address);
			Assert.Equal("", cityCode);
		}
	}
}
