/*
 * JYResponseMessage is a MessageItem built from a main and sub id, a message object and optionally
 * raw bytes. JYJsonMessage carries a message type, JSON text and bytes, and is the item
 * NetMsgQueue holds.
 */
using ETModel;
using Brivolio;

namespace ETModel
{
    public class JYResponseMessage : MessageItem
    {
        public JYResponseMessage(byte idMain, byte idSub, object msg, byte[] retByte): base(idMain, idSub, msg, retByte)
        {
        }

        public JYResponseMessage(byte idMain, byte idSub, object msg) : base(idMain, idSub, msg)
        {
        }

        public override string ToString()
        {
            return string.Format("JYResponseMessage:{0},{1}", Error, Message);
        }
    }

    [LuaCallCS]
    public class JYJsonMessage
	{
        public string messageType;
        public string jsonMsg;
        public byte[] bytes;
    }
}
