/*
 * Describes app and resource versions, a download URL and the name of the resource manifest file.
 * ShowVersion joins Version and ResVersion, so '1.1' and 7 give '1.1.7'.
 */
using System;
using UnityEngine;
using Newtonsoft.Json;

namespace ETModel
{
    public class VersionInfo
	{
        public string Version  = "1.1";

        public int AppVersion = 0;
        public int ResVersion = 0;
        public uint MinCapableVersion = 0;

        public bool ForceUpdate = true;
        public string UpdateAppLog = "";
        public long AppSize = 0;

        public string Url = "";
        public string ResConfig = "Common.json";

        [JsonIgnore]
        public string ShowVersion
        {
            get
            {
                return Version + "." + ResVersion;
            }
        }

        /// <summary>
        /// Copies every serialised field from the argument into this instance; here the parameter
        /// named target is the source.
        /// </summary>
        public void CopyFrom(VersionInfo target)
        {
            this.Version = target.Version;
            this.Url = target.Url;
            this.AppSize = target.AppSize;
            this.AppVersion = target.AppVersion;
            this.ResVersion = target.ResVersion;
            this.ForceUpdate = target.ForceUpdate;
            this.MinCapableVersion = target.MinCapableVersion;
            this.UpdateAppLog = target.UpdateAppLog;
            this.ResConfig = target.ResConfig;
        }
    }
}
