/*
 * Pairs a bundle name with its pending AssetBundleCreateRequest; IsDone polls that request, and
 * construction logs the name at error level.
 */
using UnityEngine;

namespace ETModel
{
    public class ABFileInfo
    {
        public string assetName;
        public AssetBundleCreateRequest request;

        public ABFileInfo(string abName, AssetBundleCreateRequest re)
        {
            Log.Error("abName:" + abName);
            this.assetName = abName;
            this.request = re;
        }

        public bool IsDone()
        {
            return this.request.isDone;
        }
    }
}
