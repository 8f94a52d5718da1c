/*
 * Maps single characters to sprites from two parallel inspector arrays, Chars and Images. The
 * dictionary is built on first access to Map and never rebuilt, so later array edits are not seen.
 * Characters beyond the length of Images are skipped, and a repeated character keeps the last
 * sprite.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


namespace ETModel
{
    public class ImageFont : MonoBehaviour
    {
        public string[] Chars;
        public Sprite[] Images;
        private Dictionary<string, Sprite> mMap;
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
        private void SetMap()
        {
            mMap = new Dictionary<string, Sprite>();
            for (int i = 0; i < Chars.Length; i++)
            {
                if (Images.Length > i)
                {
                    mMap[Chars[i]] = Images[i];
                }
            }
        }
    }
}
