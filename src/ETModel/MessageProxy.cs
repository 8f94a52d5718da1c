/*
 * Adapts a handler that takes a Session and a MessageItem to the IMHandler interface, and
 * remembers the message type it serves.
 */
using System;
using ETModel;

namespace ETModel
{
    public class MessageProxy: IMHandler
    {
        private readonly Type type;
        private readonly Action<Session, object> action;
        private readonly Action<Session, MessageItem> action2;


        public MessageProxy(Type type, Action<Session, MessageItem> action)
        {
            this.type = type;
            this.action2 = action;
            // The object overload casts to MessageItem, so passing any other type throws
            // InvalidCastException.
            this.action = (s, m) => action(s, (MessageItem)m);
        }

        public void Handle(Session session, object message)
        {
            this.action(session, message);
        }
        public void Handle(Session session, MessageItem message)
        {
            this.action2(session, message);
        }


        public Type GetMessageType()
        {
            return this.type;
        }
    }
}
