/*
 * Decodes GBK bytes into a .NET string, registering the code-page provider first because core .NET
 * has no GBK encoding of its own.
 */
using System.Text;

namespace Eldeto.Util
{
    public static class UtilByte
    {
        /// <summary>
        /// GBK编码的字节转为字符串
        /// </summary>
        public static string GBKBytesToUtf8String(byte[] bytes)
        {
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
            return Encoding.GetEncoding("GBK").GetString(bytes);
        }
    }
}
