/*
 * A MessageItem subtype for error messages; its constructor passes every argument unchanged to the
 * base.
 */
namespace ETModel
{
    /// <summary>
    /// JY专门处理错误消息，将错误消息返回(不经过任何Handle)到UI
    /// </summary>
    public class JYErrorMessageItem : MessageItem
    {
        public JYErrorMessageItem(byte idMain, byte idSub, object msg, byte[] retByte)
            : base(idMain, idSub, msg, retByte)
        {
        }
    }
}
