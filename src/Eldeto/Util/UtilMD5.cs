/*
 * Computes MD5 digests of files and of UTF-8 strings as lowercase hex. The several public names
 * all funnel into FileMD5, Hash and ToHex, and one variant also hands back the first eight digest
 * bytes as a long.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Eldeto.Util
{
    public static class UtilMD5
    {
        /// <summary>
        /// 文件的MD5（小写十六进制），文件不存在时返回""
        /// </summary>
        public static string FileMD5(string path)
        {
            if (!File.Exists(path))
            {
                return "";
            }
            using (FileStream fs = File.OpenRead(path))
            {
                return ToHex(MD5.HashData(fs));
            }
        }

        public static string GetFileMd5(string path)
        {
            return FileMD5(path);
        }

        public static string GetMD5Str(string str)
        {
            return ToHex(Hash(str));
        }

        /// <summary>
        /// n 得到摘要前8字节组成的整数
        /// </summary>
        public static string GetMD5Str(string str, ref long n)
        {
            byte[] hash = Hash(str);
            // ToInt64 reads digest bytes 0 to 7 in the machine's byte order, little-endian on
            // common platforms, so leading bytes 01 00 00 00 00 00 00 00 give n = 1.
            n = BitConverter.ToInt64(hash, 0);
            return ToHex(hash);
        }

        public static string GetMD5SingleStr(string str, out long n)
        {
            // An out parameter must be assigned before it can be passed on by ref; GetMD5Str then
            // overwrites it.
            n = 0;
            return GetMD5Str(str, ref n);
        }

        public static string MD5Encrypt(string str)
        {
            return GetMD5Str(str);
        }

        private static byte[] Hash(string str)
        {
            // A null string hashes the same as the empty string.
            return MD5.HashData(Encoding.UTF8.GetBytes(str ?? ""));
        }

        private static string ToHex(byte[] hash)
        {
            return Convert.ToHexString(hash).ToLowerInvariant();
        }
    }
}
