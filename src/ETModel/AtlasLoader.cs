/*
 * Loads sprite atlases on demand and hands each one back through the callback Unity supplies.
 * While enabled, the behaviour subscribes to SpriteAtlasManager's request and registration events,
 * and it unsubscribes when disabled. Tags containing "Lobby" are loaded from the
 * ResourcesComponent's SpriteAtlas/ folder, and every other tag goes through GetGameAsset.
 */
using ETModel;
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.U2D;

namespace ETModel
{
    public class AtlasLoader : MonoBehaviour
    {
        string lobbySpritePrefix = "Lobby";
        void Awake()
        {
            // Kept alive across scene loads, so atlas requests from later scenes still reach a
            // handler.
            DontDestroyOnLoad(transform.gameObject);
        }

        private void OnEnable()
        {
            SpriteAtlasManager.atlasRequested += RequestAtlas;
            SpriteAtlasManager.atlasRegistered += AtlasRegistered;
        }

        private void OnDisable()
        {
            SpriteAtlasManager.atlasRequested -= RequestAtlas;
            SpriteAtlasManager.atlasRegistered -= AtlasRegistered;
        }

        void AtlasRegistered(SpriteAtlas sa)
        {
            Log.Error("AtlasLoader|AtlasRegistered : " + sa.tag);
        }

        void RequestAtlas(string tag, System.Action<SpriteAtlas> callback)
        {
            Log.Error("AtlasLoader|RequestAtlas " + tag);

            SpriteAtlas ab = null;
            // This is a case-sensitive substring test, so any tag that contains "Lobby" anywhere,
            // not only at the start, takes this branch.
            if (tag.Contains(lobbySpritePrefix))
            {
                ab = Game.Scene.GetComponent<ResourcesComponent>().GetAsset<SpriteAtlas>(tag,"SpriteAtlas/");
                callback(ab);
            }
            else
            {
                Log.Error("AtlasLoader|RequestAtlas Game " + tag + " ");
                ab = Game.Scene.GetComponent<ResourcesComponent>().GetGameAsset<SpriteAtlas>(tag);
                callback(ab);
            }
        }

        IEnumerator LoadSpritAtlas(System.Action<SpriteAtlas> callback, string tag)
        {
            Log.Error("AtlasLoader|RequestAtlas " + tag + " 02_1");
            // Waits one frame at a time until the bundle loader reports that all assets are
            // loaded, and carries on at once when no loader instance exists.
            while (BundleLoader.GetInstance() != null && BundleLoader.GetInstance().LoadAllAssetsAsyncFinish == false)
            {
                Log.Error("AtlasLoader|RequestAtlas IEnumerator  " + tag);
                yield return new WaitForEndOfFrame();
            }

            Log.Error("AtlasLoader|RequestAtlas " + tag + " 02");

            //加载游戏资源
            var ab = GameSession.Instance.GetAsset(tag) as SpriteAtlas;

            Log.Error(string.Format("ab == null ? {0}",ab == null));

            callback(ab);
        }
    }
}
