namespace Eldeto.Util
{
    public static class UtilString
    {
        /// <summary>
        /// 转小写，null 返回 null
        /// </summary>
        public static string ConvertToLower(this string str)
        {
            return str?.ToLowerInvariant();
        }
    }
}
