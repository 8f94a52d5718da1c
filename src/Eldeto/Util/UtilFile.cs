/*
 * Deletes the top-level files of a folder, turns backslashes into slashes, and encrypts or
 * decrypts strings with AES in ECB mode with PKCS7 padding. The cipher side is carried as Base64
 * text.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Eldeto.Util
{
    public static class UtilFile
    {
        /// <summary>
        /// 删除目录下的所有文件（不含子目录），目录不存在时不做处理
        /// </summary>
        public static void DeleteAllFilesOfDirectory(string dir)
        {
            if (!Directory.Exists(dir))
            {
                return;
            }
            // GetFiles lists files only, so subfolders and their contents stay.
            foreach (string file in Directory.GetFiles(dir))
            {
                File.Delete(file);
            }
        }

        public static string Format(string path)
        {
            return path.Replace("\\", "/");
        }

        /// <summary>
        /// Rijndael(AES, ECB, PKCS7) 加密，返回Base64文本；key为UTF8的32字节
        /// </summary>
        public static string RijndaelEncypt(string text, string key)
        {
            byte[] data = Encoding.UTF8.GetBytes(text);
            using (Aes aes = CreateAes(key))
            {
                return Convert.ToBase64String(aes.EncryptEcb(data, PaddingMode.PKCS7));
            }
        }

        public static string RijndaelDecypt(string text, string key)
        {
            // Surrounding whitespace is trimmed first; text that is still not Base64 throws
            // FormatException.
            byte[] data = Convert.FromBase64String(text.Trim());
            using (Aes aes = CreateAes(key))
            {
                return Encoding.UTF8.GetString(aes.DecryptEcb(data, PaddingMode.PKCS7));
            }
        }

        private static Aes CreateAes(string key)
        {
            Aes aes = Aes.Create();
            // The key must come to 16, 24 or 32 UTF-8 bytes (AES-128, 192 or 256); any other
            // length throws here. A key of 32 ASCII characters gives AES-256.
            aes.Key = Encoding.UTF8.GetBytes(key);
            return aes;
        }
    }
}
