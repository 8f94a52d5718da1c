/*
 * Wraps SharpZipLib's FastZip to zip a folder tree into one archive and to extract an archive into
 * a folder. Both Compress overloads create the archive's parent folder first and include
 * subfolders. A call with only two arguments binds to the first overload, because C# prefers the
 * method that needs no optional parameters. So only calls that pass or name a filter get empty
 * folders written into the archive.
 */
using System;
using ICSharpCode.SharpZipLib.Zip;
using System.IO;

namespace ETModel
{
    /// <summary>
    /// 压缩工具类
    /// </summary>
    public class HelperCompress
    {

        /// <summary>
        /// 压缩
        /// </summary>
        /// <param name="zipPath">.zip文件的完整路径</param>
        /// <param name="dicrectoryPath">要压缩的目录的完整路径</param>
        public static void Compress(string zipPath, string dicrectoryPath)
        {
            string direcotryPath_0 = Path.GetDirectoryName(zipPath);
            if (!Directory.Exists(direcotryPath_0))
            {
                Directory.CreateDirectory(direcotryPath_0);
            }
            FastZip fastZip = new FastZip();
            fastZip.CreateZip(zipPath, dicrectoryPath, true, string.Empty);
        }

        public static void Compress(string filename, string sourceDirectory, string fileFilter = "")
        {
            string direcotryPath = Path.GetDirectoryName(filename);
            if (!Directory.Exists(direcotryPath))
            {
                Directory.CreateDirectory(direcotryPath);
            }
            FastZip fastZip = new FastZip();
            fastZip.CreateEmptyDirectories = true;
            fastZip.CreateZip(filename, sourceDirectory, true, fileFilter);
        }

        /// <summary>
        /// 解压
        /// </summary>
        /// <param name="zipPath">.zip文件的完整路径</param>
        /// <param name="dicrectoryPath">解压后目录的完整路径</param>
        public static bool DeCompress(string zipPath,string dicrectoryPath)
        {
            // Unlike Compress, which lets any exception escape, this logs extraction failures with
            // both paths and returns false.
            try
            {
                //创建解压后的目录
                if (!Directory.Exists(dicrectoryPath))
                {
                    Directory.CreateDirectory(dicrectoryPath);
                }
                //解压
                FastZip fastZip = new FastZip();
                fastZip.ExtractZip(zipPath, dicrectoryPath, string.Empty);
                return true;
            }
            catch (Exception ex)
            {
                Log.Exp("DeCompress " + zipPath + " -> " + dicrectoryPath + " Fail",ex);
            }
            return false;
        }
    }
}
