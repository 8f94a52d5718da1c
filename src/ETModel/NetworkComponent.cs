/*
 * Owns one WebSocket service and a table of sessions by id. Only WebSocket is accepted; any other
 * protocol is logged and leaves Service null. Accepted channels and channels opened through
 * Create, CreateHallSocket or CreateGameSocket all go through CreateSession, which parents the
 * session here, adds a SessionCallbackComponent and registers it. Hallsession and GameSession
 * track the current hall and game connections. Update must be called to drive the service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;

namespace ETModel
{
	/// <summary>
	/// 网络组件: 持有传输服务和会话. Lua通过CreateHallSocket/CreateGameSocket打开大厅和游戏连接
	/// </summary>
	public abstract class NetworkComponent : Component
	{
		public AppType AppType { get; set; }

		public string commonMsg { get; set; }

		public string AppSecretKey { get; set; }

		public string HallMsg { get; set; }

		public string GameMsg { get; set; }

		protected AService Service;

		private readonly Dictionary<long, Session> sessions = new Dictionary<long, Session>();

		public IMessageDispatcher MessageDispatcher { get; set; }

		public Session Hallsession { get; private set; }

		public Session GameSession { get; private set; }

		public int Count
		{
			get
			{
				return this.sessions.Count;
			}
		}

		public void Awake(NetworkProtocol protocol)
		{
			if (protocol != NetworkProtocol.WebSocket)
			{
				Log.Error($"NetworkComponent|protocol {protocol} is not supported");
				return;
			}
			this.Service = new WService();
			this.Service.AcceptCallback += this.OnAccept;
		}

		public void Awake(NetworkProtocol protocol, string address)
		{
			if (protocol != NetworkProtocol.WebSocket)
			{
				Log.Error($"NetworkComponent|protocol {protocol} is not supported");
				return;
			}
			// Several addresses can be passed as one string separated by ';', so "a;b" becomes two
			// entries.
			this.Service = new WService(address.Split(';'), this.OnAccept);
		}

		public void OnAccept(AChannel channel)
		{
			this.CreateSession(channel);
		}

		private Session CreateSession(AChannel channel)
		{
			Session session = ComponentFactory.Create<Session, AChannel>(channel);
			session.Parent = this;
			session.AddComponent<SessionCallbackComponent>();
			// Session ids must be unique, because a repeated id makes Dictionary.Add throw.
			this.sessions.Add(session.Id, session);
			return session;
		}

		public void Remove(long id)
		{
			Session session;
			// An unknown id is ignored, so calling Remove twice for the same session is harmless.
			if (!this.sessions.TryGetValue(id, out session))
			{
				return;
			}
			this.sessions.Remove(id);
			// The hall and game references are cleared so they never point at a removed session.
			if (this.Hallsession == session)
			{
				this.Hallsession = null;
			}
			if (this.GameSession == session)
			{
				this.GameSession = null;
			}
			session.Dispose();
		}

		public Session Get(long id)
		{
			Session session;
			this.sessions.TryGetValue(id, out session);
			return session;
		}

		public Session Create(IPEndPoint ipEndPoint)
		{
			return this.CreateSession(this.Service.ConnectChannel(ipEndPoint));
		}

		public Session CreateHallSocket(string url, Action<AChannel, int, int> onError, Action<AChannel> onConnect)
		{
			// Disposing the old hall session reaches Remove through Session.Dispose, which clears
			// Hallsession before the new session is stored.
			this.Hallsession?.Dispose();
			this.Hallsession = this.CreateSocket(url, onError, onConnect);
			return this.Hallsession;
		}

		public Session CreateGameSocket(string url, Action<AChannel, int, int> onError, Action<AChannel> onConnect)
		{
			this.GameSession?.Dispose();
			this.GameSession = this.CreateSocket(url, onError, onConnect);
			return this.GameSession;
		}

		/// <summary>
		/// 先挂好回调再打开, Open同步失败(103004)也能通知到Lua
		/// </summary>
		private Session CreateSocket(string url, Action<AChannel, int, int> onError, Action<AChannel> onConnect)
		{
			// The cast assumes Service is a WService.
			WChannel channel = (WChannel)this.Service.CreateChannel(url);
			channel.RegisterWebSocketError(onError);
			channel.RegisterWebSocketConnect(onConnect);
			// The session is created before Connect, so Session.Awake has already subscribed to
			// incoming text.
			Session session = this.CreateSession(channel);
			channel.Connect(url);
			return session;
		}

		public void Update()
		{
			this.Service?.Update();
		}

		public override void Dispose()
		{
			if (this.IsDisposed)
			{
				return;
			}

			base.Dispose();

			// The sessions are copied to an array first because a session's Dispose calls Remove,
			// which edits this dictionary during the loop.
			foreach (Session session in this.sessions.Values.ToArray())
			{
				session.Dispose();
			}

			this.Service?.Dispose();
		}
	}
}
