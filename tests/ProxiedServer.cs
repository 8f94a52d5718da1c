using System;
using System.Net;
using System.Net.Http;
using StubServer;

namespace Hall.Tests
{
	/// <summary>The stand-in server on a free port, with HttpClient and WebRequest sent to it as http_proxy would; Dispose puts them back.</summary>
	internal sealed class ProxiedServer : IDisposable
	{
		public readonly Server Server;
		private readonly IWebProxy httpClientProxy = HttpClient.DefaultProxy, webRequestProxy = WebRequest.DefaultWebProxy;

		public ProxiedServer(string folder)
		{
			Server = Server.Start(0, folder);
			HttpClient.DefaultProxy = WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + Server.Port);
		}

		public void Dispose()
		{
			HttpClient.DefaultProxy = httpClientProxy;
			WebRequest.DefaultWebProxy = webRequestProxy;
			Server.Dispose();
		}
	}
}
