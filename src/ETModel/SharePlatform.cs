namespace ETModel
{
    /// <summary>
    /// 分享平台定义
    /// </summary>
    public enum SharePlatform
    {
        /// <summary>
        /// Numbering starts at 1, so QQ = 3 and AppStoreRating = 5, and 0 names no platform.
        /// </summary>
        WechatTimeline = 1, //微信朋友圈
        WechatSession, // 微信好友
        QQ,
        QZone,
        AppStoreRating, //应用商店好评
    }
}
