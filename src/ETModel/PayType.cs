namespace ETModel
{
    /// <summary>
    /// Implicit values: Alipay = 0, Other = 10; inserting a member renumbers every later one.
    /// </summary>
    public enum PayType
    {
        // 支付宝支付, 
        Alipay,
        // 微信支付
        WeChat,
        // 银联支付
        UnionPay,
        //苹果支付
        ApplePay,
        //小米支付
        Xiaomi,
        //华为支付
        Huawei, 
        //Oppo支付
        Oppo, 
        //Vivo支付
        Vivo, 
        //百度支付
        Baidu, 
        //应用宝支付
        YYB, 
        //其他支付
        Other,

    }
}
