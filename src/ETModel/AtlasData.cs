/*
 * Pairs a string key with a sprite for serialization, and orders such pairs by key using an
 * ordinal, culture-independent string comparison.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace ETModel
{
    [Serializable]
    public class AtlasData
    {
        public string key;
        public Sprite sp;
    }

    public class AtlasDataComparer : IComparer<AtlasData>
    {
        public int Compare(AtlasData x, AtlasData y)
        {
            return string.Compare(x.key, y.key, StringComparison.Ordinal);
        }
    }
}
