using UnityEngine;

namespace ETModel
{
    // 事件类型， 多播事件
    public static class EventIdType
    {
        /// <summary>
        /// 数值改变通知
        /// </summary>
        public const string NumbericChange = "NumbericChange";

        /// <summary>
        /// Event names are matched as strings by subscribers, so renaming a value breaks every
        /// subscription.
        /// </summary>
        public const string SceneChange = "SceneChange";

        /// <summary>
        /// A test event for hotfix code subscribing to a Mono event.
        /// </summary>
        public const string TestHotfixSubscribMonoEvent = "TestHotfixSubscribMonoEvent";
        /// <summary>
        /// 检查版本异常
        /// </summary>
        public const string VersionCheckExp = "VersionCheckExp";

        /// <summary>
        /// 代码bundle下载异常
        /// </summary>
        public const string CodeBundleDownloadExp = "CodeBundleDownloadExp";

        /// <summary>
        /// 代码初始化异常
        /// </summary>
        public const string CodeInitExp = "CodeInitExp";

        /// <summary>
        /// 显示提示窗
        /// </summary>
        public const string ShowConfirmView = "ShowConfirmView";

        /// <summary>
        /// The second confirm-view event name. Its handling is distinct from ShowConfirmView.
        /// </summary>
        public const string ShowConfirmView2 = "ShowConfirmView2";

        /// <summary>
        /// 下载资源并且初始化异常
        /// </summary>
        public const string DownloadResAndInitExp = "DownloadResAndInitExp";

        /// <summary>
        /// 异步加载lua脚本异常
        /// </summary>
        public const string LoadHotfixLuaExp = "LoadHotfixLuaExp";

        /// <summary>
        /// http异常
        /// </summary>
        public const string HttpError = "HttpError";

        /// <summary>
        /// 开始下载
        /// </summary>
        public const string DownloadingBegin = "DownloadingBegin";
        
        /// <summary>
        /// 结束下载
        /// </summary>
        public const string DownloadingFinish = "DownloadingFinish";
        
        /// <summary>
        /// 开始初始化场景
        /// </summary>
        public const string InitSceneStart = "InitSceneStart";

        /// <summary>
        /// 整包强制更新
        /// </summary>
        public const string AppFullForceUpdate = "AppFullForceUpdate";

        /// <summary>
        /// 整包可选更新
        /// </summary>
        public const string AppFullAlterUpdate = "AppFullAlterUpdate";
        
        /// <summary>
        /// http 下载错误提示
        /// </summary>
        public const string HttpDownloadResult = "HttpDownloadResult";

        /// <summary>
        /// 显示提示窗异常
        /// </summary>
        public const string ShowConfirmViewExp = "ShowConfirmViewExp";
        
        /// <summary>
        /// 下载整包资源异常
        /// </summary>
        public const string AppDownloadExp = "AppDownloadExp";
        
        /// <summary>
        /// 下载资源bundle过程异常
        /// </summary>
        public const string DownloadBundleFlowExp = "DownloadBundleFlowExp";

        /// <summary>
        /// 下载Res资源bundle异常
        /// </summary>
        public const string DownloadResBundleExp = "DownloadResBundleExp";
    }
}
