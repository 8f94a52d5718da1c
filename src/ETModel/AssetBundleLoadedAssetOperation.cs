/*
 * Loads the asset named after the ABInfo's bundle asynchronously. The first Update starts the
 * request and later calls report whether it has finished. Finish hands the loaded asset to
 * ABInfo.DownLoadFinish.
 */
using UnityEngine;
using System;
namespace ETModel
{
	public class AssetBundleLoadedAssetOperation : AssetBundleLoadAssetOperation
	{
		protected ABInfo abInfo;
        protected string downloadingError;
		protected System.Type assetType;
		protected AssetBundleRequest request = null;


		public AssetBundleLoadedAssetOperation(ABInfo abInfo, System.Type type)
		{
			this.abInfo = abInfo;
			this.assetType = type;
		}

		public override T GetAsset<T>()
		{
			return default(T);
		}

		public override bool Update()
		{
			if (request != null)
				return request.isDone;
			if (abInfo.AssetBundle != null)
			{
				request = abInfo.AssetBundle.LoadAssetAsync(abInfo.Name);
				return false;
			}
			// With no bundle, Update reports completion at once, yet IsDone stays false and Finish
			// does nothing.
			return true;
		}

		public override bool IsDone()
		{
            return request != null && request.isDone;
        }

        public override void Finish()
        {
            if (request != null && request.isDone == true)
            {
                abInfo.DownLoadFinish(request.asset);
            }
        }

    }
}
