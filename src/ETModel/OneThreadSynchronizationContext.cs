/*
 * Routes posted callbacks onto the thread that created the singleton. Post runs a callback at once
 * when called on that thread; otherwise it queues the callback in a ConcurrentQueue. Update runs
 * queued actions in arrival order on whichever thread calls it.
 */
using System;
using System.Collections.Concurrent;
using System.Threading;

namespace ETModel
{
    public class OneThreadSynchronizationContext : SynchronizationContext
    {
        public static OneThreadSynchronizationContext Instance { get; } = new OneThreadSynchronizationContext();
        

        /// <summary>
        /// Set during static initialisation, so the thread that first touches Instance becomes the
        /// main thread.
        /// </summary>
        private readonly int mainThreadId = Thread.CurrentThread.ManagedThreadId;

        public bool IsMainThread
        {
            get
            {
                return Thread.CurrentThread.ManagedThreadId == this.mainThreadId;
            }
        }

        private readonly ConcurrentQueue<Action> queue = new ConcurrentQueue<Action>();

        private Action a;

        public void Update()
        {
            while (true)
            {
                if (!this.queue.TryDequeue(out a))
                {
                    return;
                }
                // Actions enqueued while draining also run in this same call, because the loop
                // ends only on an empty queue.
                a();
            }
        }

        public override void Post(SendOrPostCallback callback, object state)
        {
            if (Thread.CurrentThread.ManagedThreadId == this.mainThreadId)
            {
                callback(state);
                return;
            }

            this.queue.Enqueue(() => { callback(state); });
        }
    }
}
