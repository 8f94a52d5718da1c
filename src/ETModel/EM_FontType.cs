using UnityEngine;

namespace ETModel
{
    /// <summary>
    /// 字体类型
    /// </summary>
    public enum EM_FontType
    {
        /// <summary>
        /// 字体：造字工厂
        /// </summary>
        ZZGF = 0,

        /// <summary>
        /// 字体：迷你简细
        /// </summary>
        MINISIMPLE_LIGHT = 1,

        /// <summary>
        /// 字体：迷你简魏
        /// </summary>
        MINISIMPLE_BOLD = 2,
    }
}
