/*
 * Opens hall and game WebSocket sessions against a local StubServer and follows the whole path.
 * That covers connect and error callbacks, messages queued by NetMsgDispatcher and handed to
 * GameController listeners, sends from Lua with optional signing, and sessions closed by GameOut
 * and LoginOut. EngineLoop drives the frames. Server threads record received messages and close
 * frames into HallSocket's static lists, which are read under lock. The constructor resets every
 * static piece the tests touch, because the network component, queues and dispatcher flags outlive
 * each test instance.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using Brivolio;
using ETModel;
using Newtonsoft.Json.Linq;
using StubServer;
using UnityEngine;
using Xunit;

namespace Hall.Tests.Net
{
	/// <summary>The hall connection as Lua drives it: NetworkComponent, GameController, against the stand-in hall server.</summary>
	[Collection("Game")]
	public class HallConnectionTests : IDisposable
	{
		/// <summary>
		/// Port 0 lets the server take a free port, read back through server.Port.
		/// </summary>
		private readonly Server server = Server.Start(0, Path.GetTempPath());
		private readonly GameController controller;
		/// <summary>
		/// Each error callback appends its code and subcode, so tests compare exact sequences.
		/// </summary>
		private readonly List<(int code, int sub)> errors = new List<(int, int)>();
		private int connects;

		public HallConnectionTests()
		{
			EngineLoop.Reset();
			CodeBundle.NewScene();
			Game.Scene.AddComponent<NetOuterComponent>();
			Game.Scene.AddComponent<DispatherLuaMessageComponent>();
			new GameObject("NetMsgDispatcher").AddComponent<NetMsgDispatcher>();
			controller = new GameObject("GameController").AddComponent<GameController>();
			// Clears the Lua message hook, re-enables handling after an earlier Stop, and empties
			// the queue.
			DispatherLuaMessageComponent.CbOnNetMsg = null;
			NetMsgQueue.Instance.StopHandle = false;
			NetMsgQueue.Clear();
			// Locked because server threads add to these lists.
			lock (HallSocket.Received) HallSocket.Received.Clear();
			lock (HallSocket.Closes) HallSocket.Closes.Clear();
			// These strings become the messageType of messages arriving on the hall and game
			// sockets; the null key leaves sends unsigned.
			ETManager.NetworkCmp.HallMsg = "hall";
			ETManager.NetworkCmp.GameMsg = "game";
			ETManager.NetworkCmp.AppSecretKey = null;
		}

		public void Dispose()
		{
			Game.Close();
			EngineLoop.Reset();
			server.Dispose();
		}

		private string Url(string path) => "ws://127.0.0.1:" + server.Port + path;

		private Session OpenHall(string path = "/hall")
		{
			// The callbacks record into the fields, so tests wait on them with RunUntil.
			return ETManager.NetworkCmp.CreateHallSocket(Url(path), (ch, code, sub) => errors.Add((code, sub)), ch => connects++);
		}

		private static List<string> Received()
		{
			// Copies under the lock so callers can read without racing the server.
			lock (HallSocket.Received) return HallSocket.Received.ToList();
		}

		[Fact]
		public void OpensHallSocket()
		{
			Session session = OpenHall();
			Assert.True(EngineLoop.RunUntil(() => connects == 1));
			// The new session becomes the component's hall session.
			Assert.Same(session, ETManager.NetworkCmp.Hallsession);
			Assert.True(ETManager.HallChannelIsOpened);
			Assert.NotNull(ETManager.SessionCallbackCmp);
			Assert.Empty(errors);
		}

		[Fact]
		public void ReportsConnectionErrorsToLua()
		{
			// a closed port: the errno of the refused connection
			var listener = new TcpListener(IPAddress.Loopback, 0);
			// Binding port 0 and stopping at once yields a port that nothing listens on.
			listener.Start();
			int closedPort = ((IPEndPoint)listener.LocalEndpoint).Port;
			listener.Stop();
			ETManager.NetworkCmp.CreateHallSocket("ws://127.0.0.1:" + closedPort + "/hall", (ch, code, sub) => errors.Add((code, sub)), ch => connects++);
			Assert.True(EngineLoop.RunUntil(() => errors.Count == 1));
			Assert.Equal((103003, 111), errors[0]);

			// the upgrade refused with 404
			OpenHall("/nothing");
			Assert.True(EngineLoop.RunUntil(() => errors.Count == 2));
			// A refused connection and a refused upgrade share code 103003; only the subcode tells
			// them apart.
			Assert.Equal((103003, -10000), errors[1]);

			// the server closes with 1000 "Bye!": silent; with 4000: 103006
			OpenHall();
			Assert.True(EngineLoop.RunUntil(() => connects == 1));
			HallSocket.CloseAll(1000, "Bye!");
			Assert.True(EngineLoop.RunUntil(() => !ETManager.HallChannelIsOpened));
			// Extra frames give a late error a chance to appear; the count staying at 2 shows a
			// normal close reports nothing.
			EngineLoop.RunFrames(5);
			Assert.Equal(2, errors.Count);
			OpenHall();
			Assert.True(EngineLoop.RunUntil(() => connects == 2));
			HallSocket.CloseAll(4000, "kicked");
			Assert.True(EngineLoop.RunUntil(() => errors.Count == 3));
			// Close code 4000 arrives as the subcode of 103006, and the channel keeps 103006 as
			// its Error.
			Assert.Equal((103006, 4000), errors[2]);
			Assert.Equal(103006, ETManager.NetworkCmp.Hallsession.Channel.Error);
		}

		[Fact]
		public void DeliversServerMessagesToLuaTenPerFrame()
		{
			var got = new List<JYJsonMessage>();
			var perFrame = new List<int>();
			controller.AddListener(m => got.Add(m));
			OpenHall();
			Assert.True(EngineLoop.RunUntil(() => connects == 1));
			// With dispatching off, pushed messages only pile up in the queue.
			NetMsgDispatcher.Active = false;
			for (int i = 1; i <= 25; i++) HallSocket.Push("{\"seq\":" + i + "}");
			Assert.True(EngineLoop.RunUntil(() => NetMsgDispatcher.GetMsgQueueCount() == 25));
			Assert.Empty(got);

			NetMsgDispatcher.Active = true;
			for (int frame = 0; frame < 4; frame++)
			{
				int before = got.Count;
				// Each tick delivers at most 10 queued messages: 25 go out as 10, 10, 5, then
				// nothing.
				EngineLoop.Tick();
				perFrame.Add(got.Count - before);
			}
			Assert.Equal(new[] { 10, 10, 5, 0 }, perFrame);
			Assert.All(got, m => Assert.Equal("hall", m.messageType));
			// Order is kept across frames.
			Assert.Equal(Enumerable.Range(1, 25).Select(i => "{\"seq\":" + i + "}"), got.Select(m => m.jsonMsg));

			// Lua calling StartGame after Start does not deliver each message twice
			controller.StartGame();
			got.Clear();
			HallSocket.Push("{\"seq\":26}");
			Assert.True(EngineLoop.RunUntil(() => got.Count > 0));
			EngineLoop.RunFrames(3);
			// After StartGame one pushed message must reach the listener exactly once, even after
			// extra frames.
			Assert.Single(got);
		}

		[Fact]
		public void LuaConnectsTheScenesSocketsSendsAndHearsTheAnswers()
		{
			// Main connects both sockets. Send sends one lobby message and one game message
			// unsigned, then sets AppSecretKey and sends a third lobby message, which goes out
			// signed.
			LuaManager lua = CodeBundle.Start("Url = '" + Url("") + @"'
				got, opened = {}, 0
				local net = ETModel.ETManager.NetworkCmp
				local function Opened(ch) opened = opened + 1 end
				local function Failed(ch, code, sub) failed = code end
				local function Msg(t, j) local m = ETModel.JYJsonMessage.New() m.messageType = t m.jsonMsg = j return m end
				function Main()
					Brivolio.GameController.Instance:AddListener(function(m) got[#got + 1] = m.messageType .. ' ' .. m.jsonMsg end)
					net:CreateHallSocket(Url .. '/hall', Failed, Opened)
					net:CreateGameSocket(Url .. '/game', Failed, Opened)
				end
				function Send()
					local c = Brivolio.GameController.Instance
					c:SendLobbyJsonMessage(Msg('login', '{""a"":1}'))
					c:SendGameJsonMessage(Msg('move', '{""b"":2}'))
					net.AppSecretKey = 'k3y'
					c:SendLobbyJsonMessage(Msg('login', '{""c"":3}'))
				end");
			// Get evaluates the expression, so opened counts both connect callbacks.
			Assert.True(EngineLoop.RunUntil(() => (long)lua.Get("opened") == 2));
			Assert.True(ETManager.HallChannelIsOpened && ETManager.GameChannelIsOpened);
			lua.Lua.DoString("Send()");
			Assert.True(EngineLoop.RunUntil(() => Received().Count == 3));

			List<string> received = Received();
			// Unsigned messages reach the server as the bare jsonMsg text.
			Assert.Contains("{\"a\":1}", received);
			Assert.Contains("{\"b\":2}", received);
			// The signed one is a JSON object holding messageType, jsonMsg and sign.
			JObject signed = JObject.Parse(received.Single(r => r.Contains("sign")));
			Assert.Equal("login", (string)signed["messageType"]);
			Assert.Equal("{\"c\":3}", (string)signed["jsonMsg"]);
			// sign is the lowercase hex MD5 of the jsonMsg text followed by the key, here
			// {"c":3}k3y.
			Assert.Equal(Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes("{\"c\":3}k3y"))).ToLowerInvariant(), (string)signed["sign"]);

			// the server's answers reach the Lua listener, tagged by the socket they arrived on
			Assert.True(EngineLoop.RunUntil(() => (long)lua.Get("#got") == 3));
			// Lua arrays start at 1, so the answers are got[1] to got[3].
			string[] got = Enumerable.Range(1, 3).Select(i => (string)lua.Get("got[" + i + "]")).ToArray();
			Assert.Equal(2, got.Count(m => m.StartsWith("hall ")));
			// After its 5-character "game " tag, the game answer is JSON whose echo field holds
			// what was sent on that socket.
			Assert.Equal("{\"b\":2}", (string)JObject.Parse(got.Single(m => m.StartsWith("game ")).Substring(5))["echo"]);
			Assert.Null(lua.Get("failed"));
		}

		[Fact]
		public void GameOutAndLoginOutCloseTheirSessions()
		{
			OpenHall();
			Session game = ETManager.NetworkCmp.CreateGameSocket(Url("/game"), (ch, code, sub) => errors.Add((code, sub)), ch => connects++);
			Assert.True(EngineLoop.RunUntil(() => connects == 2));
			Session disposed = null;
			// The game session's dispose callback receives the session being disposed.
			game.GetComponent<SessionCallbackComponent>().DisposeCallback = s => disposed = s;
			NetMsgDispatcher.Active = false;
			HallSocket.Push("{\"seq\":1}");
			// Waits for two queued items so that GameOut emptying the queue can be seen.
			Assert.True(EngineLoop.RunUntil(() => NetMsgQueue.Count == 2));

			controller.GameOut();
			Assert.True(ETManager.GameSessionDisposed);
			Assert.Same(game, disposed);
			Assert.False(ETManager.HallSessionDisposed);
			Assert.Equal(0, NetMsgDispatcher.GetMsgQueueCount());
			// Only the hall session remains in the network component.
			Assert.Equal(1, ETManager.NetworkCmp.Count);
			Assert.True(EngineLoop.RunUntil(() => { lock (HallSocket.Closes) return HallSocket.Closes.Count == 1; }));
			Assert.Equal("1000 NormalClosure", HallSocket.Closes[0]);

			controller.LoginOut();
			Assert.True(ETManager.HallSessionDisposed);
			Assert.Equal(0, ETManager.NetworkCmp.Count);
			Assert.True(EngineLoop.RunUntil(() => { lock (HallSocket.Closes) return HallSocket.Closes.Count == 2; }));
			EngineLoop.RunFrames(5);
			// The closes from GameOut and LoginOut never reach the error callback.
			Assert.Empty(errors);
		}

		[Fact]
		public void QueueKeepsTheLastElevenAndRefusesAfterStop()
		{
			for (int i = 0; i < 30; i++) Game.Scene.GetComponent<DispatherLuaMessageComponent>().HandleAndEnqueueMsg(new JYJsonMessage { jsonMsg = i.ToString() });
			NetMsgDispatcher.ClearPartMsg();
			// ClearPartMsg leaves the last 11 of 30: items 19 to 29.
			Assert.Equal(Enumerable.Range(19, 11).Select(i => i.ToString()), NetMsgQueue.MsgQueue.Select(m => m.jsonMsg));

			NetMsgDispatcher.Instance.Stop();
			Assert.Equal(0, NetMsgQueue.Count);
			// After Stop, HandleMessages refuses a message and returns false without queuing it.
			Assert.False(NetMsgQueue.Instance.HandleMessages(new JYJsonMessage()));
			Assert.Equal(0, NetMsgQueue.Count);
		}
	}
}
