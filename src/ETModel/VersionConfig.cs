/*
 * Game package manifest keyed by file name without suffix; EndInit sums the file sizes into
 * TotalSize.
 */
using Newtonsoft.Json;
using UnityEngine;
using System.Collections.Generic;

namespace ETModel
{

    public class VersionConfig
    {
        public int Version;

        /// <summary>
        /// key: fileName(without suffix)
        /// </summary>
        public Dictionary<string,FileVersionInfo> FileInfoDict = new Dictionary<string,FileVersionInfo>();

        /// <summary>
        /// 游戏包总大小，单位：bytes
        /// </summary>
        public long TotalSize;

        /// <summary>
        /// Adds to the current TotalSize instead of resetting it, so each call counts all the sizes
        /// again.
        /// </summary>
        public void EndInit()
        {
            foreach(var file in FileInfoDict.Values)
            {
                TotalSize += file.Size;
            }
        }
    }
}
