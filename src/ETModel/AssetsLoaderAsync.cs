/*
 * Loads every asset of one AssetBundle asynchronously behind a Task. Awake stores the bundle, and
 * LoadAllAssetsAsync starts the load and awaits a TaskCompletionSource. The per-frame Update
 * completes that source once the request is done, and LoadAllAssetsAsync then returns
 * request.allAssets. The two object systems route the framework's Awake and Update calls into the
 * component.
 */
using UnityEngine;
using System;
using System.Threading.Tasks;

namespace ETModel
{
    [ObjectSystem]
    public class AssetsLoaderAsyncAwakeSystem : AwakeSystem<AssetsLoaderAsync, AssetBundle>
    {
        public override void Awake(AssetsLoaderAsync self, AssetBundle a)
        {
            self.Awake(a);
        }
    }

    [ObjectSystem]
    public class AssetsLoaderAsyncUpdateSystem : UpdateSystem<AssetsLoaderAsync>
    {
        public override void Update(AssetsLoaderAsync self)
        {
            self.Update();
        }
    }

    // load res asynchronous
    public class AssetsLoaderAsync : Component
    {
        private AssetBundle assetBundle;
        private AssetBundleRequest request;
        private TaskCompletionSource<bool> tcs;

        public void Awake(AssetBundle ab)
        {
            this.assetBundle = ab;
        }

        public void Update()
        {
            // The request is null until LoadAllAssetsAsync starts it, so Update depends on that
            // call having been made.
            if (!request.isDone)
            {
                return;
            }
            tcs.SetResult(true);
        }

        public override void Dispose()
        {
            if (this.IsDisposed)
            {
                return;
            }

            base.Dispose();

            // Only the references are dropped; the bundle is not unloaded here.
            this.assetBundle = null;
            this.request = null;

        }

        /// <summary>
        /// Async加载所有资源
        /// </summary>
        /// <returns></returns>
        public async Task<UnityEngine.Object[]> LoadAllAssetsAsync()
        {
            await this.InnerLoadAllAssetsAsync();
            // Runs after Update has completed the task, when the request is done and allAssets is
            // available.
            return this.request.allAssets;
        }
        private Task<bool> InnerLoadAllAssetsAsync()
        {
            this.tcs = new TaskCompletionSource<bool>();

            this.request = assetBundle.LoadAllAssetsAsync();
            return this.tcs.Task;
        }
        
    }
}
