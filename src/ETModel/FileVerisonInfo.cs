/*
 * Entries of the version manifests. File, MD5 and Size, plus Version on game entries, are read
 * from JSON, while the JsonIgnore fields are filled at runtime with download and target locations.
 * Game entries default IsZip to true and plain entries default it to false.
 */
using System;
using System.IO;
using Newtonsoft.Json;

namespace ETModel
{
    public class FileVersionInfo
    {
        public string File;
        public string MD5;
        public long Size;
        
        [JsonIgnore]
        public string ToPath = "";
        [JsonIgnore]
        public string Url = "";
        [JsonIgnore]
        public string UnZipName = "";
        [JsonIgnore]
        public bool IsZip = false;
        [JsonIgnore]
        public bool CanIgnore = false;
        [JsonIgnore]
        public int Version;
        /// <summary>
        /// Leaves out UnZipName, CanIgnore and Version.
        /// </summary>
        public override string ToString()
        {
            return $"{nameof(File)}: {File}, {nameof(MD5)}: {MD5}, {nameof(Size)}: {Size}, {nameof(ToPath)}: {ToPath}, {nameof(Url)}: {Url}, {nameof(IsZip)}: {IsZip}";
        }
    }

    public class GameFileVersionInfo
    {
        public string File;
        public string MD5;
        public long Size;
        public int Version;

        [JsonIgnore]
        public string ToPath = "";
        [JsonIgnore]
        public string Url = "";
        [JsonIgnore]
        public bool IsZip = true;
        /// <summary>
        /// Leaves out Version.
        /// </summary>
        public override string ToString()
        {
            return $"{nameof(File)}: {File}, {nameof(MD5)}: {MD5}, {nameof(Size)}: {Size}, {nameof(ToPath)}: {ToPath}, {nameof(Url)}: {Url}, {nameof(IsZip)}: {IsZip}";
        }
    }
}
