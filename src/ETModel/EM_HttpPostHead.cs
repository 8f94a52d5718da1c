using UnityEngine;

namespace ETModel
{
    /// <summary>
    /// HttpPost请求接受的头部
    /// </summary>
    public enum EM_HttpPostHead
    {
        /// <summary>
        /// Json is the default, value 0. "From" is the form post.
        /// </summary>
        Json = 0,
        /// <summary>
        /// Post表单请求
        /// </summary>
        From = 1,
    }
}
