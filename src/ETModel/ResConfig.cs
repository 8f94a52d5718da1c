/*
 * Resource manifest keyed by file name without suffix; EndInit sums the file sizes into
 * ResTotalSize.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace ETModel
{

    public class ResConfig
    {
        public int Id;

        /// <summary>
        /// key: fileName(without suffix)
        /// </summary>
        public Dictionary<string,FileVersionInfo> FileInfoDict = new Dictionary<string,FileVersionInfo>();

        public string Url = "{$PREFIX}/{$PATHNAME}/{$NAME}";

        public int ResVersion = 0;

        public long ResTotalSize = 0;

        /// <summary>
        /// Adds to the existing total instead of resetting it, so each call counts all the sizes
        /// again.
        /// </summary>
        public void EndInit()
        {
            foreach(var file in FileInfoDict.Values)
            {
                ResTotalSize += file.Size;
            }
        }

    }
}
