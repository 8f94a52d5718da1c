/*
 * Wraps one channel as an entity under a NetworkComponent. Incoming text is tagged with a message
 * type, chosen by whether this session is the network's hall session, its game session or neither,
 * and then queued on the scene's DispatherLuaMessageComponent. Outgoing messages go out either raw
 * or signed with the network's AppSecretKey. Dispose releases the channel and takes the session
 * out of its network.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;

namespace ETModel
{
	[ObjectSystem]
	public class SessionAwakeSystem : AwakeSystem<Session, AChannel>
	{
		/// <summary>
		/// Runs when the session is built with ComponentFactory.Create&lt;Session, AChannel&gt; and
		/// hands the channel to Session.Awake.
		/// </summary>
		public override void Awake(Session self, AChannel channel)
		{
			self.Awake(channel);
		}
	}

	/// <summary>
	/// 一个网络连接. 收到的每个文本帧原样作为JYJsonMessage.jsonMsg进入消息队列,
	/// messageType是Network的HallMsg(大厅)或GameMsg(游戏), 其它连接用commonMsg
	/// </summary>
	public sealed class Session : Entity
	{
		private AChannel channel;

		public NetworkComponent Network
		{
			get
			{
				return this.GetParent<NetworkComponent>();
			}
		}

		public AChannel Channel
		{
			get
			{
				return this.channel;
			}
		}

		public bool ChannelDisposed
		{
			get
			{
				return this.channel == null || this.channel.IsDisposed;
			}
		}

		public bool IsOpened
		{
			get
			{
				// This is false when the channel is missing or is not a WChannel.
				return (this.channel as WChannel)?.IsOpened == true;
			}
		}

		/// <summary>
		/// 在连接打开前订阅收消息, WChannel打开时自己Start, 这里不能再Start
		/// </summary>
		public void Awake(AChannel aChannel)
		{
			this.channel = aChannel;
			(aChannel as WChannel)?.RegisterWebSocket4NetRead(this.OnText);
		}

		private void OnText(string text)
		{
			// Text that arrives after disposal is dropped.
			if (this.IsDisposed)
			{
				return;
			}
			NetworkComponent network = this.Network;
			JYJsonMessage message = new JYJsonMessage();
			// The hall check comes first, so a session that is both hall and game session is
			// tagged HallMsg.
			message.messageType = network.Hallsession == this ? network.HallMsg : network.GameSession == this ? network.GameMsg : network.commonMsg;
			message.jsonMsg = text;
			DispatherLuaMessageComponent dispatcher = Game.Scene.GetComponent<DispatherLuaMessageComponent>();
			if (dispatcher == null)
			{
				Log.Error("Session|no DispatherLuaMessageComponent, message dropped: " + text);
				return;
			}
			dispatcher.HandleAndEnqueueMsg(message);
		}

		/// <summary>
		/// 签名发送: AppSecretKey为空时同SendNoSign, 否则发送
		/// {"messageType","jsonMsg","sign"}, sign = md5(jsonMsg + AppSecretKey) 小写十六进制
		/// </summary>
		public void Send(JYJsonMessage message)
		{
			string key = this.Network.AppSecretKey;
			if (string.IsNullOrEmpty(key))
			{
				this.SendNoSign(message);
				return;
			}
			// For example, jsonMsg "{}" with key K is signed as the lowercase hex MD5 of the UTF-8
			// bytes of "{}K". The property names of the anonymous object become the JSON keys.
			string sign = Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(message.jsonMsg + key))).ToLowerInvariant();
			this.channel.Send(JsonConvert.SerializeObject(new { message.messageType, message.jsonMsg, sign }));
		}

		/// <summary>
		/// jsonMsg作为一个文本帧发送
		/// </summary>
		public void SendNoSign(JYJsonMessage message)
		{
			this.channel.Send(message.jsonMsg);
		}

		public override void Dispose()
		{
			if (this.IsDisposed)
			{
				return;
			}
			// Network and Id are read before base.Dispose, and the network's Remove is called
			// after the channel is released.
			NetworkComponent network = this.Network;
			long id = this.Id;

			base.Dispose();

			this.channel.Dispose();
			network?.Remove(id);
		}
	}
}
