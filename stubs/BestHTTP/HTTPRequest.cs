// Stands in for BestHTTP's HTTPRequest: one asynchronous request over HttpClient (which honours
// http_proxy); the callback runs once on the main thread, with a null response on a transport error.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace BestHTTP
{
    public sealed class HTTPRequest
    {
        public Uri Uri { get; }
        public HTTPMethods MethodType { get; }
        public OnRequestFinishedDelegate Callback { get; set; }
        public byte[] RawData { get; set; }
        public TimeSpan ConnectTimeout { get; set; } = TimeSpan.FromSeconds(20);
        public TimeSpan Timeout { get; set; } = TimeSpan.FromSeconds(60);
        public HTTPResponse Response { get; internal set; }
        public Exception Exception { get; private set; }

        private readonly Dictionary<string, string> headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public HTTPRequest(Uri uri, HTTPMethods methodType, OnRequestFinishedDelegate callback)
        {
            this.Uri = uri;
            this.MethodType = methodType;
            this.Callback = callback;
        }

        public void SetHeader(string name, string value)
        {
            this.headers[name] = value;
        }

        public HTTPRequest Send()
        {
            HTTPManager.Setup();
            Task.Run(this.Run);
            return this;
        }

        private async Task Run()
        {
            try
            {
                // This stub builds and disposes a new HttpClient and handler for each request, so
                // connections are not reused between requests, unlike BestHTTP, which keeps its
                // own connection pool.
                using (var handler = new SocketsHttpHandler { ConnectTimeout = this.ConnectTimeout })
                using (var client = new HttpClient(handler) { Timeout = this.Timeout })
                using (var message = new HttpRequestMessage(new HttpMethod(this.MethodType.ToString().ToUpperInvariant()), this.Uri))
                {
                    if (this.RawData != null)
                    {
                        message.Content = new ByteArrayContent(this.RawData);
                    }
                    foreach (KeyValuePair<string, string> header in this.headers)
                    {
                        if (message.Headers.TryAddWithoutValidation(header.Key, header.Value))
                        {
                            continue;
                        }
                        // Content headers such as Content-Type travel with a body, an empty one on a GET.
                        message.Content = message.Content ?? new ByteArrayContent(Array.Empty<byte>());
                        message.Content.Headers.Remove(header.Key);
                        message.Content.Headers.TryAddWithoutValidation(header.Key, header.Value);
                    }
                    using (HttpResponseMessage reply = await client.SendAsync(message))
                    {
                        var response = new HTTPResponse(this, null, false, false);
                        response.StatusCode = (int)reply.StatusCode;
                        response.Message = reply.ReasonPhrase;
                        response.Data = await reply.Content.ReadAsByteArrayAsync();
                        foreach (var header in reply.Headers)
                        {
                            response.AddHeader(header.Key, header.Value);
                        }
                        foreach (var header in reply.Content.Headers)
                        {
                            response.AddHeader(header.Key, header.Value);
                        }
                        this.Response = response;
                    }
                }
            }
            catch (Exception e)
            {
                this.Exception = e;
                this.Response = null;
                HTTPManager.Logger?.Exception("HTTPRequest", this.Uri.ToString(), e);
            }
            HTTPManager.Enqueue(() => this.Callback?.Invoke(this, this.Response));
        }
    }
}
