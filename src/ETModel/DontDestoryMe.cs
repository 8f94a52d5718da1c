/*
 * Keeps the GameObject it is attached to alive across scene loads by marking it in Awake.
 */
using UnityEngine;


namespace ETModel
{
    /// <summary>
    /// 不销毁的物体
    /// </summary>
    public class DontDestoryMe : MonoBehaviour
    {
        public delegate void OnUpdate();
        private void Awake()
        {
            UnityEngine.Object.DontDestroyOnLoad(transform.gameObject);
        }
    }
}
