// Stands in for BestHTTP's HTTPUpdateDelegator: the hidden MonoBehaviour whose Update delivers the
// library's callbacks on the main thread.
using System;
using UnityEngine;

namespace BestHTTP
{
    public sealed class HTTPUpdateDelegator : MonoBehaviour
    {
        public static HTTPUpdateDelegator Instance { get; private set; }

        public static bool IsCreated => Instance != null;

        /// <summary>
        /// Kept for the callers that toggle it; callbacks are always delivered from Update.
        /// </summary>
        public static bool IsThreaded { get; set; }

        /// <summary>
        /// Asked on application quit; returning false keeps the connections alive.
        /// </summary>
        public static Func<bool> OnBeforeApplicationQuit { get; set; }

        public static void CheckInstance()
        {
            if (IsCreated)
            {
                return;
            }
            GameObject go = new GameObject("HTTP Update Delegator");
            DontDestroyOnLoad(go);
            Instance = go.AddComponent<HTTPUpdateDelegator>();
        }

        /// <summary>
        /// Drops every callback that is queued and not yet delivered.
        /// </summary>
        public static void ClearMessageList()
        {
            HTTPManager.ClearCallbacks();
        }

        void Update()
        {
            HTTPManager.OnUpdate();
        }

        void OnApplicationQuit()
        {
            if (OnBeforeApplicationQuit != null && !OnBeforeApplicationQuit())
            {
                return;
            }
            HTTPManager.OnQuit();
        }
    }
}
