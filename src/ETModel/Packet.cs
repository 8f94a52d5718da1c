/*
 * Holds packet constants: header offsets and sizes, buffer and message limits, sleep and repeat
 * counts, and message ID byte pairs. Alongside sit the DLLType and ParserState enums and two
 * packing interfaces, one writing itself into a byte array and one packing a body with its message
 * IDs.
 */
using ETModel.Serialize;

namespace ETModel
{
	/// <summary>
	/// enum DLLType
	/// </summary>
	public enum DLLType
	{
		Model,
		Hotfix,
		Editor,
	}
	
	public class Packet 
	{
		/// <summary>
		/// Flag at byte 0, opcode from byte 1, body from byte 4, so the header MessageHeadSize
		/// spans 4 bytes.
		/// </summary>
		public const int FlagIndex = 0;
		public const int OpcodeIndex = 1;
		public const int MessageIndex = 4;
		public const int MessageHeadSize = 4;

		public const byte MSG_HEAD_SIZE = 4;
		public const byte LUAMSG_HEAD_SIZE = 5;
		public const int THREAD_SLEEP_TIME = 50;     /* ms */
		public const int MAX_REPEAT_TIMES = 1200;
		public const int ACK_CNT_MAX = 4; 
		public const int MAX_MSG_LEN = 1024;      /* 一次完整消息内容 */
		/// <summary>
		/// MAX_BUF_LEN 10240 is ten times MAX_MSG_LEN 1024.
		/// </summary>
		public const int MAX_BUF_LEN = 10240;     /* 网络缓冲区大小 */
		public const int MAX_USER_CNT_OF_ROOM = 400;
		
		/// 未知消息
		public const byte UNKNOWN_MSG_ID_MAIN = 0;
		public const byte UNKNOWN_MSG_ID_SUB = 0;

		public const byte TMPLT_MSG_ID_MAIN = 18;
		public const byte TMPLT_MSG_ID_SUB = 54;
		public const ushort TASK_VER_CURR = 2;

		/// JSON消息
		public const byte JSON_MSG_ID_MAIN = 18;
		public const byte JSON_MSG_ID_SUB = 250;

		public const int CONST_3RDPARTY_LEN = 256;
		public const int CONST_HALL_PROPERTY_LEN = 1000;

		public const int CONST_BUFF_LEN32 = 32;
		public const int CONST_BUFF_LEN64 = 64;
		public const int CONST_BUFF_LEN128 = 128;
		public const int CONST_BUFF_LEN256 = 256;
		public const int CONST_BUFF_LEN512 = 512;
		public const int CONST_BUFF_LEN896 = 896;
		public const int CONST_BUFF_LEN999 = 999;
	}

	public enum ParserState
	{
		PacketSize,
		PacketBody
	}

	public interface IPackBySelf {
		int PackMe(byte[] data);
	}

	public interface IPackMsgBody
	{
		/// <summary>
		/// Pack hands back the IDs and body length through out parameters; data defaults to null.
		/// </summary>
		byte[] Pack(out CMsgIds ids, out int bodyLen, byte[] data = null);
		/// <summary>
		/// offset defaults to 0.
		/// </summary>
		object Unpack(byte[] data, int len, int offset = 0);
	}
}
