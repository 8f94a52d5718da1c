/*
 * Looks up a named entry, cast to T, from the ReferenceCollector component on a GameObject, and
 * turns any failure into an Exception that names the object and the key.
 */
using Brivolio;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace ETModel
{
    public static class GameObjectHelper
    {
        /// <summary>
        /// ReferenceCollector 获取组件
        /// </summary>
        public static T Get<T>(this GameObject gameObject, string key) where T : class
        {
            if (gameObject == null)
            {
                throw new Exception($"获取ReferenceCollector key失败, GameObject 为空， key: {key}");
            }

            if (string.IsNullOrEmpty(key))
            {
                throw new Exception($"获取{gameObject.name}的ReferenceCollector key失败, key 为空");
            }

            // A missing ReferenceCollector leaves GetComponent returning null, so the Get call
            // throws; that lands here too, and the first exception is kept as the inner one.
            try
            {
                return gameObject.GetComponent<ReferenceCollector>().Get<T>(key);
            }
            catch (Exception e)
            {
                throw new Exception($"获取{gameObject.name}的ReferenceCollector key失败, key: {key}", e);
            }
        }
    }
}
