// Part of the stand-in for the Unity engine: AssetBundleManifest, read from a bundle's entry AssetBundleManifest.json.
using System;
using System.Collections.Generic;
using System.Text.Json;

namespace UnityEngine
{
    public partial class AssetBundleManifest : Object
    {
        readonly Dictionary<string, string[]> dependencies = new Dictionary<string, string[]>(StringComparer.OrdinalIgnoreCase);

        /// <summary>{"bundle": [deps], ...}, or [deps] of the bundle owning the entry.</summary>
        internal static AssetBundleManifest Parse(string bundleName, byte[] json)
        {
            var manifest = new AssetBundleManifest { name = "AssetBundleManifest" };
            using (JsonDocument doc = JsonDocument.Parse(json))
            {
                if (doc.RootElement.ValueKind == JsonValueKind.Array)
                {
                    manifest.dependencies[bundleName] = JsonSerializer.Deserialize<string[]>(doc.RootElement.GetRawText());
                }
                else
                {
                    foreach (JsonProperty p in doc.RootElement.EnumerateObject())
                        manifest.dependencies[p.Name] = JsonSerializer.Deserialize<string[]>(p.Value.GetRawText());
                }
            }
            return manifest;
        }

        /// <summary>Every bundle the given one needs, directly or through others.</summary>
        public string[] GetAllDependencies(string assetBundleName)
        {
            var all = new List<string>();
            var pending = new Stack<string>();
            pending.Push(assetBundleName);
            while (pending.Count > 0)
            {
                if (!dependencies.TryGetValue(pending.Pop(), out string[] direct)) continue;
                foreach (string d in direct)
                {
                    if (all.Contains(d) || d.Equals(assetBundleName, StringComparison.OrdinalIgnoreCase)) continue;
                    all.Add(d);
                    pending.Push(d);
                }
            }
            return all.ToArray();
        }
    }
}
