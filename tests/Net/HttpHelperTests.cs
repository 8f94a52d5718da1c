/*
 * Runs GameController's POST and GET helpers from Lua against an HttpListener on a free local
 * port. Its Serve loop answers each request with its method, content type and body, and with 404
 * for /missing. Callbacks arrive on later frames, so the test pumps EngineLoop until every result
 * is set. It then stops the listener to check the callback for a refused connection. The default
 * proxy is swapped for an empty WebProxy during the test and restored in Dispose.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Brivolio;
using ETModel;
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
		/// <summary>
		/// Saved so Dispose can put it back.
		/// </summary>
		private readonly IWebProxy proxy = HttpClient.DefaultProxy;

		public HttpHelperTests()
		{
			EngineLoop.Reset();
			CodeBundle.NewScene();
			// A free port is found by binding a TcpListener to port 0 and stopping it, and that
			// port goes into the HttpListener prefix.
			var probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
			probe.Stop();
			listener.Prefixes.Add(url);
			listener.Start();
			// Serve runs in the background for the life of the test.
			Task.Run(Serve);
			HttpClient.DefaultProxy = new WebProxy();
		}

		public void Dispose()
		{
			HttpClient.DefaultProxy = proxy;
			listener.Close();
			EngineLoop.Reset();
			Game.Close();
		}

		private async Task Serve()
		{
			while (listener.IsListening)
			{
				HttpListenerContext ctx;
				// Once the listener is stopped or closed the wait throws, which ends the loop.
				try { ctx = await listener.GetContextAsync(); }
				catch (Exception) { return; }
				string body = new StreamReader(ctx.Request.InputStream).ReadToEnd();
				ctx.Response.StatusCode = ctx.Request.Url.AbsolutePath == "/missing" ? 404 : 200;
				// The reply joins method, content type and body with spaces, so a GET with no body
				// leaves a trailing space.
				byte[] reply = Encoding.UTF8.GetBytes(ctx.Request.HttpMethod + " " + ctx.Request.ContentType + " " + body);
				ctx.Response.OutputStream.Write(reply, 0, reply.Length);
				ctx.Response.Close();
			}
		}

		[Fact]
		public void PostAndGetCallBackOnTheMainThreadWithStatusAndBody()
		{
			// Lua sends through GameController and reads the finished request in its callback
			new GameObject("GameController").AddComponent<GameController>();
			LuaManager lua = CodeBundle.Start("Url = '" + url + @"'
				results = {}
				local function Keep(name) return function(req, resp)
					results[name] = resp and (resp.StatusCode .. ' ' .. tostring(resp.IsSuccess) .. ' ' .. resp.DataAsText) or ('none ' .. tostring(req.Uri))
				end end
				function Main()
					local c = Brivolio.GameController.Instance
					c:SendPostHttpRequest(Url .. 'api', '{""uid"":7}', Keep('post'))
					c:GetHttpsConfig(Url .. 'config', Keep('get'))
					c:GetHttpsConfig(Url .. 'missing', Keep('missing'), 5, 'text/plain')
				end
				function Refused() Brivolio.GameController.Instance:GetHttpsConfig(Url .. 'config', Keep('refused')) end");
			// Nothing is set right after Start: the callbacks come on later frames.
			Assert.Null(lua.Get("results.post"));
			Assert.True(EngineLoop.RunUntil(() => lua.Get("results.missing") != null && lua.Get("results.get") != null && lua.Get("results.post") != null));

			// POST sends its body as application/octet-stream; GET asks with application/json and
			// no body.
			Assert.Equal("200 true POST application/octet-stream {\"uid\":7}", lua.Get("results.post"));
			Assert.Equal("200 true GET application/json ", lua.Get("results.get"));
			Assert.StartsWith("404 false", (string)lua.Get("results.missing"));

			// a refused connection calls back with no response
			listener.Stop();
			lua.Lua.DoString("Refused()");
			Assert.True(EngineLoop.RunUntil(() => lua.Get("results.refused") != null));
			// With no response the callback gets nil and records the request's Uri.
			Assert.Equal("none " + url + "config", lua.Get("results.refused"));
		}
	}
}
