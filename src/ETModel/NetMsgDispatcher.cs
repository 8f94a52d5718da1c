/*
 * Unity behaviour that drains NetMsgQueue on the main thread. Awake makes it the single Instance,
 * OnStart enables processing, and each Update hands up to ten queued JYJsonMessage items to
 * DispatherLuaMessageComponent.HandleGameMsg. Stop or destruction halts the loop, and Stop also
 * stops the queue so that later enqueues are refused. Static helpers clear or count the queue.
 */
using UnityEngine;
using ETModel;
using Eldeto;
using System.Threading;

namespace ETModel
{
    public sealed class NetMsgDispatcher : MonoBehaviour
    {
        public bool DontDestroyMe = true;
        static string TAG = "NetMsgDispatcher";

        /// <summary>
        /// Counter that resets to zero at the end of every Update and whenever it reaches the
        /// per-frame limit.
        /// </summary>
        int mHanldedMsgCountPerFrame;//每帧处理消息次数
        const int hanldedMsgCountPerFrame = 10;
        private static bool _active;
        public static bool Active//消息队列是否有效
        {
            get { return _active; }
            set
            {
                _active = value;
                Log.Info(string.Format("Set NetMsgDispatcher.Active to {0}", value));
            }
        }

        private volatile bool m_stop = false;
        public static NetMsgDispatcher Instance = null;

        void Awake()
        {
            // A newer instance replaces the old one by destroying the previous object immediately.
            if (Instance != null)
                DestroyImmediate(Instance.gameObject);

            if (DontDestroyMe)
            {
                DontDestroyOnLoad(gameObject);
            }

            Instance = this;
            m_stop = false;
        }

        public void OnStart()
        {
            Active = true;
            if (m_stop)
            {
                m_stop = false;
            }
            NetMsgQueue.Instance.StopHandle = false;
        }

        /// <summary>
        /// Only handled messages count toward the limit: with 25 queued, one frame handles 10, the
        /// next frame 10, and the third 5. A null entry is consumed without counting. Clearing
        /// Active partway through stops the loop before the next message.
        /// </summary>
        void Update()
        {
            if (m_stop)
                return;

            while (NetMsgQueue.Count > 0)
            {
                if (Active == false)
                    break;
                if (HandleMsg())
                {
                    Interlocked.Increment(ref mHanldedMsgCountPerFrame);
                    if (mHanldedMsgCountPerFrame >= hanldedMsgCountPerFrame)
                    {
                        Interlocked.Exchange(ref mHanldedMsgCountPerFrame, 0);
                        break;
                    }

                }

            }

            Interlocked.Exchange(ref mHanldedMsgCountPerFrame, 0);

        }

        bool HandleMsg()
        {
            lock (this)
            {
                JYJsonMessage msgItem = NetMsgQueue.Next;
                if (msgItem == null)
                {
                    return false;
                }
                Game.Scene.GetComponent<DispatherLuaMessageComponent>().HandleGameMsg(msgItem);
            }
            return true;
        }

        void OnDestroy()
        {
            m_stop = true;
            Instance = null;
            Resources.UnloadUnusedAssets();
        }

        /// <summary>
        /// Sets the queue's StopHandle so HandleMessages refuses new items, clears the queue, then
        /// destroys this object, which in turn runs OnDestroy.
        /// </summary>
        public void Stop()
        {
            m_stop = true;
            StopAllCoroutines();
            NetMsgQueue.Instance.Stop();
            Destroy(this.gameObject);
        }

        void OnApplicationQuit()
        {
            Stop();
        }

        /// <summary>
        /// 清空网络消息队列
        /// </summary>
        public static void ClearMsgQueue()
        {
            lock (NetMsgQueue.Instance)
            {
                NetMsgQueue.Clear();
            }
        }


        /// <summary>
        /// 清除部分未处理的消息
        /// </summary>
        public static void ClearPartMsg()
        {
            lock (NetMsgQueue.Instance)
            {
                NetMsgQueue.ClearPartMsgs();
            }
        }

        /// <summary>
        /// Reads Count under a lock on the queue singleton.
        /// </summary>
        public static int GetMsgQueueCount()
        {
            int result = 0;
            lock (NetMsgQueue.Instance)
            {
                result = NetMsgQueue.Count;
            }
            return result;
        }
    }

}
