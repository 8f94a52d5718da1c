using System;

namespace ETModel
{
    [Serializable]
    public class CMsgIds
    {
        public TMsgIds ids;

        /// <summary>
        /// Builds the ids from the main id, the sub id, the custom flag and idRes.
        /// </summary>
        public CMsgIds(byte idMain, byte idSub, bool isCustomed = false, uint idRes = 0)
        {
            ids = new TMsgIds(idMain, idSub, isCustomed, idRes);
        }
    }
}
