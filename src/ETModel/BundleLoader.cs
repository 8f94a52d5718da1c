/*
 * Loads one game's asset bundle from disk in a coroutine on a lazily created singleton, then
 * passes every asset in it to the current GameSession. The coroutine runs in two halves: opening
 * the bundle file reports progress from 0 to 0.5, and loading all its assets reports from 0.5 to
 * 1, once per frame through the caller's callback. The opened bundle stays in a field so that
 * LoadBundles can later pull a sprite atlas out of it by name. LoadBundles does nothing until the
 * coroutine has set that field.
 */
using UnityEngine;
using UnityEngine.U2D;
using System.Collections;
using UnityEngine.SceneManagement;
using GameLogic;

namespace ETModel
{
	public class BundleLoader : MonoBehaviour
	{
	    /// <summary>
	    /// done is true only on the last call, and e is non-null only when the bundle file could
	    /// not be opened.
	    /// </summary>
	    public delegate void LoadCallback(bool done, float progress, UnityException e);

	    public const string MessageUnloadBundle = "MessageUnloadBundle";

	    private static BundleLoader _instance;
	    private static GameObject _obj;

	    /// <summary>
	    /// The host GameObject is created on the first call and marked DontDestroyOnLoad, so scene
	    /// loads neither destroy it nor stop its running coroutines.
	    /// </summary>
	    public static BundleLoader GetInstance()
	    {
	        if (_instance == null)
	        {
	            _obj = new GameObject("Brivolio.BundleLoader");
	            DontDestroyOnLoad(_obj);
	            _instance = _obj.AddComponent<BundleLoader>();
	        }
	        return _instance;
	    }

	    private GameSession GS
	    {
	        get
	        {
	            return GameSession.Instance;
	        }
	    }

	    public static void LoadBundle(LoadCallback cb)
	    {
	        GetInstance().LoadBundleAsync(cb);
	    }

	    public void LoadBundleAsync(LoadCallback cb)
	    {
	        StartCoroutine(LoadAssetsCoroutine(cb));
	    }

	    private AssetBundle bundle;

		public bool LoadAllAssetsAsyncFinish = false;
		public void LoadBundles(string tag)
		{
			if (bundle !=null)
			{
				var spriteAtlas = bundle?.LoadAsset<SpriteAtlas>(tag);
				GS.AddAsset(spriteAtlas);
			}
		}

	    /// <summary>
	    /// Progress example: an open request at 0.6 reports 0.3, and an asset request at 0.6
	    /// reports 0.5 + 0.3 = 0.8. If the open fails, the callback gets done=false, progress 0.5
	    /// and an exception, and the coroutine ends with LoadAllAssetsAsyncFinish still false.
	    /// </summary>
	    private IEnumerator LoadAssetsCoroutine(LoadCallback cb)
	    {
			LoadAllAssetsAsyncFinish = false;
			string bundlePath = PathManager.GetAssetBundlePathForGame(GS.gameName) + PathManager.GetAssetBundleNameForGame(GS.gameName);
			Log.Error("LoadAssetsCoroutine(" + GS.gameName + ") :" + bundlePath);

			AssetBundleCreateRequest bundleLoadRequest = AssetBundle.LoadFromFileAsync(bundlePath);

			while (!bundleLoadRequest.isDone)
			{
				cb(false, bundleLoadRequest.progress * 0.5f, null);
				yield return new WaitForEndOfFrame();
			}
			
			bundle = bundleLoadRequest.assetBundle;
			if (bundle == null)
			{
				cb(false, 0.5f, new UnityException("Failed to load AssetBundle!"));
				yield break;
			}
			
			Log.Error("start LoadAllAssetsAsync, bundlePath = " + bundlePath);

			AssetBundleRequest assetLoadRequest = bundle.LoadAllAssetsAsync();

			while (!assetLoadRequest.isDone)
			{
				cb(false, 0.5f + assetLoadRequest.progress * 0.5f, null);
				yield return new WaitForEndOfFrame();
			}

			Log.Error("start AddAsset, bundlePath = " + bundlePath);
			foreach (var o in assetLoadRequest.allAssets)
			{
				GS.AddAsset(o);
			}

			// The flag is set before the final callback, so code run from that callback already
			// sees true.
			LoadAllAssetsAsyncFinish = true;
			Log.Error("Reset LoadAllAssetsAsyncFinish = true");
			cb(true, 1, null);
			Log.Error("progress cb finish");

		}
	}
}
