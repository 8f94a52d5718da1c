/*
 * Login channels numbered explicitly, from NONE at 0 through YYB_Wechat at 8.
 */
namespace ETModel
{
    /// <summary>
    /// 登录渠道
    /// </summary>
    public enum EM_LoginChannel
    {
        NONE = 0,
        WeChat = 1,
        Oppo = 2,
        Vivo = 3,
        Huawei = 4,
        Xiaomi = 5,
        Baidu = 6,
        YYB_QQ = 7,
        YYB_Wechat = 8,
    }
}
