/*
 * Downloads an image asynchronously and, when the request completes, decodes it into a new texture
 * and sets it as a sprite with a centred pivot on the target's Image, logging the error instead if
 * the request failed.
 */
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

namespace ETModel
{
    /// <summary>
    /// 网络图片：下载完成后设为GameObject上Image的图片
    /// </summary>
    public static class HelperWebImage
    {
        public static void Set(GameObject go, string url)
        {
            UnityWebRequest request = UnityWebRequest.Get(url);
            request.SendWebRequest().completed += op =>
            {
                // The GameObject may have been destroyed while the request was pending; Unity's
                // overloaded null check catches that, and a missing Image just skips the
                // assignment.
                Image image = go != null ? go.GetComponent<Image>() : null;
                if (!string.IsNullOrEmpty(request.error))
                {
                    Log.Error("HelperWebImage|Set " + url + " error: " + request.error);
                }
                else if (image != null)
                {
                    // LoadImage replaces the 2x2 size with the decoded image's size, so the sprite
                    // rect below covers the whole picture.
                    Texture2D texture = new Texture2D(2, 2);
                    texture.LoadImage(request.downloadHandler.data);
                    image.sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
                }
                // Disposed on both the error path and the success path, after the callback has
                // finished with the data.
                request.Dispose();
            };
        }
    }
}
