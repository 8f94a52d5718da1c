using LuaInterface;

namespace ETModel
{
    /// <summary>
    /// Mutable static switches; the values here hold until other code overwrites them at runtime.
    /// </summary>
    [Brivolio.LuaCallCS]
    public static class Define
    {
        public static bool IsAsync = true;
        public static bool IsEditorMode = false;


        // 打包发布时写入的Debug标记
        public static bool IsDevelopmentBuild = false;

        /// <summary>
        /// SDK是否调试环境
        /// true：测试
        /// false：正式
        /// </summary>
        public static bool IsDebugSDK = false;

        /// <summary>
        /// 正在编译或者打包一个用于iOS Player的构建版本.
        /// </summary>
        public static bool IsUnityIos = false;

        /// <summary>
        /// 正在编译或者打包一个用于Android Player的构建版本.
        /// </summary>
        public static bool IsUnityAndroid = true;

        /// <summary>
        /// 打包输出日志 
        /// </summary>
        public static bool IsLog = false;
    }
}
