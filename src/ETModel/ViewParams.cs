using UnityEngine;

namespace ETModel
{
    /// <summary>
    /// Panel settings set in the Inspector. This class has no logic.
    /// </summary>
    public class ViewParams : MonoBehaviour
    {
        public enum BGType
        {
            Common,
            Splash,
            None
        }
        
        /// <summary>
        /// 背景屬性
        /// </summary>
        public BGType Type = BGType.Common;

        /// <summary>
        /// 是否是滿版
        /// </summary>
        public bool IsFullScreen = false;

        /// <summary>
        /// 是否是主介面（一級介面）
        /// </summary>

        [Tooltip("是否是一级界面")]
        public bool IsMainUI = false;

        /// <summary>
        /// 介面顯示動畫
        /// </summary>
        public Animator ShowAnimator;
    }
}
