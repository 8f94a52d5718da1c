// Part of the stand-in for the Unity engine: Resources, reading Application.dataPath + "/Resources" (see AssetFactory for the formats).
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public partial class ResourceRequest : AsyncOperation
    {
        public Object asset { get; internal set; }
    }

    public sealed partial class Resources
    {
        static readonly object gate = new object();
        static Dictionary<string, List<string>> index;   // lower-case path without extension -> files
        static string indexedRoot;
        static readonly Dictionary<string, List<Object>> loaded = new Dictionary<string, List<Object>>();

        static string Root { get { return Path.Combine(Application.dataPath, "Resources"); } }

        static List<string> Files(string path, bool rebuild)
        {
            string root = Root;
            if (index == null || indexedRoot != root || rebuild)
            {
                index = new Dictionary<string, List<string>>();
                indexedRoot = root;
                if (Directory.Exists(root))
                    foreach (string f in Directory.GetFiles(root, "*", SearchOption.AllDirectories))
                    {
                        if (f.EndsWith(".meta", StringComparison.OrdinalIgnoreCase) || !AssetFactory.Handles(f)) continue;
                        string rel = Path.GetRelativePath(root, f).Replace('\\', '/');
                        string key = Key(rel.Substring(0, rel.Length - Path.GetExtension(rel).Length));
                        if (!index.TryGetValue(key, out List<string> list)) index[key] = list = new List<string>();
                        list.Add(f);
                    }
            }
            index.TryGetValue(Key(path), out List<string> files);
            return files;
        }
        static string Key(string path) { return path.Replace('\\', '/').Trim('/').ToLowerInvariant(); }

        static Object LoadFile(string file, Type type)
        {
            if (!loaded.TryGetValue(file, out List<Object> assets)) loaded[file] = assets = new List<Object>();
            foreach (Object o in assets) if (o && type.IsInstanceOfType(o)) return o;
            Object asset = AssetFactory.Create(file, File.ReadAllBytes(file), type);
            if (asset == null) return null;
            assets.Add(asset);
            return asset;
        }

        static Object Fit(Object asset, Type type)
        {
            if (asset == null) return null;
            if (type.IsInstanceOfType(asset)) return asset;
            if (asset is GameObject go && typeof(Component).IsAssignableFrom(type)) return go.GetComponent(type);
            return null;
        }

        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
        public static Object Load(string path, Type systemTypeInstance)
        {
            lock (gate)
            {
                List<string> files = Files(path, false) ?? Files(path, true);
                if (files == null) return null;
                Type want = typeof(Component).IsAssignableFrom(systemTypeInstance) ? typeof(GameObject) : systemTypeInstance;
                foreach (string f in files)
                {
                    Object o = Fit(LoadFile(f, want), systemTypeInstance);
                    if (o != null) return o;
                }
                return null;
            }
        }

        public static ResourceRequest LoadAsync(string path) { return LoadAsync(path, typeof(Object)); }
        public static ResourceRequest LoadAsync<T>(string path) where T : Object { return LoadAsync(path, typeof(T)); }
        public static ResourceRequest LoadAsync(string path, Type type)
        {
            // The load runs synchronously and the request is already complete when returned,
            // whereas Unity loads over later frames.
            var request = new ResourceRequest { asset = Load(path, type) };
            request.Complete();
            return request;
        }

        public static void UnloadAsset(Object assetToUnload)
        {
            lock (gate) foreach (List<Object> list in loaded.Values) list.Remove(assetToUnload);
        }
        public static AsyncOperation UnloadUnusedAssets()
        {
            // Nothing is unloaded and the operation completes at once, whereas Unity frees assets
            // that are no longer referenced.
            var op = new AsyncOperation();
            op.Complete();
            return op;
        }

        internal static void ClearCache() { lock (gate) { loaded.Clear(); index = null; } }
    }
}
