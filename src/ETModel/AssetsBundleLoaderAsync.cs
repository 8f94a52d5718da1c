/*
 * Wraps AssetBundle.LoadFromFileAsync in a Task. LoadAsync starts the request and returns a
 * TaskCompletionSource task. The update system calls Update every frame, and once the request is
 * done Update completes that task with the bundle.
 */
using System.Threading.Tasks;
using UnityEngine;

namespace ETModel
{
    [ObjectSystem]
    public class AssetsBundleLoaderAsyncSystem : UpdateSystem<AssetsBundleLoaderAsync>
    {
        public override void Update(AssetsBundleLoaderAsync self)
        {
            self.Update();
        }
    }


    // load ab asynchronous
    public class AssetsBundleLoaderAsync : Component
    {
        private AssetBundleCreateRequest request;
        private TaskCompletionSource<AssetBundle> tcs;

        public void Update()
        {
            // Requires that LoadAsync has already run, because request is null until then.
            if (!request.isDone)
            {
                return;
            }
            tcs.SetResult(this.request.assetBundle);
        }

        public override void Dispose()
        {
            if (this.IsDisposed)
            {
                return;
            }

            base.Dispose();
        }

        public Task<AssetBundle> LoadAsync(string path)
        {
            // start loading
            this.tcs = new TaskCompletionSource<AssetBundle>();
            this.request = AssetBundle.LoadFromFileAsync(path);
            return this.tcs.Task;
        }
    }
}
