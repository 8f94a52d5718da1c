/*
 * Wraps a BestHTTP WebSocket as a channel that carries text messages. The constructor subscribes
 * to the socket's open, close and error events, and Connect opens the socket. When the open event
 * fires, the channel reports the connection and calls Start, which hooks incoming messages to the
 * read callback. Outgoing text goes through Send(string), which logs and returns while the channel
 * is disposed or the socket is not open. Failures from opening, sending, abnormal closes and
 * socket errors all go through OnError, and Dispose closes an open socket normally, unsubscribes
 * and releases it.
 */
using System;
using System.IO;
using System.Net.Sockets;
using System.Linq;
using BestHTTP.WebSocket;
using ETHotfix;
using SocketIO;

namespace ETModel
{
	public class WChannel : AChannel
	{
		//连接
		private WebSocket webSocket;
        /// <summary>
        /// Backing delegate shared by the WebSocketErrorCallback event and RegisterWebSocketError,
        /// so a handler added through both is invoked twice.
        /// </summary>
        private Action<AChannel, int, int> webSocketErrorCallback;
        
        public event Action<AChannel, int, int> WebSocketErrorCallback
        {
            add
            {
                this.webSocketErrorCallback += value;
            }
            remove
            {
                this.webSocketErrorCallback -= value;
            }
        }

        /// <summary>
        /// Error is set before the handlers run so they can read it. The second argument is a close
        /// code, a socket error code, or a marker such as 0, -1 or -10000, depending on the caller.
        /// </summary>
        private void OnError(int e, int webSocketCode)
        {
            this.Error = e;
            this.webSocketErrorCallback?.Invoke(this, e, webSocketCode);
        }

        public void RegisterWebSocketError(Action<AChannel, int, int> error)
        {
            this.webSocketErrorCallback += error;
        }

        public void RegisterWebSocketConnect(Action<AChannel> connect)
        {
            this.ConnectCallback += connect;
        }

        public void RegisterWebSocket4NetRead(Action<string> read)
        {
            this.ReadWebSocketCallback += read;
        }
        

        /// <summary>
        /// Every event subscribed here is unsubscribed in Dispose.
        /// </summary>
        public WChannel(WebSocket webSocket, AService service) : base(service, ChannelType.Connect)
        {
            this.webSocket = webSocket;

            //WebSocket Opened event handler
            webSocket.OnOpen += OnWebSocketOpen;
            webSocket.OnClosed += OnWebSocketClosed;
            webSocket.OnError += OnWebSocketError;
        }

        public override void Dispose()
        {
            if(this.IsDisposed)
            {
                return;
            }
            if (this.webSocket.IsOpen)
            {
                // Code 1000 with "NormalClosure" is a pair that OnWebSocketClosed returns on, so
                // if its close event arrives while the handlers are still attached it raises no
                // error.
                this.webSocket.Close(1000, "NormalClosure");
            }
            try
            {
                webSocket.OnOpen -= OnWebSocketOpen;
                webSocket.OnClosed -= OnWebSocketClosed;
                webSocket.OnError -= OnWebSocketError;
            }
            catch (Exception ex)
            {
                Log.Exp("ETModel|WChannel Dispose webSocket remove listener exp:", ex);
            }
            // After this, IsOpened returns false because it checks for a null socket.
            this.webSocket = null;
			base.Dispose();
        }

        public override MemoryStream Stream { get; }

        public override void Start()
        {
            // Runs from OnWebSocketOpen. When the socket is not yet open, nothing is hooked, so no
            // messages are read.
            if (!this.webSocket.IsOpen)
                return;

            StartRecv();
            StartSend();
        }

        private WService GetService()
        {
            return (WService)this.Service;
        }

        public void Connect(string url)
        {
            // Success is reported later through OnWebSocketOpen, not here. Only an exception
            // thrown by Open itself becomes OnError(103004, 0).
            try
            {
                this.webSocket.Open();
            }
            catch (Exception e)
            {
                Log.Exp("ETModel|WChannel ConnectAsync Exception ", e);
                OnError(103004, 0);
            }
        }

        public override void Send(MemoryStream stream)
        {
        }
        public override void Send()
        {
            throw new System.NotImplementedException();
        }
        public override void Send(Packet packet)
        {
            throw new NotImplementedException();
        }
        public override void Send(string message)
        {
            // Both checks return without raising an error, so a message sent too early or too late
            // is only logged.
            try
            {
                if (IsDisposed)
                {
                    Log.Error("ETModel|WChannel Send return, IsDisposed = true, " + message);
                    return;
                }

                if (!this.webSocket.IsOpen)
                {
                    Log.Error("ETModel|WChannel Send return, IsOpen = false, " + message);
                    return;
                }

                this.webSocket.Send(message);
            }
            catch (Exception e)
            {
                Log.Exp($"ETModel|WChannel Send(IsDisposed={IsDisposed}) ERR_WebsocketSendError exp", e);
                // An exception after the channel was disposed is logged but not reported to the
                // error handlers.
                if(IsDisposed)
                {
                    return;
                }
                OnError(103005, -1);
            }
        }

        private void OnWebSocketOpen(WebSocket ws)
        {
            Log.Info($"ETModel|WChannel OnWeb4SocketConnect success");
            // OnConnect runs before Start, so connect handlers run before incoming messages are
            // hooked.
            this.OnConnect();
            this.Start();
        }

        private void OnWebSocketClosed(WebSocket ws, UInt16 code, string message)
        {
            Log.Error($"ETModel|WChannel OnWebSocketClosed: code={code}, msg={message}");

            //非正常关闭时，通知断开
            if (code == 1000)
            {
                //正常关闭
                if (!string.IsNullOrEmpty(message))
                {
                    if(message == "NormalClosure" || message == "Bye!")
                        return;
                }
            }
            OnError(103006, code);
        }

        private void OnWebSocketMessageRecv(WebSocket ws, string message)
        {
            this.readWebSocketCallback.Invoke(message);
        }

        private void OnWebSocketError(WebSocket ws, Exception ex)
        {
            // When the exception is null, the server's status code and message are appended if a
            // response exists.
            string errorMsg = string.Empty;
            if (ws.InternalRequest.Response != null)
            {
                errorMsg = string.Format("Status Code from Server: {0} and Message: {1}", ws.InternalRequest.Response.StatusCode,
                                                                                          ws.InternalRequest.Response.Message);
            }
            string error = ex != null ? ex.Message : "Unknown Error " + errorMsg;
            Log.Error($"ETModel|WChannel OnWebSocketError: error occured: {error}\n");

            if (ex != null)
            {
                // The inner SocketException is checked before the outer exception, so a wrapped
                // socket failure still reports its own ErrorCode. Other exceptions report -1, and
                // a null exception reports -10000. In every branch a disposed channel only logs.
                if (ex.InnerException != null && ex.InnerException is SocketException soex2)
                {
                    Log.Exp($"WChannel|OnWebSocketError(IsDisposed={IsDisposed}) InnerException SocketException({ex}):{soex2.ErrorCode},{soex2.SocketErrorCode},{soex2.Message}", ex);
                    if (IsDisposed)
                    {
                        return;
                    }
                    OnError(103003, soex2.ErrorCode);
                    return;
                }

                if(ex is SocketException soex)
                {
                    Log.Exp($"WChannel|OnWebSocketError(IsDisposed={IsDisposed}) SocketException({ex}):{soex.ErrorCode},{soex.SocketErrorCode},{soex.Message}", ex);
                    if(IsDisposed)
                    {
                        return;
                    }
                    OnError(103003, soex.ErrorCode);
                    return;
                }

                Log.Exp($"WChannel|OnWebSocketError(IsDisposed={IsDisposed}) Exception:{ex}", ex);
                if (IsDisposed)
                {
                    return;
                }
                OnError(103003, -1);
            }
            else
            {
                if (IsDisposed)
                {
                    return;
                }
                OnError(103003, -10000);
            }
        }

        public void StartSend()
        {
            if (this.IsDisposed)
                return;
        }

        public void StartRecv()
        {
            if (this.IsDisposed)
                return;

            try
            {
                //对网络数据走原有流程
                webSocket.OnMessage += OnWebSocketMessageRecv;
            }
            catch (Exception e)
            {
                Log.Exp($"ETModel|WChannel ERR_WebsocketRecvError(IsDisposed={IsDisposed}) Exception ", e);
                if(IsDisposed)
                {
                    return;
                }
                OnError(203006, -1);
                return;
            }
        }

        public bool IsOpened
        {
            get
            {
                // The order of checks matters: webSocket is null after Dispose, so testing IsOpen
                // first would throw.
                if (this.webSocket == null)
                    return false;
                return this.webSocket.IsOpen && !this.IsDisposed;
            }
        }
    }
}
