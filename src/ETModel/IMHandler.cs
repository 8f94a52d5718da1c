/*
 * Handles a message for a Session as object or MessageItem, and reports its Type.
 */
using System;

namespace ETModel
{
    public interface IMHandler
    {
        void Handle(Session session, object message);

		void Handle(Session session, MessageItem message);
        Type GetMessageType();
    }
}
