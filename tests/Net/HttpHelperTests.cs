using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using BestHTTP;
using Brivolio;
using UnityEngine;
using Xunit;

namespace Hall.Tests.Net
{
	/// <summary>GameController's HTTP helpers, as Lua calls them, against a local endpoint that echoes the request.</summary>
	[Collection("Game")]
	public class HttpHelperTests : IDisposable
	{
		private readonly HttpListener listener = new HttpListener();
		private readonly string url;
		private readonly IWebProxy proxy = HttpClient.DefaultProxy;

		public HttpHelperTests()
		{
			EngineLoop.Reset();
			var probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
			probe.Stop();
			listener.Prefixes.Add(url);
			listener.Start();
			Task.Run(Serve);
			HttpClient.DefaultProxy = new WebProxy();
		}

		public void Dispose()
		{
			HttpClient.DefaultProxy = proxy;
			listener.Close();
			EngineLoop.Reset();
		}

		private async Task Serve()
		{
			while (listener.IsListening)
			{
				HttpListenerContext ctx;
				try { ctx = await listener.GetContextAsync(); }
				catch (Exception) { return; }
				string body = new StreamReader(ctx.Request.InputStream).ReadToEnd();
				ctx.Response.StatusCode = ctx.Request.Url.AbsolutePath == "/missing" ? 404 : 200;
				byte[] reply = Encoding.UTF8.GetBytes(ctx.Request.HttpMethod + " " + ctx.Request.ContentType + " " + body);
				ctx.Response.OutputStream.Write(reply, 0, reply.Length);
				ctx.Response.Close();
			}
		}

		[Fact]
		public void PostAndGetCallBackOnTheMainThreadWithStatusAndBody()
		{
			GameController controller = new GameObject("GameController").AddComponent<GameController>();
			HTTPResponse post = null, get = null, missing = null;
			int calls = 0;
			controller.SendPostHttpRequest(url + "api", "{\"uid\":7}", (req, resp) => { post = resp; calls++; });
			controller.GetHttpsConfig(url + "config", (req, resp) => { get = resp; calls++; });
			controller.GetHttpsConfig(url + "missing", (req, resp) => { missing = resp; calls++; }, 5, "text/plain");
			Assert.Equal(0, calls);
			Assert.True(EngineLoop.RunUntil(() => calls == 3));

			Assert.Equal(200, post.StatusCode);
			Assert.Equal("POST application/octet-stream {\"uid\":7}", post.DataAsText);
			Assert.Equal("GET application/json ", get.DataAsText);
			Assert.Equal(404, missing.StatusCode);
			Assert.False(missing.IsSuccess);

			// a refused connection calls back with no response
			listener.Stop();
			bool refused = false;
			controller.GetHttpsConfig(url + "config", (req, resp) => { refused = resp == null; calls++; });
			Assert.True(EngineLoop.RunUntil(() => calls == 4));
			Assert.True(refused);
		}
	}
}
