// Part of the stand-in for the Unity engine: the asset kinds of the platform part (.wav -> AudioClip).
namespace UnityEngine
{
    public static partial class AssetFactory
    {
        static partial void RegisterPlatformAssets()
        {
            makers[".wav"] = (name, bytes, wanted) => AudioClip.FromWav(name, bytes);
        }
    }
}
