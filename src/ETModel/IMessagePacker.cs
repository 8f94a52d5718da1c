/*
 * Packs objects into a new byte array or a given MemoryStream, and unpacks from a byte slice or a
 * stream, either creating an object of a given Type or filling an existing instance.
 */
using System.IO;

namespace ETModel
{
    /// <summary>
    /// 网络消息打包解包
    /// </summary>
    public interface IMessagePacker
	{
        byte[] SerializeTo(object obj);
        void SerializeTo(object obj, MemoryStream stream);
        /// <summary>
        /// index and count mark which part of bytes is read.
        /// </summary>
        object DeserializeFrom(System.Type type, byte[] bytes, int index, int count);
        object DeserializeFrom(object instance, byte[] bytes, int index, int count);
        object DeserializeFrom(System.Type type, MemoryStream stream);
        object DeserializeFrom(object instance, MemoryStream stream);
	}
}
