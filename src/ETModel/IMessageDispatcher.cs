/*
 * Routes a message to a Session by opcode and object, or as a MessageItem.
 */
namespace ETModel
{
    public interface IMessageDispatcher
    {
		void Dispatch(Session session, ushort opcode, object message);

		void Dispatch(Session session, MessageItem message);
    }
}
