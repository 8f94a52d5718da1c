/*
 * Defines the channel side of the network layer. An AChannel is bound to one AService when it is
 * built, gets its id from IdGenerater, and on Dispose asks that service to remove it by id.
 * Subclasses implement Start and the Send overloads. They report what happens through protected
 * On… helpers, each of which forwards to one event: raw socket errors, socket.io errors, WebSocket
 * game open/message/error/close, generic errors, connect, and reads of either a stream or a type
 * name plus a JSON body.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Collections.Generic;
using SocketIO;
using WebSocketSharp;
using ErrorEventArgs = WebSocketSharp.ErrorEventArgs;

namespace ETModel
{
    /// <summary>
    /// Pairs a buffer with a length stored apart from the array's own size, so the two can differ.
    /// </summary>
    public struct WaitSendBuffer
    {
        public byte[] Bytes;
        public int Length;

        public WaitSendBuffer(byte[] bytes, int length)
        {
            this.Bytes = bytes;
            this.Length = length;
        }
    }

    public abstract class AChannel : ComponentWithId
    {
        private AService service;

        public ChannelType ChannelType { get; }

        public AService Service
        {
            get { return this.service; }
        }

        /// <summary>
        /// Holds the last error code passed to any OnError overload. It is set before the error
        /// event fires, so handlers can read it from the channel.
        /// </summary>
        public int Error { get; set; }


        public abstract MemoryStream Stream { get; }

        public IPEndPoint RemoteAddress
        {
            get; protected set;
        }

        /// <summary>
        /// The IsDisposed check makes a second Dispose do nothing, so the service's Remove runs
        /// only once per channel, after base.Dispose.
        /// </summary>
        public override void Dispose()
        {
            if (this.IsDisposed)
            {
                return;
            }

            base.Dispose();

            this.service.Remove(this.Id);
        }

        private System.Action<AChannel, int, SocketAsyncOperation> socketErrorCallback;
        public event System.Action<AChannel, int, SocketAsyncOperation> SocketErrorCallback {
            add {
				this.socketErrorCallback += value;
			}
			remove {
				this.socketErrorCallback -= value;
			}
		}

        private System.Action<AChannel, int, object, ErrorEventArgs> socketIOErrorCallback;
        public event System.Action<AChannel, int, object, ErrorEventArgs> SocketIOErrorCallback
        {
            add
            {
                this.socketIOErrorCallback += value;
            }
            remove
            {
                this.socketIOErrorCallback -= value;
            }
        }

        private System.Action<AChannel, object, EventArgs> onGameOpenCallback;
        public event System.Action<AChannel, object, EventArgs> OnGameOpenCallback
        {
            add
            {
                this.onGameOpenCallback += value;
            }
            remove
            {
                this.onGameOpenCallback -= value;
            }
        }
        private System.Action<AChannel, object, EventArgs> onGameMessageCallback;
        public event System.Action<AChannel, object, EventArgs> OnGameMessageCallback
        {
            add
            {
                this.onGameMessageCallback += value;
            }
            remove
            {
                this.onGameMessageCallback -= value;
            }
        }
        private System.Action<AChannel, object, ErrorEventArgs> onGameErrorCallback;
        public event System.Action<AChannel, object, ErrorEventArgs> OnGameErrorCallback
        {
            add
            {
                this.onGameErrorCallback += value;
            }
            remove
            {
                this.onGameErrorCallback -= value;
            }
        }
        private System.Action<AChannel, object, CloseEventArgs> onGameCloseCallback;
        public event System.Action<AChannel, object, CloseEventArgs> OnGameCloseCallback
        {
            add
            {
                this.onGameCloseCallback += value;
            }
            remove
            {
                this.onGameCloseCallback -= value;
            }
        }

        private System.Action<AChannel, int> errorCallback;
        public event System.Action<AChannel, int> ErrorCallback
        {
            add {
                this.errorCallback += value;
            }
            remove
            {
                this.errorCallback -= value;
            }

        }

        /// <summary>
        /// Unlike the other delegates this one is public, so code can also assign or invoke it
        /// directly instead of going through ConnectCallback.
        /// </summary>
        public System.Action<AChannel> connectCallback;
        public event System.Action<AChannel> ConnectCallback
        {
            add
            {
                this.connectCallback += value;
            }
            remove
            {
                this.connectCallback -= value;
            }

        }

        private System.Action<MemoryStream> readCallback;
        public event System.Action<MemoryStream> ReadCallback
        {
            add
            {
                this.readCallback += value;
            }
            remove
            {
                this.readCallback -= value;
            }

        }

        /// <summary>
        /// Protected so that subclasses can invoke it directly; no On… helper here raises it.
        /// </summary>
        protected System.Action<string> readWebSocketCallback;
        public event System.Action<string> ReadWebSocketCallback
        {
            add
            {
                this.readWebSocketCallback += value;
            }
            remove
            {
                this.readWebSocketCallback -= value;
            }

        }

        private System.Action<string, JSONObject> readmsgCallback;
        public event System.Action<string, JSONObject> ReadmsgCallback
        {
            add
            {
                this.readmsgCallback += value;
            }
            remove
            {
                this.readmsgCallback -= value;
            }

        }

        

        /// <summary>
        /// Invokes readCallback without a null check, so at least one ReadCallback subscriber must
        /// be attached before a subclass calls this.
        /// </summary>
        protected void OnRead(MemoryStream memoryStream)
		{
			readCallback.Invoke(memoryStream);
		}

		/// <summary>
		/// Socket-level error: records the code in Error, then passes the channel, the code and the
		/// failing SocketAsyncOperation to any SocketErrorCallback subscribers.
		/// </summary>
		protected void OnError(int e, SocketAsyncOperation op)
		{
            this.Error = e;
			socketErrorCallback?.Invoke(this, e, op);
		}

        /// <summary>
        /// These four wrap WebSocket events and put the channel first, so one handler can serve
        /// many channels. Each call is skipped when nothing is subscribed.
        /// </summary>
        protected void OnGameError(object sender, ErrorEventArgs err)
        {
            onGameErrorCallback?.Invoke(this, sender, err);
        }
        protected void OnGameOpen(object sender, EventArgs eArgs)
        {
            onGameOpenCallback?.Invoke(this, sender, eArgs);
        }
        protected void OnGameMessage(object sender, EventArgs eArgs)
        {
            onGameMessageCallback?.Invoke(this, sender, eArgs);
        }
        protected void OnGameClose(object sender, CloseEventArgs closeArgs)
        {
            onGameCloseCallback?.Invoke(this, sender, closeArgs);
        }

        /// <summary>
        /// socket.io error variant: records Error like the other overloads, and also passes on the
        /// sender and the ErrorEventArgs.
        /// </summary>
        protected void OnError(int e, object sender, ErrorEventArgs err)
        {
            this.Error = e;
            socketIOErrorCallback?.Invoke(this, e, sender, err);
        }

        /// <summary>
        /// Delivers a message type name and its JSON body. Like the stream OnRead, it needs a
        /// ReadmsgCallback subscriber.
        /// </summary>
        protected void OnRead(string type, JSONObject data)
        {
            readmsgCallback.Invoke(type, data);
        }

        protected void OnError(int e)
        {
            this.Error = e;
            errorCallback?.Invoke(this, e);
        }

        protected void OnConnect()
        {
            connectCallback?.Invoke(this);
        }

        public abstract void Start();

        public abstract void Send(MemoryStream stream);

        public abstract void Send();

        public abstract void Send(string type);
        public abstract void Send(Packet packet);

        /// <summary>
        /// The id comes from IdGenerater rather than from the caller. The service stored here is
        /// the one Dispose later uses to unregister the channel.
        /// </summary>
        protected AChannel(AService service, ChannelType channelType)
        {
            this.Id = IdGenerater.GenerateId();
            this.ChannelType = channelType;
            this.service = service;
        }
    }
}
