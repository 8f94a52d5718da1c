namespace ETModel
{
	/// <summary>
	/// 外网消息交给MessageDispatherComponent处理
	/// </summary>
	public class OuterMessageDispatcher : IMessageDispatcher
	{
		public void Dispatch(Session session, ushort opcode, object message)
		{
			// Splits the opcode back into high byte main and low byte sub, for example 0x12FA
			// gives 18 and 250.
			this.Dispatch(session, new MessageItem((byte)(opcode >> 8), (byte)opcode, message));
		}

		public void Dispatch(Session session, MessageItem message)
		{
			MessageDispatherComponent dispatcher = Game.Scene.GetComponent<MessageDispatherComponent>();
			// With no dispatcher in the scene the message is logged and dropped.
			if (dispatcher == null)
			{
				Log.Error($"OuterMessageDispatcher|no MessageDispatherComponent for {message}");
				return;
			}
			dispatcher.Handle(session, message);
		}
	}
}
