/*
 * Wraps a loaded AssetBundle as a Component with a reference count and two per-name caches, one
 * for Sprites and one for any other object. Each lookup lowercases the name, returns a cached
 * entry if there is one, and otherwise loads the asset synchronously from the bundle and caches
 * the result. Both GetAsset overloads only work while Define.IsAsync is true; otherwise they
 * return null. LoadAssetAsync leaves an AssetBundleRequest in the public request field for outside
 * code to poll. DownLoadFinish stores the finished asset under the bundle's own Name.
 */
using System.Collections.Generic;
using Eldeto.Util;
using UnityEngine;

namespace ETModel
{
    public class ABInfo : Component
    {
        public string Name { get; }
        private int refCount;

        public int RefCount
        {
            get
            {
                return refCount;
            }

            set
            {
                refCount = value;
            }
        }

        public AssetBundle AssetBundle { get; }
        public AssetBundleRequest request;

        private readonly Dictionary<string, UnityEngine.Object> resourceCache = new Dictionary<string, UnityEngine.Object>();
        private readonly Dictionary<string, UnityEngine.Sprite> resourceSpriteCache = new Dictionary<string, UnityEngine.Sprite>();

        public ABInfo(string name, AssetBundle ab)
        {
            this.Name = name;
            this.AssetBundle = ab;
            // The creating caller holds the first reference; the setter applies no bounds.
            this.RefCount = 1;
        }

        public Sprite GetSprite(string assetName)
        {
            // Lowercasing makes names that differ only in case share one cache entry.
            assetName = UtilString.ConvertToLower(assetName);
            if (this.resourceSpriteCache.ContainsKey(assetName))
            {
                return this.resourceSpriteCache[assetName];
            }

            if (this.AssetBundle == null)
            {
                return null;
            }

            Sprite sp = this.AssetBundle.LoadAsset<Sprite>(assetName);
            // A null result is cached too, so a missing sprite is not looked up again; later calls
            // return that null.
            this.resourceSpriteCache[assetName] = sp;
            return sp;
        }

        public T GetAsset<T>(string assetName) where T : UnityEngine.Object
        {
            assetName = UtilString.ConvertToLower(assetName);
            if (Define.IsAsync)
            {
                // A null entry, or one of a type other than T, fails the type test and is reloaded
                // as T, which replaces the cache entry.
                if (this.resourceCache.ContainsKey(assetName) && this.resourceCache[assetName] is T)
                {
                    return (T)this.resourceCache[assetName];
                }

                if (this.AssetBundle == null)
                {
                    return default(T);
                }

                UnityEngine.Object asset = this.AssetBundle.LoadAsset<T>(assetName);
                this.resourceCache[assetName] = asset;
                return (T)asset;
            }
            // With Define.IsAsync false, neither the cache nor the bundle is consulted.
            return default(T);
        }

        public UnityEngine.Object GetAsset(string assetName)
        {
            assetName = UtilString.ConvertToLower(assetName);

            if (Define.IsAsync)
            {
                if (this.resourceCache.ContainsKey(assetName))
                {
                    if (this.resourceCache[assetName] != null)
                    {
                        if (this.resourceCache[assetName] is Texture2D)
                        {
                            try
                            {
                                Sprite sprite = (Sprite)this.resourceCache[assetName];
                            }
                            catch (System.Exception e)
                            {
                                Log.Exp("ResourcesComponent|conver exp", e);
                            }
                        }
                    }
                    // A cached entry is returned as it is, including null.
                    return this.resourceCache[assetName];
                }

                if (this.AssetBundle == null)
                {
                    return null;
                }

                UnityEngine.Object asset = this.AssetBundle.LoadAsset(assetName);
                this.resourceCache[assetName] = asset;
                return asset;
            }
            return null;
        }

        public void LoadAssetAsync(string assetName)
        {
            if (this.resourceCache.ContainsKey(assetName))
            {
                Log.Error("已经加载过了   " + assetName);
                return;
            }
            assetName = UtilString.ConvertToLower(assetName);
            if (this.AssetBundle == null)
            {
                return;
            }

            // Only one pending request is kept, so a second call replaces the first in the field.
            request = this.AssetBundle.LoadAssetAsync(assetName);
        }

        public void DownLoadFinish(UnityEngine.Object asset)
        {
            // The key is the bundle Name, not an asset name, so only the first finished asset is
            // stored and later calls are ignored.
            if (this.resourceCache.ContainsKey(this.Name))
            {
                return;
            }
            Log.Error("download    finish    assetbundleName:    " + this.Name);
            UnityEngine.Object obj = asset;

            this.resourceCache[this.Name] = obj;
        }

        public override void Dispose()
        {
            if (this.IsDisposed)
            {
                return;
            }

            // The IsDisposed guard above makes a repeated Dispose a no-op.
            base.Dispose();

            this.resourceCache.Clear();
            // Unload(true) also unloads objects already loaded from the bundle, so cached
            // references stop being usable.
            this.AssetBundle?.Unload(true);
        }
    }
}
