// Part of the stand-in for the Unity engine: UnityWebRequest and its download handler, real HTTP through HttpClient.
// Each request gets its own HttpClient, which takes HttpClient.DefaultProxy (http_proxy) as it stands then.
// As in Unity: error is null on success; an HTTP status >= 400 gives error "HTTP/1.1 <code> <reason>" and
// responseCode = the status; a failed connection gives responseCode 0 and "Cannot connect to destination host".
using System;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
    public partial class DownloadHandler : IDisposable
    {
        internal readonly MemoryStream buffer = new MemoryStream();
        public byte[] data { get { lock (buffer) return buffer.ToArray(); } }
        public string text { get { return Encoding.UTF8.GetString(data); } }
        public void Dispose() { }
    }

    public sealed partial class DownloadHandlerBuffer : DownloadHandler { }

    public partial class UnityWebRequestAsyncOperation : AsyncOperation
    {
        public UnityWebRequest webRequest { get; internal set; }
    }

    public partial class UnityWebRequest : IDisposable
    {
        public const string kHttpVerbGET = "GET";

        readonly CancellationTokenSource cancel = new CancellationTokenSource();
        volatile bool done;
        long received;
        long expected = -1;

        public string url { get; set; }
        public string method { get; set; } = kHttpVerbGET;
        public DownloadHandler downloadHandler { get; set; }
        public long responseCode { get; private set; }
        public string error { get; private set; }
        public bool isDone { get { return done; } }
        bool isNetworkError;
        public ulong downloadedBytes { get { return (ulong)Interlocked.Read(ref received); } }
        public float downloadProgress
        {
            get
            {
                if (done) return 1f;
                long total = Interlocked.Read(ref expected);
                return total > 0 ? (float)downloadedBytes / total : 0f;
            }
        }

        public UnityWebRequest() { }
        public UnityWebRequest(string url, string method)
        {
            this.url = url;
            this.method = method;
        }

        public static UnityWebRequest Get(string uri)
        {
            return new UnityWebRequest(uri, kHttpVerbGET) { downloadHandler = new DownloadHandlerBuffer() };
        }

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            var op = new UnityWebRequestAsyncOperation { webRequest = this };
            Task.Run(() => Run(op));
            return op;
        }

        async Task Run(UnityWebRequestAsyncOperation op)
        {
            try
            {
                // A new HttpClient keeps its default 100-second Timeout, and a request that runs
                // past it ends as "Request timeout". Unity's UnityWebRequest.timeout defaults to
                // 0, which means no timeout.
                using (var client = new HttpClient())
                using (var request = new HttpRequestMessage(new HttpMethod(method), url))
                {
                    using (var response = await client.SendAsync(request, HttpCompletionOption.ResponseHeadersRead, cancel.Token))
                    {
                        responseCode = (long)response.StatusCode;
                        Interlocked.Exchange(ref expected, response.Content.Headers.ContentLength ?? -1);
                        var body = await response.Content.ReadAsStreamAsync(cancel.Token);
                        var chunk = new byte[16384];
                        int n;
                        while ((n = await body.ReadAsync(chunk, 0, chunk.Length, cancel.Token)) > 0)
                        {
                            if (downloadHandler != null) lock (downloadHandler.buffer) downloadHandler.buffer.Write(chunk, 0, n);
                            Interlocked.Add(ref received, n);
                        }
                        error = responseCode >= 400 ? "HTTP/1.1 " + responseCode + " " + response.ReasonPhrase : null;
                    }
                }
            }
            catch (OperationCanceledException) when (cancel.IsCancellationRequested)
            {
                isNetworkError = true;
                error = "Request aborted";
            }
            catch (TaskCanceledException)
            {
                isNetworkError = true;
                error = "Request timeout";
            }
            catch (Exception e)
            {
                isNetworkError = true;
                error = e is HttpRequestException && e.InnerException is System.Net.Sockets.SocketException
                    ? "Cannot connect to destination host" : e.Message;
            }
            if (isNetworkError) responseCode = 0;
            done = true;
            op.Complete();
        }

        public void Dispose()
        {
            cancel.Cancel();
            downloadHandler?.Dispose();
        }
    }
}
