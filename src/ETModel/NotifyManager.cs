namespace ETModel
{
    /// <summary>
    /// 本地提示（如后台下载完成）
    /// </summary>
    public static class NotifyManager
    {
        public static void Notify(string key)
        {
            // Only logs the key and shows nothing to the user.
            Log.Info("NotifyManager|Notify: " + key);
        }
    }
}
