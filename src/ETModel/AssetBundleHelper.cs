/*
 * Orders an asset bundle's dependencies for loading with a depth-first walk over one set of
 * manifests, so each bundle comes after the bundles it depends on. GetSortedDependencies picks the
 * manifest set and starts the walk, and CollectDependencies recurses with a shared visited set and
 * output list.
 */
using System.Collections.Generic;
using UnityEngine;

namespace ETModel
{
    public static class AssetBundleHelper
    {
        /// <summary>
        /// 依赖排序：依赖在前，自身在最后；清单中没有该bundle时只返回自身
        /// </summary>
        /// <param name="prefix">"common"用通用清单，其他用游戏清单</param>
        public static string[] GetSortedDependencies(string assetBundleName, string prefix)
        {
            HashSet<AssetBundleManifest> manifests = prefix.Contains("common")
                    ? ResourcesComponent.AssetBundleManifestObjectList
                    : ResourcesComponent.GameAssetBundleManifestObjectList;
            List<string> sorted = new List<string>();
            CollectDependencies(assetBundleName, manifests, sorted, new HashSet<string>());
            return sorted.ToArray();
        }

        private static void CollectDependencies(string assetBundleName, HashSet<AssetBundleManifest> manifests, List<string> sorted, HashSet<string> visited)
        {
            // The bundle is marked before its dependencies are walked, so a bundle reached twice,
            // or reached again through a cycle, is added only once.
            if (!visited.Add(assetBundleName))
            {
                return;
            }

            foreach (AssetBundleManifest manifest in manifests)
            {
                // Dependencies from every manifest in the set are walked, so a bundle listed in
                // more than one manifest collects all of them.
                foreach (string dependency in manifest.GetAllDependencies(assetBundleName))
                {
                    CollectDependencies(dependency, manifests, sorted, visited);
                }
            }

            // Added after its dependencies (post-order): if A depends on B and B depends on C, the
            // result is [C, B, A].
            sorted.Add(assetBundleName);
        }
    }
}
