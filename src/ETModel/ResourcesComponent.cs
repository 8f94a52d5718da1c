/*
 * Loads and caches assets for common and game content in a fixed order: a bundle already held in
 * memory, then a bundle file in the persistent hot-fix folders, then the built-in Resources folder
 * as a fallback. Held bundles sit in a dictionary with a reference count. Each repeated lookup
 * raises that count, and UnloadBundle lowers it across the bundle's dependency list, disposing a
 * bundle once its count falls to zero. Names for common bundles come from GetABName, so loading
 * and unloading must pass the same asset name and path. Streaming-assets bundles, Resources
 * objects, sprites and Lua source bytes each have their own cache.
 */
using System.Collections.Generic;
using System.IO;
using GameLogic;
using Newtonsoft.Json;
using UnityEngine;
using System.Text.RegularExpressions;
using System.Text;
using Brivolio;
using Eldeto.Util;
using UnityEngine.U2D;
using static UnityEngine.AssetBundle;

#pragma warning disable IDE1006 // 命名样式

namespace ETModel
{
	[LuaCallCS()]
	public class ResourcesComponent : Component
	{
		/// <summary>
		/// 所有的资源
		/// </summary>
		private readonly Dictionary<string, ABInfo> bundles = new Dictionary<string, ABInfo>();

		/// <summary>
		/// Bundles opened from the streaming-assets folder by GetAssetFromStreaming. UnloadBundle
		/// never touches them; only Dispose unloads them.
		/// </summary>
		private readonly Dictionary<string, ABInfo> streamingBundles = new Dictionary<string, ABInfo>();

		/// <summary>
		/// Keyed by the Resources path that LoadAssetFromResources works out, not by the bundle
		/// name.
		/// </summary>
		private readonly Dictionary<string, UnityEngine.Object> resourcesAssetsCache = new Dictionary<string, UnityEngine.Object>();

		private readonly Dictionary<string, UnityEngine.Sprite> resourcesSpritesCache = new Dictionary<string, UnityEngine.Sprite>();
		public static readonly HashSet<UnityEngine.AssetBundleManifest> AssetBundleManifestObjectList = new HashSet<UnityEngine.AssetBundleManifest>();
		public static readonly HashSet<UnityEngine.AssetBundleManifest> GameAssetBundleManifestObjectList = new HashSet<UnityEngine.AssetBundleManifest>();

		/// <summary>
		/// Every bundle is unloaded with Unload(true) whatever its reference count, which also
		/// destroys objects already loaded from it.
		/// </summary>
		public override void Dispose()
		{
			if (this.IsDisposed)
			{
				return;
			}

			base.Dispose();

			foreach (var bundle in bundles)
			{
				bundle.Value?.AssetBundle?.Unload(true);
			}

			foreach (var bundle in streamingBundles)
			{
				bundle.Value?.AssetBundle?.Unload(true);
			}

			bundles.Clear();
			streamingBundles.Clear();
		}

		/// <summary>
		/// Drops the cache entries and releases the bundle's file, leaving assets already taken from
		/// it alive, so a later GetAsset reloads from disk with a fresh reference count.
		/// </summary>
		public void ClearAppointedABCache(string assetName, string path)
		{
			string fullAbName = GetABName(assetName, path);
			Log.Info("ClearAppointedABCache: fullAbName = " + fullAbName);
			if (bundles.ContainsKey(fullAbName))
			{
				// Dependencies of this bundle stay loaded and keep their reference counts.
				bundles[fullAbName].AssetBundle?.Unload(false);
				bundles.Remove(fullAbName);
				Log.Info("ClearAppointedABCache: fullAbName = " + fullAbName + ", bundles remove success");
			}

			if (resourcesAssetsCache.ContainsKey(fullAbName))
			{
				resourcesAssetsCache.Remove(fullAbName);
				Log.Info("ClearAppointedABCache: fullAbName = " + fullAbName + ", resourcesAssetsCache remove success");
			}
		}


		/// <summary>
		/// 从Resources读取Sprite
		/// </summary>
		private UnityEngine.Sprite LoadSpriteFromResources(string bundleName, string assetName)
		{
			// Turns a bundle name into a Resources path. First '__' becomes '/', then the regex
			// removes everything up to and including the last '@'. For example,
			// 'common@ui__icons__coin' becomes 'ui/icons/coin'. A name without '__' uses assetName
			// instead.
			string im = bundleName.Replace("__", "/");
			string trail = ".+(?<=@)";
			im = Regex.Replace(im, trail, "");
			if (!bundleName.Contains("__"))
				im = assetName;

			if (resourcesSpritesCache.TryGetValue(im, out var sprite))
			{
				return sprite;
			}

			sprite = UnityEngine.Resources.Load<UnityEngine.Sprite>(im);
			if (sprite != null)
				resourcesSpritesCache[im] = sprite;
			return sprite;
		}

		/// <summary>
		/// 从Resources读取Asset，用于预制体在失败的情况下读取
		/// </summary>
		private UnityEngine.Object LoadAssetFromResources(string bundleName, string assetName)
		{
			// Works out the path the same way as LoadSpriteFromResources.
			string im = bundleName.Replace("__", "/");
			string trail = ".+(?<=@)";
			im = Regex.Replace(im, trail, "");
			if (!bundleName.Contains("__"))
				im = assetName;

			if (resourcesAssetsCache.TryGetValue(im, out var res))
			{
				return res;
			}

			res = UnityEngine.Resources.Load(im);
			if (res == null)
			{
				Log.Error("ResourcesComponent|LoadFromResourcesFolder error, not find asset: " + im);
				return null;
			}
			else
			{
				Log.Debug("bundleName:" + bundleName);
				resourcesAssetsCache[im] = res;
			}

			return res;
		}


		/// <summary>
		/// 从Persistent读取Bundle
		/// </summary>
		public ABInfo LoadBundleFromPersistent(string assetBundleName, string prefix = "common")
		{
			try
			{
				// The name is converted first, so the dictionary lookup and the file name both use
				// the converted form.
				assetBundleName = assetBundleName.ConvertToLower();
				// A held bundle only gains one reference; its dependencies are not counted again
				// on this path.
				if (this.bundles.TryGetValue(assetBundleName, out var info))
				{
					++info.RefCount;
					return info;
				}
				string persistentPath = PathHelper.AppHotfixCommonResPath;
				// Names containing 'code' read from the app persistent path. Otherwise the prefix
				// picks the folder: a prefix containing 'common' uses the common hot-fix folder,
				// and any other prefix, such as 'game', uses the game hot-fix folder.
				if (assetBundleName.Contains("code"))
				{
					persistentPath = PathHelper.AppResPersistentPath;
				}
				else if (prefix.Contains("common"))
				{
					persistentPath = PathHelper.AppHotfixCommonResPath;
				}
				else
				{
					persistentPath = PathHelper.AppHotfixGameResPath;
				}

				AssetBundle bundle = null;
				var async = Define.IsAsync;

				// Dependencies are loaded before the bundle itself, and they stay loaded even when
				// this bundle's file is missing and null is returned.
				this.LoadDependencies(assetBundleName, prefix);
				string p = Path.Combine(persistentPath, assetBundleName);
				bundle = null;
				if (File.Exists(p))
				{
					bundle = AssetBundle.LoadFromFile(p);
				}

				if (bundle == null)
				{
					return null;
				}

				this.bundles[assetBundleName] = new ABInfo(assetBundleName, bundle);
				return this.bundles[assetBundleName];
			}
			catch (System.Exception e)
			{
				// Any exception is logged and reported as null, which GetAsset and GetSprite treat
				// the same as a missing file.
				Log.Exp("ResourcesComponent|LoadBundleFromPersistent exp: " + assetBundleName, e);
				return null;
			}
		}

		public void LoadBundleFromPersistentAsync(string assetBundleName, string prefix = "common")
		{
			assetBundleName = assetBundleName.ConvertToLower();
			string persistentPath = PathHelper.AppHotfixCommonResPath;
			if (assetBundleName.Contains("code"))
			{
				persistentPath = PathHelper.AppResPersistentPath;
			}
			else if (prefix.Contains("common"))
			{
				persistentPath = PathHelper.AppHotfixCommonResPath;
			}
			else
			{
				persistentPath = PathHelper.AppHotfixGameResPath;
			}

			assetBundleName = assetBundleName.ConvertToLower();
			string[] dependencies = AssetBundleHelper.GetSortedDependencies(assetBundleName, prefix);
			if (dependencies.Length == 0)
			{
				return;
			}

			for (int i = 0; i < dependencies.Length; i++)
			{
				string dependency = dependencies[i];
				if (this.bundles.TryGetValue(dependency, out var dinfo))
				{
					++dinfo.RefCount;
					Log.Error("已经加载    :" + dependency);
					continue;
				}

				string p = Path.Combine(persistentPath, dependency);
				if (File.Exists(p))
				{
					AssetBundleCreateRequest request = AssetBundle.LoadFromFileAsync(p);
					ABFileInfo info = new ABFileInfo(dependency, request);
				}
			}
		}

		public void LoadAssetAsync(ABFileInfo info)
		{
			if (info != null && info.request != null)
			{
				// Stores the bundle under assetName and replaces any existing entry of that name.
				bundles[info.assetName] = new ABInfo(info.assetName, info.request.assetBundle);
			}
		}
		
		private void LoadDependencies(string assetBundleName, string prefix = "common")
		{
			assetBundleName = assetBundleName.ConvertToLower();
			// Walks the sorted dependency list and skips the bundle itself. Missing entries load
			// through LoadBundleFromPersistent, which recurses into their own dependencies, while
			// held entries gain a reference. A dependency whose name contains 'common' always
			// loads with the common prefix.
			string[] dependencies = AssetBundleHelper.GetSortedDependencies(assetBundleName, prefix);
			if (dependencies.Length == 0)
			{
				return;
			}

			foreach (string dependency in dependencies)
			{
				if (dependency == assetBundleName)
				{
					continue;
				}

				if (!this.bundles.TryGetValue(dependency, out var dinfo))
				{
					if (dependency.Contains("common"))
					{
						if (LoadBundleFromPersistent(dependency, "common") == null)
						{
						}
					}
					else
					{
						if (LoadBundleFromPersistent(dependency, prefix) == null)
						{
						}
					}
				}
				else
				{
					++dinfo.RefCount;
				}
			}
		}

		/// <summary>
		/// AssetBundle文件是否已加载
		/// </summary>
		/// <param name="assetbundleName"> AssetBundle文件名 </param>
		public bool LoadAssetBundleInternal(string assetbundleName)
		{
				// Only checks the in-memory dictionary; it loads nothing and leaves reference
				// counts unchanged.
				if (!this.bundles.TryGetValue(assetbundleName, out var info))
				{
					return false;
				}

				return true;
		}

		public string GetABName(string assetName, string path)
		{
			// Example: path 'Fonts/' and asset 'Arial' give 'common@Fonts__Arial' before
			// ConvertToLower is applied.
			return $"common@{path}{assetName}".Replace("/", "__").ConvertToLower();
		}
		public T GetAsset<T>(string assetName, string path) where T : UnityEngine.Object
			{
				string bundleName = GetABName(assetName, path);
				
				// Common lookups always allow the Resources fallback; an asset of another type
				// gives null rather than an exception.
				UnityEngine.Object asset = GetAsset(bundleName, assetName, true);
				if (asset == null)
				{
					return null;
				}

				if (asset is T tAsset)
				{
					return tAsset;	
				}

				return null;
			}
		
			public T GetGameAsset<T>(string assetName, string bundleName = "") where T : UnityEngine.Object
			{
				// An empty bundleName means the asset sits in a bundle of the same name. Game
				// lookups never fall back to Resources.
				if (bundleName.Equals(""))
				{
					bundleName = assetName;
				}
				UnityEngine.Object asset = GetAsset(bundleName, assetName, false, "game");
				if (asset == null)
				{
					return null;
				}

				if (asset is T tAsset)
				{
					return tAsset;	
				}

				return null;
			}
		
		public UnityEngine.Object GetCommonAsset(string assetName, string path)
		{
			string bundleName = GetABName(assetName, path);
			
			var asset = GetAsset(bundleName, assetName, true);
			if (asset == null)
			{
				return null;
			}

			if (asset != null)
			{
				return asset;	
			}

			return null;
		}

		public UnityEngine.Object GetGameAsset(string assetName, string bundleName = "")
		{
			if (bundleName.Equals(""))
			{
				bundleName = assetName;
			}
			var asset = GetAsset(bundleName, assetName, false, "game");
			if (asset == null)
			{
				return null;
			}

			if (asset != null)
			{
				return asset;
			}

			return null;
		}

		public Sprite GetRawSprite(string assetName, string prefix = "common")
		{
			// Always looks in the 'RawImages/' bundle path; the prefix only chooses which
			// persistent folder is read.
			string bundleName = GetABName(assetName, "RawImages/");
			var asset = GetSprite(bundleName, assetName, true, prefix);
			if (asset == null)
			{
				return null;
			}

			return asset;
		}
		public Sprite GetGameRawSprite(string assetName, string prefix = "common")
		{
			// The asset name also serves as the bundle name.
			Sprite asset = GetSprite(assetName, assetName, true, prefix);

			if (asset == null)
			{
				return null;
			}
			
			return asset; 
		}

		public void UnloadCommonAsset(string assetName, string path)
		{
			// The bundle name is built from the path, as GetCommonAsset names it.
			string bundleName = GetABName(assetName, path);
			
			// A held bundle releases one reference on each entry of its dependency list, using the
			// common prefix. Otherwise a Resources object cached under that key is dropped and
			// unloaded.
			if (bundles.ContainsKey(bundleName))
			{
				UnloadBundle(bundleName);
			}
			else if (resourcesAssetsCache.ContainsKey(bundleName))
			{
				UnityEngine.Object cachedAsset = resourcesAssetsCache[bundleName];
				resourcesAssetsCache.Remove(bundleName);
				Resources.UnloadAsset(cachedAsset);
			}
		}

		public void UnloadGameAsset(string assetName, string bundelName = "")
		{
			if (bundelName.Equals(""))
			{
				bundelName = assetName;
			}
			
			// Works like UnloadCommonAsset, but uses the raw name and the game prefix for the
			// dependency list.
			if (bundles.ContainsKey(bundelName))
			{
				UnloadBundle(bundelName, "game");
			}
			else if (resourcesAssetsCache.ContainsKey(bundelName))
			{
				UnityEngine.Object cachedAsset = resourcesAssetsCache[bundelName];
				resourcesAssetsCache.Remove(bundelName);
				Resources.UnloadAsset(cachedAsset);
			}
		}
		
		/// <summary>
		/// 从Streaming获取Bundle
		/// </summary>
		public Object GetAssetFromStreaming(string bundleName, string assetName)
		{
			string streamingPath = PathHelper.GetStreamingPath();
			// The file path keeps the original case with '/' turned into '__', while the cache key
			// uses the converted name.
			string p = bundleName.Replace("/", "__");
			string p1 = Path.Combine(streamingPath, p);
			bundleName = bundleName.ConvertToLower();
			if (this.streamingBundles.TryGetValue(bundleName, out var info))
			{
				++info.RefCount;
				return info.GetAsset(assetName);
			}

			if (!File.Exists(p1))
			{
				return null;
			}

			var bundle = AssetBundle.LoadFromFile(p1);
			if (bundle == null)
			{
				return null;
			}

			this.streamingBundles[bundleName] = new ABInfo(bundleName, bundle);
			return this.streamingBundles[bundleName].GetAsset(assetName);
		}
		
		/// <summary>
		/// Follows the same order as GetAsset but returns sprites. With loadFromResources false, a
		/// missing bundle or sprite gives null.
		/// </summary>
		public Sprite GetSprite(string bundleName, string assetName, bool loadFromResources = true, string prefix = "common")
		{
			if (this.bundles.TryGetValue(bundleName, out var info))
			{
				++info.RefCount;
			}
			else
			{
				info = LoadBundleFromPersistent(bundleName, prefix);
				if (info == null)
				{
					if (loadFromResources)
					{
						return LoadSpriteFromResources(bundleName, assetName);
					}

					return null;
				}
			}

			Sprite sprite = info.GetSprite(assetName);
			if (sprite == null)
			{
				if (loadFromResources)
				{
					return LoadSpriteFromResources(bundleName, assetName);
				}

				return null;
			}

			return sprite;
		}

		
		/// <summary>
		/// Works like GetSprite, with the asset name used as the bundle name and passed to the
		/// Resources fallback in both roles.
		/// </summary>
		public Sprite GetGameSprite(string assetName, bool loadFromResources = true, string prefix = "common")
		{
			if (this.bundles.TryGetValue(assetName, out var info))
			{
				++info.RefCount;
			}
			else
			{
				info = LoadBundleFromPersistent(assetName, prefix);
				if (info == null)
				{
					if (loadFromResources)
					{
						return LoadSpriteFromResources(assetName, assetName);
					}

					return null;
				}
			}

			Sprite sprite = info.GetSprite(assetName);
			if (sprite == null)
			{
				if (loadFromResources)
				{
					return LoadSpriteFromResources(assetName, assetName);
				}

				return null;
			}

			return sprite;
		}
			
		/// <summary>
		/// Lookup order: a held bundle, which gains a reference, then a persistent file in the
		/// folder chosen by the prefix, then Resources if allowed. Example: with loadFromResources
		/// false and no file on disk, null is returned and nothing is cached. A held bundle keeps
		/// its added reference even when the asset is not inside it.
		/// </summary>
		public UnityEngine.Object GetAsset(string bundleName, string assetName, bool loadFromResources = true, string prefix = "common")
		{
			if (this.bundles.TryGetValue(bundleName, out var info))
			{
				++info.RefCount;
			}
			else
			{
				info = LoadBundleFromPersistent(bundleName, prefix);
				if (info == null)
				{
					if (loadFromResources)
					{
						return LoadAssetFromResources(bundleName, assetName);
					}

					return null;
				}
			}

			UnityEngine.Object obj = info.GetAsset(assetName);
			if (obj == null)
			{
				if (loadFromResources)
				{
					return LoadAssetFromResources(bundleName, assetName);
				}

				return null;
			}
			return obj;
		}
		
		/// <summary>
		/// 卸载AssetBundle文件
		/// </summary>
		/// <param name="assetBundleName"> AssetBundle文件名 </param>
		public void UnloadBundle(string assetBundleName, string prefix = "common")
		{
			assetBundleName = assetBundleName.ConvertToLower();
			// Releases one reference on every entry of the sorted dependency list, so the bundle
			// itself is released only when that list contains it.
			string[] dependencies = AssetBundleHelper.GetSortedDependencies(assetBundleName, prefix);
			foreach (string dependency in dependencies)
			{
				this.UnloadOneBundle(dependency);
			}
		}

		private void UnloadOneBundle(string assetBundleName)
		{
			assetBundleName = assetBundleName.ConvertToLower();
			if (!this.bundles.TryGetValue(assetBundleName, out var info))
			{
				Log.Error("ResourcesComponent|UnloadOneBundle error: not found assetBundle: " + assetBundleName);
				return;
			}

			--info.RefCount;
			// A count still above zero means another lookup still holds the bundle. Only when it
			// reaches zero is the entry removed and disposed.
			if (info.RefCount > 0)
			{
				return;
			}

			this.bundles.Remove(assetBundleName);
			info.Dispose();
		}
		
		public string DebugString()
		{
			StringBuilder sb = new StringBuilder();
			foreach (ABInfo bundleInfo in bundles.Values)
			{
				sb.Append(string.Format("{0}:{1}\n", bundleInfo.Name, bundleInfo.RefCount));
			}

			return sb.ToString();
		}

		public Font LoadFont(string name)
		{
			return GetAsset<Font>(name, "Fonts/");
		}

		public string LoadConfigTextFromPersistent(string name)
		{
			// Returns an empty string when the file is missing. Lines are rejoined with
			// AppendLine, so the text always ends with a newline.
			string path = UtilFile.Format(Path.Combine(PathHelper.AppResPersistentPath, name));
			if (File.Exists(path))
			{
				StringBuilder sb = new StringBuilder();
				string[] lines = File.ReadAllLines(path);
				for (int i = 0; i < lines.Length; i++)
				{
					sb.AppendLine(lines[i]);
				}

				return sb.ToString();
			}

			return string.Empty;
		}

		public string LoadConfigTextFromResource(string name)
		{
			string path = string.Empty;
			// Strips the extension because Resources paths have none: 'levels.json' loads
			// 'Config/levels'. A name whose only dot is its first character keeps its whole text,
			// because index 0 is not greater than 0.
			int index = name.LastIndexOf('.');
			path = index > 0 ? name.Substring(0, index) : name;
			TextAsset ta = Resources.Load<TextAsset>("Config/" + path);
			if (ta == null)
			{
				return string.Empty;
			}

			return ta.text;
		}

		/// <summary>
		/// lua代码
		/// </summary>
		private Dictionary<string, byte[]> luaDict = new Dictionary<string, byte[]>();

		public byte[] LoadLua(string abName, string fileName, out string fileDebugPath)
		{
			// fileDebugPath is set even when null is returned. For example, 'ui.main.txt' becomes
			// the module 'ui.main' with the debug path 'ui/main', which is later placed under
			// Application.dataPath/Lua with '.txt' added.
			fileName = fileName.Replace(".txt", "");
			fileDebugPath = fileName.Replace('.', '/');
			if (string.IsNullOrEmpty(abName) || string.IsNullOrEmpty(fileName))
			{
				return null;
			}
			
			fileDebugPath = Path.Combine(Application.dataPath, "Lua/" + fileDebugPath + ".txt");
			byte[] ret;
			// A cache hit returns before the bundle is looked up, so no reference is taken.
			if (luaDict.ContainsKey(fileName))
			{
				return luaDict[fileName];
			}

			string s = fileName;
			int index = fileName.LastIndexOf('.');
			// For a dotted module name the asset name is the part after the last dot.
			if (index >= 0)
			{
				s = fileName.Substring(index + 1, fileName.Length - index - 1);
			}
			else
			{
				// Without a dot, the part after the last '/' is used, so 'ui/main' gives 'main'.
				index = fileName.LastIndexOf('/');
				if (index >= 0)
				{
					s = fileName.Substring(index + 1, fileName.Length - index - 1);
				}
			}

			AssetBundle ab = GetLuaAssetBundle(abName);
			ret = GetLuaFromAB(ab, s, fileName);
			if (ret != null)
			{
				return ret;
			}

			return null;
		}

		private AssetBundle GetLuaAssetBundle(string bundleName)
		{
			// Each call that finds the bundle adds a reference, so every uncached Lua load raises
			// the bundle's count.
			if (this.bundles.TryGetValue(bundleName, out var info))
			{
				++info.RefCount;
			}
			else
			{
				info = LoadBundleFromPersistent(bundleName);
				if (info == null)
				{
					return null;
				}
			}

			return info.AssetBundle;
		}

		private byte[] GetLuaFromAB(AssetBundle ab, string fn, string luaDicKey)
		{
			// A null bundle or a missing TextAsset gives null and caches nothing.
			if (ab != null)
			{
				var textAsset = ab.LoadAsset<TextAsset>(fn);
				if (textAsset != null)
				{
					luaDict[luaDicKey] = textAsset.bytes;
					return luaDict[luaDicKey];
				}
			}

			return null;
		}

		public void ClearLua()
		{
			luaDict.Clear();
		}
	}
}
