// Stands in for BestHTTP's WebSocket client over System.Net.WebSockets.ClientWebSocket. Every event
// is raised on the main thread through HTTPManager's queue. A refused connection reports the
// SocketException; an upgrade answered with another status than 101 reports a null exception with
// InternalRequest.Response set.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Net.WebSockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace BestHTTP.WebSocket
{
    public sealed class WebSocket
    {
        public OnWebSocketOpenDelegate OnOpen;
        public OnWebSocketMessageDelegate OnMessage;
        public OnWebSocketBinaryDelegate OnBinary;
        public OnWebSocketClosedDelegate OnClosed;
        public OnWebSocketErrorDelegate OnError;

        public Uri Uri { get; }
        public HTTPRequest InternalRequest { get; }

        private volatile States state = States.Initial;
        public States State => this.state;
        public bool IsOpen => this.state == States.Open;

        private readonly ClientWebSocket client = new ClientWebSocket();
        private readonly object sendLock = new object();
        private Task sendChain = Task.CompletedTask;

        public WebSocket(Uri uri)
        {
            this.Uri = uri;
            // Unlike BestHTTP, where this request carries the upgrade handshake and headers set on
            // it are sent, here it is never sent: the ClientWebSocket connects on its own, and the
            // request only gets a Response when the upgrade is answered with a status other than
            // 101.
            this.InternalRequest = new HTTPRequest(uri, HTTPMethods.Get, null);
            // Like the library, the socket connects directly, not through HTTPManager's proxy.
            this.client.Options.Proxy = null;
            this.client.Options.CollectHttpResponseDetails = true;
        }

        /// <summary>
        /// Starts connecting; an invalid address throws here, everything later arrives as events.
        /// </summary>
        public void Open()
        {
            if (this.state != States.Initial)
            {
                throw new InvalidOperationException("WebSocket opened twice");
            }
            HTTPManager.Setup();
            Task connect = this.client.ConnectAsync(this.Uri, CancellationToken.None);
            this.state = States.Connecting;
            HTTPManager.Quitting += this.Abort;
            // The receive loop runs on the thread pool, away from any synchronization context.
            Task.Run(() => this.Run(connect));
        }

        public void Send(string message)
        {
            if (!this.IsOpen)
            {
                return;
            }
            byte[] bytes = Encoding.UTF8.GetBytes(message);
            this.Queue(() => this.client.SendAsync(new ArraySegment<byte>(bytes), WebSocketMessageType.Text, true, CancellationToken.None));
        }

        public void Close()
        {
            this.Close(1000, "Bye!");
        }

        /// <summary>
        /// Sends the close frame; OnClosed follows when the server answers it.
        /// </summary>
        public void Close(ushort code, string message)
        {
            if (this.state != States.Open)
            {
                return;
            }
            this.state = States.Closing;
            this.Queue(() => this.client.CloseOutputAsync((WebSocketCloseStatus)code, message, CancellationToken.None));
        }

        private void Queue(Func<Task> operation)
        {
            lock (this.sendLock)
            {
                this.sendChain = this.sendChain.ContinueWith(_ => operation(), TaskScheduler.Default).Unwrap()
                        .ContinueWith(t =>
                        {
                            if (t.Exception != null)
                            {
                                this.Fail(t.Exception.InnerException);
                            }
                        }, TaskScheduler.Default);
            }
        }

        private async Task Run(Task connect)
        {
            try
            {
                await connect;
            }
            catch (Exception e)
            {
                HttpStatusCode status = this.client.HttpStatusCode;
                if (status != 0 && status != HttpStatusCode.SwitchingProtocols)
                {
                    var response = new WebSocketResponse(this.InternalRequest, null, false, false);
                    response.StatusCode = (int)status;
                    response.Message = status.ToString();
                    this.InternalRequest.Response = response;
                    this.Fail(null);
                    return;
                }
                this.Fail(e);
                return;
            }

            this.state = States.Open;
            HTTPManager.Enqueue(() => this.OnOpen?.Invoke(this));

            var buffer = new byte[8192];
            var message = new MemoryStream();
            while (true)
            {
                WebSocketReceiveResult result;
                try
                {
                    result = await this.client.ReceiveAsync(new ArraySegment<byte>(buffer), CancellationToken.None);
                }
                catch (Exception e)
                {
                    this.Fail(e);
                    return;
                }

                if (result.MessageType == WebSocketMessageType.Close)
                {
                    ushort code = (ushort)(this.client.CloseStatus ?? (WebSocketCloseStatus)1005);
                    string reason = this.client.CloseStatusDescription;
                    if (this.client.State == WebSocketState.CloseReceived)
                    {
                        try
                        {
                            await this.client.CloseOutputAsync(this.client.CloseStatus ?? WebSocketCloseStatus.NormalClosure, reason, CancellationToken.None);
                        }
                        catch (Exception)
                        {
                        }
                    }
                    this.Finish(States.Closed);
                    HTTPManager.Enqueue(() => this.OnClosed?.Invoke(this, code, reason));
                    return;
                }

                message.Write(buffer, 0, result.Count);
                if (!result.EndOfMessage)
                {
                    continue;
                }
                byte[] data = message.ToArray();
                message.SetLength(0);
                if (result.MessageType == WebSocketMessageType.Text)
                {
                    string text = Encoding.UTF8.GetString(data);
                    HTTPManager.Enqueue(() => this.OnMessage?.Invoke(this, text));
                }
                else
                {
                    HTTPManager.Enqueue(() => this.OnBinary?.Invoke(this, data));
                }
            }
        }

        /// <summary>
        /// Reports a failure once; a SocketException found inside the exception is reported itself.
        /// </summary>
        private void Fail(Exception e)
        {
            if (this.state == States.Closed || this.state == States.Aborted)
            {
                return;
            }
            this.Finish(States.Closed);
            this.client.Abort();
            Exception reported = e;
            for (Exception inner = e; inner != null; inner = inner.InnerException)
            {
                if (inner is SocketException)
                {
                    reported = inner;
                    break;
                }
            }
            HTTPManager.Enqueue(() => this.OnError?.Invoke(this, reported));
        }

        private void Finish(States end)
        {
            this.state = end;
            HTTPManager.Quitting -= this.Abort;
        }

        private void Abort()
        {
            this.Finish(States.Aborted);
            this.client.Abort();
        }
    }
}
