/*
 * Two numeric enums: channel IDs counting up from 1000, and SDK test targets with none at 0 and
 * the rest from 10.
 */
namespace ETModel
{
    /// <summary>
    /// ChannelID 受到支付场景影响,需要适配服务器
    /// </summary>
    public enum EM_Channel : ushort
    {
        /// <summary>
        /// Later members count up by one, so topbuzz is 1014; inserting a member shifts every value
        /// after it.
        /// </summary>
        solravan = 1000,
        appstore,
        ios_enterprise,
        ios_special,
        solravan_special,

        oppo,
        vivo,
        huawei,
        xiaomi,
        law_review,
        channel_review,
        yyb,
        baidu,
        kwai,
        topbuzz,
    }

    public enum EM_SDKUnitTest
    {
        none,
        oppo=10,
        vivo,
        huawei ,
        xiaomi ,
    }
}
