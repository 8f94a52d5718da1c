/*
 * Resolves sprites by sprite name and atlas name, assigns them to UI Images, and adjusts Image
 * alpha. Four lobby atlas names are loaded as Unity SpriteAtlas assets on every call. Any other
 * atlas is loaded once as a prefab carrying an ImageTitle and cached in mImgesDic, which GetSprite
 * and GetImageTitle share and refill when the cached prefab has been destroyed. SetSpriteName uses
 * its isImageTitle flag to choose between that path and a direct asset-bundle lookup.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.U2D;
using System.Collections.Generic;

namespace ETModel
{
public static class UtilAtlas
{
	/// <summary>
	/// Cache keyed by atlas name that holds the loaded atlas prefab and its ImageTitle. A destroyed
	/// Unity object compares equal to null, so a null Key marks an unloaded atlas; that entry is
	/// then removed and reloaded.
	/// </summary>
	static Dictionary<string, KeyValuePair<GameObject, ImageTitle>> mImgesDic = new Dictionary<string, KeyValuePair<GameObject, ImageTitle>>();
    /// <summary>
    /// 设置图片的图集fileid、
    /// 然后判断是否为大厅图集，大厅图集是单独管理的。
    /// 如需要其他图集依然需要和大厅图集一样的通过类管理方式，存取速度快。
    /// </summary>
    public static bool SetSpriteName(this Image image, string name,string atlas,bool isImageTitle = true,string path = "")
    {
			// The name is checked before the image, so an empty name fails even when the image is
			// null. Both failures log an error and return false without touching the image.
			if (string.IsNullOrEmpty(name))
			{
				Log.Error("SetSpriteName ERROR ： name is null !!!!");
				return false;
			}
            
			if (image == null)
			{
				Log.Error("SetSpriteName ERROR ： image(" + name + ") is null !!!!,path=" + path);
				return false;
			}
          
			Sprite sp = null;
          
			// With isImageTitle true the sprite comes from GetSprite, which reads a lobby
			// SpriteAtlas or a cached ImageTitle prefab and honours path. With false it is loaded
			// straight from the atlas's asset bundle, and path is ignored.
			if (isImageTitle)
				sp = GetSprite(name, atlas, path);
			else
				sp = GetSpriteFromABAtlas(name, atlas);
					
			// A missing sprite leaves the image's current sprite in place and returns false.
			if (sp == null)
				return false;

			image.sprite = sp;
			// When the new sprite has no separate alpha texture, the renderer's alpha texture is
			// cleared so one set for an earlier sprite is not applied to this one.
			if (image.sprite.associatedAlphaSplitTexture == null)
			{
				image.canvasRenderer.SetAlphaTexture(null);
			}
			return true;
    }

    /// <summary>
    /// 获取图片名字
    /// </summary>
    public static string GetSpriteName(this Image image)
    {
        if (image == null || image.sprite == null)
        {
            Log.Error("ETModel|SetSpriteName ERROR ： image is null !!!!");
            return "";
        }
        // This returns the sprite's own name, which stays distinct for sprites packed into one atlas.
        return image.sprite.name;
    }

    public static Sprite GetSprite(string name, string atlas, string path = "")
	{
		// These four atlas names bypass mImgesDic and are fetched from ResourcesComponent under
		// "SpriteAtlas/" on each call. An unknown sprite name then yields null from
		// SpriteAtlas.GetSprite.
		if (atlas == "LobbyUserHeadAtlas" || atlas == "LobbyTableAtlas" || atlas == "LobbyPropAtlas" || atlas == "LobbyCommonAtlas")
		{
			SpriteAtlas SpriteAtlas = ETModel.Game.Scene.GetComponent<ResourcesComponent>().GetAsset<SpriteAtlas>(atlas, "SpriteAtlas/");
			if (SpriteAtlas == null)
			{
				Log.Error("ETModel|GetSprite(" + name + "," + atlas + ") error:SpriteAtlas is null");
				return null;
			}
			return SpriteAtlas.GetSprite(name);
		}

		ImageTitle title = null;
		bool createImg = false;
		KeyValuePair<GameObject, ImageTitle> titles;
		if (mImgesDic.TryGetValue(atlas, out titles))
		{
			if (titles.Key == null) //如果图集已经被卸载就认为是该图集不存在
			{
				mImgesDic.Remove(atlas);
				createImg = true;
			}
			else
			{
				title = titles.Value;
				// A cached entry may hold a null ImageTitle. The component is then read again from
				// the prefab, but the cache entry itself is not updated.
				if(title == null)
				{
					title = titles.Key.GetComponent<ImageTitle>();
					if(title == null)
					{
						Log.Error("ETModel|SetSpriteName ERROR ： ImageTitle is null !!!! --->" + atlas);
						return null;
					}
				}
			}
		}
		else
		{
			createImg = true;
		}
		if (createImg)
		{
			// An empty path defaults to "Prefabs/Atlas/", so the path argument only matters when
			// the atlas is not yet cached.
			if (string.IsNullOrEmpty(path))
				path = @"Prefabs/Atlas/";
			GameObject atlasGo = ETModel.Game.Scene.GetComponent<ResourcesComponent>().GetAsset<GameObject>(atlas, path);
			if (atlasGo == null)
			{
				Log.Error("ETModel|SetSpriteName ERROR ： atlas is null !!!! --->" + atlas + "," + name);
				return null;
			}
			title = atlasGo.GetComponent<ImageTitle>();
			if (title == null)
			{
				Log.Error("ETModel|SetSpriteName ERROR ： ImageTitle is null !!!! --->" + atlas + "," + name);
				return null;
			}
			titles = new KeyValuePair<GameObject, ImageTitle>(atlasGo, title);
			mImgesDic.Add(atlas, titles);
		}
		// A name the atlas does not contain logs an error and returns null; a found sprite is
		// fetched a second time for the return.
		if (title.Get(name) == null)
		{
			Log.Error("ETModel|SetSpriteName ERROR：the atlas Has no sprite --->atlas: "+atlas+", name :"+ name);
			return null;
		}
		return title.Get(name);
	}

	/// <summary>
	/// 设置图片的透明度
	/// </summary>
	public static void SetAlpha(this Image image, float alpha)
	{
		if (image == null)
		{
			Log.Error("SetAlpha ERROR ： image is null !!!!");
			return;
		}
		image.color = new Color(image.color.r, image.color.g, image.color.b, alpha);
	}

	public static void AddAlpha(this Image image, float alpha)
	{
		if (image == null)
		{
			Log.Error("SetAlpha ERROR ： image is null !!!!");
			return;
		}
		// Alpha is not clamped: 0.8 plus 0.5 stores 1.3, and MinusAlpha can likewise drop below 0.
		float red1 = image.color.a;
		image.color = new Color(image.color.r, image.color.g, image.color.b, red1 + alpha);
	}
	public static void MinusAlpha(this Image image, float alpha)
	{
		if (image == null)
		{
			Log.Error("SetAlpha ERROR ： image is null !!!!");
			return;
		}
		float red1 = image.color.a;
		image.color = new Color(image.color.r, image.color.g, image.color.b, red1 - alpha);
	}

    /// <summary>
    /// Uses the same lookup and caching as GetSprite's non-lobby branch but returns the ImageTitle
    /// itself. The four lobby atlas names get no special case here and are looked up as prefabs.
    /// </summary>
    public static ImageTitle GetImageTitle(string atlas, string path = "")
    {
        ImageTitle title = null;
        bool createImg = false;
        KeyValuePair<GameObject, ImageTitle> titles;
        if (mImgesDic.TryGetValue(atlas, out titles))
        {
            if (titles.Key == null) //如果图集已经被卸载就认为是该图集不存在
            {
                mImgesDic.Remove(atlas);
                createImg = true;
            }
            else
            {
                title = titles.Value;
                if (title == null)
                {
                    title = titles.Key.GetComponent<ImageTitle>();
                    if (title == null)
                    {
                        Log.Error("GetImageTitle ERROR ： ImageTitle is null !!!! --->" + atlas);
                        return null;
                    }
                }
            }
        }
        else
        {
            createImg = true;
        }
        if (createImg)
        {
            if (string.IsNullOrEmpty(path))
                path = @"Prefabs/Atlas/";

            GameObject atlasGo = ETModel.Game.Scene.GetComponent<ResourcesComponent>().GetAsset<GameObject>(atlas, path);
            if (atlasGo == null)
            {
                Log.Error("GetImageTitle ERROR ： atlas is null !!!! --->" + atlas);
                return null;
            }
            title = atlasGo.GetComponent<ImageTitle>();
            if (title == null)
            {
                Debug.LogErrorFormat("GetImageTitle ERROR ： ImageTitle is null !!!! --->{0}", atlas);
                return null;
            }
            titles = new KeyValuePair<GameObject, ImageTitle>(atlasGo, title);
            mImgesDic.Add(atlas, titles);
        }
        return title;
    }

    /// <summary>
    /// For example, gameId 12 gives "RoomAtlas_12".
    /// </summary>
    public static string GetRoomAtlasName(int gameId)
    {
        return "RoomAtlas_" + gameId;
    }

    public static Sprite GetSpriteFromABAtlas(string name, string atlas)
    {
        ResourcesComponent resources = ETModel.Game.Scene.GetComponent<ResourcesComponent>();
        // The atlas name is mapped to a bundle name under "Prefabs/Atlas/", and the named asset is
        // cast with as, so an asset that is not a Sprite yields null.
        return resources.GetAsset(resources.GetABName(atlas, "Prefabs/Atlas/"), name,true,"common") as Sprite;
    }

}
}
