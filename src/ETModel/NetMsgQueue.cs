/*
 * Static queue of JYJsonMessage items between producers and NetMsgDispatcher. HandleMessages
 * enqueues unless StopHandle is set and Next dequeues. Clear and ClearPartMsgs trim the queue,
 * each under a lock on MsgQueue. Stop sets StopHandle and empties the queue.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using Eldeto;

namespace ETModel
{
    /// <summary>
    /// 网络消息队列
    /// </summary>
    public class NetMsgQueue : Singleton<NetMsgQueue>
    {
        public volatile bool StopHandle = false;
        public static Queue<JYJsonMessage> MsgQueue { get; } = new Queue<JYJsonMessage>();

        /// <summary>
        /// Dequeue on an empty queue throws InvalidOperationException, so the dispatcher checks
        /// Count before reading Next.
        /// </summary>
        public static JYJsonMessage Next
        {
            get
            {
                lock (NetMsgQueue.MsgQueue)
                {
                    return NetMsgQueue.MsgQueue.Dequeue();
                }
            }
        }

        /// <summary>
        /// Keeps only the most recent entries: an item is re-queued when at most 10 items remain
        /// after it. So 15 queued items become the last 11, in their original order, and null
        /// entries are dropped.
        /// </summary>
        public static void ClearPartMsgs()
        {
            lock (NetMsgQueue.MsgQueue)
            {
                JYJsonMessage msgCache = null;
                List<JYJsonMessage> exceptMsgs = new List<JYJsonMessage>();

                while (NetMsgQueue.Count > 0)
                {
                     msgCache = NetMsgQueue.MsgQueue.Dequeue();
                    if (msgCache != null )
                    {
                        if (NetMsgQueue.Count <= 10)
                        {
                            exceptMsgs.Add(msgCache);
                        }
                    }
                }

                if (exceptMsgs.Count > 0)
                {
                    for (int i = 0; i < exceptMsgs.Count; i++)
                    {
                        NetMsgQueue.MsgQueue.Enqueue(exceptMsgs[i]);
                    }
                }

            }
        }

        public static void Clear()
        {
            lock (NetMsgQueue.MsgQueue)
            {
                NetMsgQueue.MsgQueue.Clear();
            }
        }

        public static int Count
        {
            get
            {
                return NetMsgQueue.MsgQueue.Count;
            }
        }

        protected override void OnCreate()
        {
        }

        /// <summary>
        /// Returns false and drops the item while StopHandle is set, as it is after Stop. The
        /// dispatcher's OnStart clears the flag again.
        /// </summary>
        public bool HandleMessages(JYJsonMessage item)
        {
            lock (NetMsgQueue.MsgQueue)
            {
                if (StopHandle == false)
                {
                    NetMsgQueue.MsgQueue.Enqueue(item);
                    return true;
                }
            }
            return false;
        }

        public void Stop()
        {
            StopHandle = true;
            Clear();
        }

        ~NetMsgQueue()
        {
            Stop();
        }
    }

}
