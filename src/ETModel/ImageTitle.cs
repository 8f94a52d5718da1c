/*
 * Looks up sprites by their asset name for Lua. The map is built from Images on first access and
 * is not rebuilt after that unless SetMap is called again, so later changes to Images are not seen
 * until then.
 */
using LuaInterface;
using System.Collections.Generic;
using UnityEngine;

namespace ETModel
{
    [Brivolio.LuaCallCS]
    public class ImageTitle : MonoBehaviour
    {
        private Dictionary<string, Sprite> mMap;

        [NoToLua]
        public Dictionary<string, Sprite> Map
        {
            get
            {
                if (mMap == null)
                {
                    SetMap();
                }
                return mMap;
            }
        }
        public Sprite Get(string Char)
        {
            if (Map.ContainsKey(Char))
            {
                return Map[Char];
            }

            return null;
        }

        [NoToLua]
        public List<Sprite> Images = new List<Sprite>();

        [NoToLua]
        public void SetMap()
        {
            mMap = new Dictionary<string, Sprite>();
            for (int i = 0; i < Images.Count; i++)
            {
                if (Images[i] != null)
                {
                    // Null entries are skipped, and when two sprites share a name the later one
                    // overwrites the earlier.
                    mMap[Images[i].name] = Images[i];
                }
            }
        }
    }
}
