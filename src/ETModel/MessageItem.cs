/*
 * Wraps one message with its main and sub id, its decoded or raw body and its raw bytes, and can
 * copy itself.
 */
using System;

namespace ETModel
{
	/// <summary>
	/// JY经过base64和zip包装后的原消息
	/// </summary>
	public class MessageItem : ICloneable
	{
		public int Error{ get; set; }
		public string Message{ get; set; }
		public byte idMain{ get; set; }
		public byte idSub{ get; set; }

		public ushort opcode
		{
			// idMain is the high byte and idSub the low byte: 0x12 and 0x34 give 0x1234. KeyID
			// gives the same value as an int.
			get{ return (ushort) (idMain << 8 | idSub); }
		}

		/// <summary>
		/// 消息
		/// </summary>
		public System.Object msg{ get; set; }
		/// <summary>
		/// 消息的byte[]消息
		/// </summary>
		public byte[] msgBytes{ get; set; }

		public bool isEncryption{ get; set; }

		/// <summary>
		/// 原消息以及解析
		/// </summary>
		public bool parsed
		{
			// True whenever msg is not a byte array, null included.
			get { return msg is byte[] == false; }
		}

		public static int GetKeyID(byte id1, byte id2)
		{
			return (id1 << 8) | id2;
		}

		//获取KeyID
		public int KeyID
		{
			get { return GetKeyID(idMain, idSub); }
		}

		public MessageItem(byte idMain, byte idSub, object msg, byte[] retByte, bool isEncryption = false)
		{
			this.idMain = idMain;
			this.idSub = idSub;
			this.msg = msg;
			this.msgBytes = retByte;
			this.isEncryption = isEncryption;
		}

		public MessageItem(byte mainId, byte subId, System.Object data, bool isEncryption = false)
		{
			this.idMain = mainId;
			this.idSub = subId;
			this.isEncryption = isEncryption;
			this.msg = data;
			if (data is byte[])
			{
				msgBytes = (byte[]) data;
			}
		}


		public override string ToString()
		{
			return string.Format("MessageItem| idMain=0x{0:X2}, idSub=0x{1:X2}, {2}", idMain, idSub, msg);
		}

		public object Clone()
		{
			// Copies the ids, msg and msgBytes by reference. Error, Message and isEncryption are
			// not carried over, so the copy has isEncryption false.
			return new MessageItem(this.idMain, this.idSub, this.msg, this.msgBytes);
		}

		public static MessageItem Clone(MessageItem item)
		{
			return (MessageItem) item.Clone();
		}

		public static MessageItem Clone(object obj)
		{
			// Throws InvalidCastException when obj is not a MessageItem.
			return (MessageItem) ((MessageItem) obj).Clone();
		}

	}
}
