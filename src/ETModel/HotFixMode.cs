using UnityEngine;

namespace ETModel
{
    /// <summary>
    /// 热更模式
    /// </summary>
    public enum HotFixMode
    {
        // 普通模式
        Normal,

        /// <summary>
        /// 需要整包强制更新
        /// </summary>
        HasFullApp_ForceUpdate,
        
        /// <summary>
        /// 需要整包可选更新
        /// </summary>
        HasFullApp_AlternativeUpdate,
        
        /// <summary>
        /// 资源更新模式
        /// </summary>
        ResUpdateMode,

        /// <summary>
        /// 测试模式
        /// </summary>
        TestMode,
        
        /// <summary>
        /// 错误模式
        /// </summary>
        Error,
    }
}
