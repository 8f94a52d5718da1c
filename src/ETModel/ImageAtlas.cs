/*
 * Provides sprite lookup by key for Lua: the serialized key/sprite list is rebuilt into a
 * dictionary after each deserialization, and Get reads only that dictionary.
 */
using LuaInterface;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace ETModel
{
    [Brivolio.LuaCallCS]
    public class ImageAtlas : MonoBehaviour, ISerializationCallbackReceiver
    {

        public List<AtlasData> data = new List<AtlasData>();
        private readonly Dictionary<string, Sprite> dict = new Dictionary<string, Sprite>();
        public Sprite Get(string key)
        {
            Sprite sp;

            // Returns null for a key that is not in the list, so callers must handle a missing
            // sprite.
            if (!dict.TryGetValue(key, out sp))
            {
                return null;
            }

            return sp;
        }

        public void OnBeforeSerialize()
        {
        }

        public void OnAfterDeserialize()
        {
            dict.Clear();

            foreach (var itr in data)
            {
                // When keys repeat, the first entry in the list wins and later ones are ignored.
                if (!dict.ContainsKey(itr.key))
                {
                    dict.Add(itr.key, itr.sp);
                }
            }
        }
    }
}
