/*
 * Wraps asset bundle loading in operations that a Unity coroutine can yield on, since MoveNext
 * keeps returning true until IsDone reports completion. For the full operation, a caller drives
 * Update each frame and calls Finish once it is done. Update first asks ResourcesComponent whether
 * the bundle is already loaded, and only otherwise starts AssetBundle.LoadFromFileAsync from the
 * hot-fix resource folder. Finish then queues the loaded bundle on
 * AssetBundleManager.Instance.inProgressBundleOperations. AssetLoadChain links a load's parameters
 * and callback to the next load through next.
 */
namespace ETModel
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;

    using UnityEngine;

    /// <summary>
    ///     AB加载文件开始
    /// </summary>
    public class AssetLoadChain
    {
        /// <summary>
        /// Names the bundle and asset for this link of the chain.
        /// </summary>
        public AssetBundleParam param;

        /// <summary>
        /// Called with the load operation once this link's asset load is handled.
        /// </summary>
        public Action<AssetBundleLoadAssetOperation> action;

        /// <summary>
        /// The following queued load, or null at the end of the chain.
        /// </summary>
        public AssetLoadChain next;
    }

    public abstract class AssetBundleLoadOperation : IEnumerator
    {
        #region IEnumerator

        /// <summary>
        /// Always null: yielding this object only makes the coroutine wait, it hands no value back.
        /// </summary>
        public object Current => null;

        public bool MoveNext()
        {
            // Returning true while not done makes Unity resume the coroutine on the next frame, so
            // a yield on this operation waits until IsDone is true.
            return !this.IsDone();
        }

        public void Reset()
        {
        }

        #endregion

        /// <summary>
        /// Returns true once nothing more is needed from further calls.
        /// </summary>
        public abstract bool Update();

        public abstract bool IsDone();

        public abstract void Finish();
    }

    /// <summary>
    ///     资源操作类
    /// </summary>
    public abstract class AssetBundleLoadAssetOperation : AssetBundleLoadOperation
    {
        public abstract T GetAsset<T>() where T : UnityEngine.Object;
    }

    public class AssetBundleLoadAssetOperationFull : AssetBundleLoadAssetOperation
    {
        protected string assetName;

        protected string downloadingError;

        protected UnityEngine.AssetBundleCreateRequest request = null;

        protected Type assetType;

        public AssetBundleLoadAssetOperationFull(string assetName)
        {
            this.assetName = assetName;
        }

        /// <summary>
        /// Only with a started request does this hand an ABFileInfo to
        /// ResourcesComponent.LoadAssetAsync; otherwise it only logs.
        /// </summary>
        public void DowloadFinish()
        {
            Log.Debug("异步读取文件成功, assetName:  " + assetName);
            if (request != null)
            {
                ABFileInfo info = new ABFileInfo(assetName, request);
                Game.Scene.GetComponent<ResourcesComponent>().LoadAssetAsync(info);
            }
        }

        public override T GetAsset<T>()
        {
            return default(T);
        }

        public override bool Update()
        {
            ResourcesComponent resourcesComponent = Game.Scene.GetComponent<ResourcesComponent>();

            // A bundle that ResourcesComponent already holds needs no file read, so the operation
            // ends at once.
            if (resourcesComponent.LoadAssetBundleInternal(assetName))
            {
                Log.Debug("已经加载了,assetName：" + assetName);
                return true;
            }

            //不存在则异步加载
            if (request != null)
            {
                // While a load is in flight, later calls only poll it.
                return request.isDone;
            }

            string path = PathHelper.AppHotfixGameResPath;

            // The test is a substring match, so "common@config__x" and any other name containing
            // "common" read from AppHotfixCommonResPath, and every other name reads from
            // AppHotfixGameResPath.
            if (assetName.Contains("common"))
            {
                path = PathHelper.AppHotfixCommonResPath;
            }

            //当前路径
            var assetsName = Path.Combine(path, assetName);
            if (File.Exists(assetsName))
            {
                //存在该 assetbundle
                Log.Debug("存在该 assetbundle        path:" + assetsName);
                request = AssetBundle.LoadFromFileAsync(assetsName);
                Log.Debug("request is null 02 ? " + (request == null));
                // The request has only just started, so the caller must keep calling Update until
                // request.isDone.
                return false;
            }
            Log.Error("不存在该 assetbundle, path:" + assetsName);
            // A missing file also returns true so the caller stops waiting; request stays null and
            // Finish will do nothing.
            return true;
        }

        /// <summary>
        /// Without a request of its own, the operation is done once the bundle is loaded.
        /// </summary>
        public override bool IsDone()
        {
            if (request == null)
            {
                return Game.Scene.GetComponent<ResourcesComponent>().LoadAssetBundleInternal(assetName);
            }

            return request.isDone;
        }

        public override void Finish()
        {
            Log.Debug("加载assetbundle|Finish1  " + assetName);
            // Finish is a no-op until the async request has produced a bundle, so calling it early
            // or after a failed Update queues nothing.
            if (request == null || !request.isDone)
            {
                return;
            }

            Log.Debug("加载assetbundle|Finish2   " + assetName);
            ABInfo abInfo = new ABInfo(assetName, request.assetBundle);
            // The loaded bundle goes to the manager's in-progress list, where a loaded-asset
            // operation takes over from this file-load step.
            AssetBundleLoadedAssetOperation loadedAssetOperation = new AssetBundleLoadedAssetOperation(abInfo, null);
            AssetBundleManager.Instance.inProgressBundleOperations.Add(loadedAssetOperation);
        }
    }
}
