/*
 * Non-blocking lock for using blocks. The constructor tries Monitor.TryEnter once and records
 * success in HasLock. Dispose releases only a lock that was actually taken, so disposing after a
 * failed attempt, or twice, does nothing.
 */
using System;
using System.Threading;

namespace ETModel
{
    public class TryLock : IDisposable
    {
        public bool HasLock { get; private set; }

        private object locked;

        public TryLock(object obj)
        {
            if (!Monitor.TryEnter(obj))
            {
                return;
            }
            this.HasLock = true;
            this.locked = obj;
        }

        public void Dispose()
        {
            if (!this.HasLock)
            {
                return;
            }
            Monitor.Exit(this.locked);
            this.locked = null;
            this.HasLock = false;
        }
    }
}
