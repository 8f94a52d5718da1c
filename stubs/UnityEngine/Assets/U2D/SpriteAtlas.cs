// Part of the stand-in for the Unity engine: SpriteAtlas and SpriteAtlasManager (late binding).
using System;
using System.Collections.Generic;

namespace UnityEngine.U2D
{
    public partial class SpriteAtlas : Object
    {
        internal readonly List<Sprite> sprites = new List<Sprite>();

        public string tag { get { return name; } }

        public Sprite GetSprite(string name)
        {
            return sprites.Find(s => s != null && string.Equals(s.name, name, StringComparison.OrdinalIgnoreCase));
        }
    }

    public static partial class SpriteAtlasManager
    {
        public static event Action<string, Action<SpriteAtlas>> atlasRequested;
        public static event Action<SpriteAtlas> atlasRegistered;

        /// <summary>
        /// What the engine does when a sprite of a late-bound atlas is needed: asks the listeners of
        /// atlasRequested and registers the atlas handed back (raising atlasRegistered). Returns false
        /// when nobody listens.
        /// </summary>
        public static bool RequestAtlas(string tag)
        {
            if (atlasRequested == null) return false;
            atlasRequested(tag, Register);
            return true;
        }

        static void Register(SpriteAtlas atlas)
        {
            if (atlas != null) atlasRegistered?.Invoke(atlas);
        }
    }
}
