// Stands in for BestHTTP's HTTPManager: the logger and the queue that hands request and WebSocket
// callbacks to the main thread (drained by HTTPUpdateDelegator each frame).
using System;
using System.Collections.Generic;
using BestHTTP.Logger;

namespace BestHTTP
{
    public static class HTTPManager
    {
        public static ILogger Logger { get; set; }

        private static readonly Queue<Action> callbacks = new Queue<Action>();

        /// <summary>
        /// Raised when the application quits and OnBeforeApplicationQuit allows it: open sockets abort.
        /// </summary>
        internal static event Action Quitting;

        internal static void Setup()
        {
            HTTPUpdateDelegator.CheckInstance();
        }

        internal static void Enqueue(Action callback)
        {
            lock (callbacks)
            {
                callbacks.Enqueue(callback);
            }
        }

        internal static void ClearCallbacks()
        {
            lock (callbacks)
            {
                callbacks.Clear();
            }
        }

        /// <summary>
        /// Runs the callbacks queued so far, on the calling (main) thread.
        /// </summary>
        public static void OnUpdate()
        {
            Action[] due;
            lock (callbacks)
            {
                if (callbacks.Count == 0)
                {
                    return;
                }
                due = callbacks.ToArray();
                callbacks.Clear();
            }
            foreach (Action callback in due)
            {
                try
                {
                    callback();
                }
                catch (Exception e)
                {
                    Logger?.Exception("HTTPManager", "callback", e);
                }
            }
        }

        internal static void OnQuit()
        {
            ClearCallbacks();
            Quitting?.Invoke();
        }
    }
}
