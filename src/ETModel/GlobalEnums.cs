/*
 * A pointer-down callback that takes a GameObject, plus enums for build targets, mobile operators
 * and iOS verification failures, each member with an explicit number.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace ETModel
{
    public delegate void OnPointerDown(GameObject obj);

    public enum EM_SimpleBuildTarget
    {
        /// <summary>
        /// The values 9, 13 and 19 are not contiguous, so looping over a range will not step
        /// through these members.
        /// </summary>
        iOS = 9,
        Android = 13,
        StandaloneWindows64 = 19,
    }

    public enum EM_MobileOperator
    {
        Unknow = 0,
        ChinaMobile = 1,
        ChinaUnion = 2,
        ChinaTelcon = 3,
    }

    /// <summary>
    /// ios验证失败标识
    /// </summary>
    public enum EM_iOSVerifyErrorType
    {
        WebRespStatusError = 0,
        ParseWebRespError = 1,
        ConnectWebError = 2,
        RemoveOrder = 3,
    }
}
