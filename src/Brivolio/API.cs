/*
 * Lets callers fetch an asset by name from the current GameSession's loaded set.
 */
using ETModel;

namespace Brivolio
{
    public static class API
    {
        /// <summary>
        /// 当前子游戏已加载的资源
        /// </summary>
        public static UnityEngine.Object GetGameAsset(string name)
        {
            return GameSession.Instance.GetAsset(name);
        }
    }
}
