/*
 * Holds string constants naming platform callback methods, each value spelled exactly like its
 * constant name, so code can refer to a callback by constant rather than by repeating the literal.
 */
using UnityEngine;

namespace ETModel {
	public static class PlatformHandleMethod {
		public const string BindWeChatCallBack = "BindWeChatCallBack"; //绑定微信回调
        public const string ThirdShareCallBack = "ThirdShareCallBack";
		public const string ThirdLoginCallBack = "ThirdLoginCallBack";
		public const string AndroidAccountChangeCallBack = "AndroidAccountChangeCallBack";
		public const string ScanFilesCallBack = "ScanFilesCallBack"; //扫描文件回掉
		public const string ThirdSDKQuitCallBack = "ThirdSDKQuitCallBack";//退出回调
        public const string ThirdPayCallBack = "ThirdPayCallBack";
        public const string IosPayCallBack = "IosPayCallBack";

        //IOS专用
        public const string GetLocationCallBack = "GetLocationCallBack";
        public const string GetProductIdsCallBack = "GetProductIdsCallBack";
        public const string ReportGameUserInfoCallBack = "ReportGameUserInfoCallBack";
        public const string GetUserInfoCallBack = "GetUserInfoCallBack";


    }
}
