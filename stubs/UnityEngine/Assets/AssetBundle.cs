// Part of the stand-in for the Unity engine: AssetBundle and its load requests.
// Bundle file format: a zip of assets in the stand-in's plain formats (entries by relative path). An asset
// is found by its entry path, its path without extension or its file name without extension, ignoring
// case, as Unity finds assets by name. A folder "<name>.spriteatlas/" of .png files is the SpriteAtlas
// <name>. The entry "AssetBundleManifest.json" is the asset "AssetBundleManifest": {"<bundle>": [deps]}
// in a folder's manifest bundle, or [deps] of the bundle itself.
// As in Unity, a file already loaded and not unloaded cannot be loaded again (null, with an error), and
// Unload(true) destroys the assets taken from the bundle.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
    public partial class AssetBundle : Object
    {
        const string ManifestEntry = "AssetBundleManifest.json";
        const string AtlasSuffix = ".spriteatlas/";
        static readonly Dictionary<string, AssetBundle> loaded = new Dictionary<string, AssetBundle>();

        readonly string path;
        readonly Dictionary<string, byte[]> entries = new Dictionary<string, byte[]>(StringComparer.OrdinalIgnoreCase);
        readonly Dictionary<string, Object> assets = new Dictionary<string, Object>(StringComparer.OrdinalIgnoreCase);

        AssetBundle(string path) { this.path = path; }

        public static AssetBundle LoadFromFile(string path)
        {
            string full = Path.GetFullPath(path);
            if (!File.Exists(full))
            {
                Debug.LogError("Unable to open archive file: " + path);
                return null;
            }
            if (loaded.ContainsKey(full))
            {
                Debug.LogError("The AssetBundle '" + path + "' can't be loaded because another AssetBundle with the same files is already loaded.");
                return null;
            }
            var bundle = new AssetBundle(full) { name = Path.GetFileName(full) };
            try
            {
                using (ZipArchive zip = ZipFile.OpenRead(full))
                {
                    foreach (ZipArchiveEntry e in zip.Entries)
                    {
                        if (e.FullName.EndsWith("/")) continue;
                        using (Stream s = e.Open())
                        using (var ms = new MemoryStream())
                        {
                            s.CopyTo(ms);
                            bundle.entries[e.FullName] = ms.ToArray();
                        }
                    }
                }
            }
            catch (InvalidDataException)
            {
                Debug.LogError("Failed to read data for the AssetBundle '" + path + "'.");
                return null;
            }
            loaded[full] = bundle;
            return bundle;
        }

        /// <summary>
        /// The bundle is loaded synchronously through LoadFromFile, and the request is already done
        /// with progress 1 when it returns. Unity loads in the background and finishes on a later
        /// frame.
        /// </summary>
        public static AssetBundleCreateRequest LoadFromFileAsync(string path)
        {
            var request = new AssetBundleCreateRequest { assetBundle = LoadFromFile(path) };
            request.progress = 1f;
            request.isDone = true;
            return request;
        }

        public Object LoadAsset(string name) { return LoadAsset(name, typeof(Object)); }
        public T LoadAsset<T>(string name) where T : Object { return (T)LoadAsset(name, typeof(T)); }

        public Object LoadAsset(string name, Type type)
        {
            // A null or empty name gives null in this stub, whereas Unity throws.
            if (destroyed || string.IsNullOrEmpty(name)) return null;
            string key = name + "|" + type.FullName;
            if (assets.TryGetValue(key, out Object cached) && cached != null) return cached;
            Object asset = null;
            foreach (string entry in entries.Keys)
            {
                if (IsAtlasEntry(entry, name))
                {
                    asset = LoadAtlas(entry.Substring(0, entry.IndexOf(AtlasSuffix, StringComparison.OrdinalIgnoreCase)));
                    break;
                }
                if (!Matches(entry, name)) continue;
                asset = Path.GetFileName(entry).Equals(ManifestEntry, StringComparison.OrdinalIgnoreCase)
                    ? AssetBundleManifest.Parse(this.name, entries[entry])
                    : LoadEntry(entry, type);
                break;
            }
            if (asset == null || !type.IsInstanceOfType(asset)) return null;
            assets[key] = asset;
            return asset;
        }

        public AssetBundleRequest LoadAssetAsync(string name) { return LoadAssetAsync(name, typeof(Object)); }
        public AssetBundleRequest LoadAssetAsync<T>(string name) where T : Object { return LoadAssetAsync(name, typeof(T)); }
        /// <summary>
        /// The asset is loaded during this call and the request is done at once, unlike Unity's
        /// background load.
        /// </summary>
        public AssetBundleRequest LoadAssetAsync(string name, Type type)
        {
            Object asset = LoadAsset(name, type);
            return AssetBundleRequest.Done(asset == null ? new Object[0] : new[] { asset });
        }

        public Object[] LoadAllAssets()
        {
            var all = new List<Object>();
            var atlases = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (string entry in entries.Keys)
            {
                int atlas = entry.IndexOf(AtlasSuffix, StringComparison.OrdinalIgnoreCase);
                string name = atlas >= 0 ? entry.Substring(0, atlas) : entry;
                if (atlas >= 0 && !atlases.Add(name)) continue;
                Object asset = LoadAsset(name);
                if (asset != null) all.Add(asset);
            }
            return all.ToArray();
        }

        public AssetBundleRequest LoadAllAssetsAsync() { return AssetBundleRequest.Done(LoadAllAssets()); }

        public void Unload(bool unloadAllLoadedObjects)
        {
            if (destroyed) return;
            loaded.Remove(path);
            if (unloadAllLoadedObjects)
            {
                foreach (Object asset in assets.Values) DestroyImmediate(asset, true);
            }
            assets.Clear();
            DestroyImmediate(this, true);
        }

        Object LoadEntry(string entry, Type type)
        {
            return AssetFactory.Create(entry, entries[entry], type == typeof(Object) ? null : type);
        }

        static bool Matches(string entry, string name)
        {
            if (entry.Equals(name, StringComparison.OrdinalIgnoreCase)) return true;
            string noExt = Path.ChangeExtension(entry, null);
            return noExt.Equals(name, StringComparison.OrdinalIgnoreCase)
                || Path.GetFileName(noExt).Equals(name, StringComparison.OrdinalIgnoreCase);
        }

        static bool IsAtlasEntry(string entry, string name)
        {
            int i = entry.IndexOf(AtlasSuffix, StringComparison.OrdinalIgnoreCase);
            return i >= 0 && Matches(entry.Substring(0, i), name);
        }

        U2D.SpriteAtlas LoadAtlas(string folder)
        {
            var atlas = new U2D.SpriteAtlas { name = Path.GetFileName(folder) };
            string prefix = folder + AtlasSuffix;
            foreach (string entry in entries.Keys)
            {
                if (!entry.StartsWith(prefix, StringComparison.OrdinalIgnoreCase)) continue;
                if (LoadEntry(entry, typeof(Sprite)) is Sprite sprite) atlas.sprites.Add(sprite);
            }
            return atlas;
        }
    }

    public partial class AssetBundleCreateRequest : AsyncOperation
    {
        public AssetBundle assetBundle { get; internal set; }
    }

    public partial class AssetBundleRequest : AsyncOperation
    {
        public Object asset { get { return allAssets.Length > 0 ? allAssets[0] : null; } }
        public Object[] allAssets { get; internal set; }

        internal static AssetBundleRequest Done(Object[] assets)
        {
            return new AssetBundleRequest { allAssets = assets, progress = 1f, isDone = true };
        }
    }
}
