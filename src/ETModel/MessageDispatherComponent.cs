/*
 * Loads every type marked with MessageHandlerAttribute, creates one instance of each, and files it
 * under the opcode built from its message type's MessageAttribute. Handle runs every handler filed
 * under the incoming message's opcode. Load clears the table first, so calling it again rebuilds
 * the table without duplicates.
 */
using System;
using System.Collections.Generic;

namespace ETModel
{
	/// <summary>
	/// 消息分发组件: 按opcode((idMain&lt;&lt;8)|idSub)找到[MessageHandler]处理者
	/// </summary>
	public class MessageDispatherComponent : Component
	{
		private readonly Dictionary<ushort, List<IMHandler>> handlers = new Dictionary<ushort, List<IMHandler>>();

		public void Awake()
		{
			this.Load();
		}

		public void Load()
		{
			this.handlers.Clear();
			foreach (Type type in Game.EventSystem.GetTypes(typeof(MessageHandlerAttribute)))
			{
				IMHandler handler = Activator.CreateInstance(type) as IMHandler;
				if (handler == null)
				{
					Log.Error($"message handler {type.Name} is not an IMHandler");
					continue;
				}
				Type messageType = handler.GetMessageType();
				object[] attrs = messageType.GetCustomAttributes(typeof(MessageAttribute), false);
				if (attrs.Length == 0)
				{
					Log.Error($"message {messageType.Name} of handler {type.Name} has no [Message]");
					continue;
				}
				MessageAttribute attr = (MessageAttribute)attrs[0];
				// IdMain goes in the high byte and IdSub in the low byte, so IdMain 3 with IdSub 5
				// gives 0x0305. Two handlers for the same message both get registered.
				this.RegisterHandler((ushort)(attr.IdMain << 8 | attr.IdSub), handler);
			}
		}

		public void RegisterHandler(ushort opcode, IMHandler handler)
		{
			if (!this.handlers.ContainsKey(opcode))
			{
				this.handlers.Add(opcode, new List<IMHandler>());
			}
			this.handlers[opcode].Add(handler);
		}

		public void Handle(Session session, MessageItem message)
		{
			List<IMHandler> actions;
			if (!this.handlers.TryGetValue(message.opcode, out actions))
			{
				Log.Error($"no message handler: 0x{message.opcode:X4}");
				return;
			}
			// Handlers run in registration order, and an exception in one is logged without
			// stopping the rest.
			foreach (IMHandler handler in actions)
			{
				try
				{
					handler.Handle(session, message);
				}
				catch (Exception e)
				{
					Log.Error(e);
				}
			}
		}
	}
}
