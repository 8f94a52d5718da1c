/*
 * Runs work on .NET thread-pool threads and hands results back to the Unity main thread through
 * two locked queues: one for callbacks due at the next pump, and one for callbacks due after a
 * delay in milliseconds. Any thread can submit with SubmitTaskToMainThread, and the main thread
 * drains both queues in RunCallBackOnMainThread, which Init.Update calls every frame. The submit
 * and drain methods reach the lists through Singleton<AsyncModel>.Instance, so they all share one
 * instance. Each drain copies the pending items into reused lists under the lock and runs them
 * after releasing it, so callbacks can submit more work without deadlocking.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Eldeto;


namespace ETModel
{
    public class AsyncModel : Eldeto.Singleton<AsyncModel>
    {
        public class QueueItem
        {
            public object action; //主线程加载资源，不能在子线程更新到下个方法
            public object para;
        }

        public class DelayedQueueItem
        {
            /// <summary>
            /// Absolute due time on the shared stopwatch, in milliseconds: the submit time plus the
            /// requested delay.
            /// </summary>
            public float  time;
            public object action;
            public object para;
        }

        //自己实现线程池
        private int maxThreads = 8;

        /// <summary>
        /// Count of pool tasks that are queued and not yet finished. It is incremented before
        /// queueing and decremented in runTask's finally, both through Interlocked because pool
        /// threads change it.
        /// </summary>
        private int numThreads;

        /// <summary>
        /// Static and started when the type loads, so due times from every thread are measured from
        /// the same origin.
        /// </summary>
        private static readonly System.Diagnostics.Stopwatch clock = System.Diagnostics.Stopwatch.StartNew();

        private List<QueueItem>        _actions  = new List<QueueItem>();         //主线程逻辑队列
        private List<DelayedQueueItem> _delayed  = new List<DelayedQueueItem>();  //等待队列
        /// <summary>
        /// Scratch lists reused on each pump to avoid allocating. Only RunCallBackOnMainThread
        /// touches them, so they need no lock as long as it runs on the main thread.
        /// </summary>
        private List<QueueItem>        m_CurrentActions = new List<QueueItem>();

        private List<DelayedQueueItem> m_CurrentDelayed = new List<DelayedQueueItem>();

        private static float NowMilliseconds()
        {
            return (float) clock.Elapsed.TotalMilliseconds;
        }

        /// <summary>
        /// If asyncTask throws, the error is logged and CbInMain still runs with default(T), for
        /// example null for a reference type or 0 for int. The finally queues the callback on both
        /// paths, and it runs at the next main-thread pump with its own exceptions logged.
        /// </summary>
        public void RunAsyncWithCB<T>(Func<T> asyncTask, Action<T> CbInMain)
        {
            RunAsync(() =>
            {
                T finalResult = default(T);
                try
                {
                    finalResult = asyncTask();
                }
                catch (System.Exception ex)
                {
                    Log.Error(ex + " RunAsyncWithCB<T> asyncTask exp \n" + ex.StackTrace);
                }
                finally
                {
                    if (CbInMain != null)
                        SubmitTaskToMainThread(() =>
                        {
                            try
                            {
                                CbInMain(finalResult);
                            }
                            catch (System.Exception ex)
                            {
                                Log.Error(ex + " RunAsyncWithCB<T> CbInMain exp  \n" + ex.StackTrace);
                            }
                        });
                }
            });
        }

        #region 异步方法句柄

        public void RunAsync(Action asyncTask)
        {
            Interlocked.Increment(ref numThreads);
            // The array length tells runTask which overload queued it: one element for Action, or
            // two for Action<object> plus its parameter.
            ThreadPool.QueueUserWorkItem(new WaitCallback(runTask), new object[] {asyncTask});
        }

        public void RunAsync(Action<object> asyncTask, object para)
        {
            Interlocked.Increment(ref numThreads);
            ThreadPool.QueueUserWorkItem(new WaitCallback(runTask), new object[] {asyncTask, para});
        }

        //线程池方法 state执行启动线程时传递的参数
        private void runTask(object state)
        {
            // There is no catch here. The finally restores the counter, but an exception thrown by
            // the task still leaves runTask.
            try
            {
                object[] args = (object[]) state;
                //执行C#里方法的时候不带参数
                if (args.Length == 1)
                {
                    ((Action) args[0])();
                }
                else
                {
                    ((Action<object>) args[0])(args[1]);
                }
            }
            finally
            {
                Interlocked.Decrement(ref numThreads);
            }
        }

        #endregion

        #region 主线程方法句柄

        public void RunCallBackOnMainThread()
        {
            //将lua方法copy出来，这里不能直接遍历_actions
            List<QueueItem> actions = Singleton<AsyncModel>.Instance._actions;
            // Copying and then clearing under the lock stops submitters from changing the list
            // during the loop. Anything a callback submits waits for the next pump instead of
            // running in this one.
            lock (actions)
            {
                m_CurrentActions.Clear();
                m_CurrentActions.AddRange(Singleton<AsyncModel>.Instance._actions);
                Singleton<AsyncModel>.Instance._actions.Clear();
            }

            for (int i = 0; i < m_CurrentActions.Count; i++)
            {
                //调用方法
                QueueItem item = m_CurrentActions[i];
                RunCallBack(item.action, item.para);
            }

            List<DelayedQueueItem> delayed = Singleton<AsyncModel>.Instance._delayed;
            lock (delayed)
            {
                m_CurrentDelayed.Clear();
                float _time = NowMilliseconds();
                // Due items are those whose time is at or before now. For example, a 500 ms delay
                // submitted at 1000 ms is picked on the first pump at or after 1500 ms. Null
                // entries are skipped and stay in the list.
                for (int i = 0; i < Singleton<AsyncModel>.Instance._delayed.Count; i++)
                {
                    var data = Singleton<AsyncModel>.Instance._delayed[i];
                    if (data != null && (data.time <= _time))
                        m_CurrentDelayed.Add(data);
                }

                for (int i = 0; i < m_CurrentDelayed.Count; i++)
                {
                    var item = m_CurrentDelayed[i];
                    // Items are removed only after the scan, so the indexed loop above is not
                    // disturbed. The due callbacks then run outside the lock.
                    Singleton<AsyncModel>.Instance._delayed.Remove(item);
                }
            }

            for (int i = 0; i < m_CurrentDelayed.Count; i++)
            {
                var item = m_CurrentDelayed[i];
                RunCallBack(item.action, item.para);
            }
        }

        /// <summary>
        /// A callback that throws is logged, so the ones queued after it still run.
        /// </summary>
        private static void RunCallBack(object action, object para)
        {
            try
            {
                // The parameter decides the cast, so an Action<object> needs a non-null parameter.
                // If one is submitted with null, it is cast to Action, the cast throws, and the
                // catch only logs it.
                if (para != null)
                    ((Action<object>) action)(para);
                else
                    ((Action) action)();
            }
            catch (System.Exception ex)
            {
                Log.Error(ex + " RunCallBackOnMainThread action exp \n" + ex.StackTrace);
            }
        }

        public void SubmitTaskToMainThread(Action callBack, float delayTime = 0f)
        {
            // Zero or negative delays go to the immediate queue. Positive values are milliseconds
            // added to the stopwatch time.
            if (delayTime > 0)
            {
                List<DelayedQueueItem> delayed = Singleton<AsyncModel>.Instance._delayed;
                lock (delayed)
                {
                    Singleton<AsyncModel>.Instance._delayed.Add(new DelayedQueueItem()
                    {
                        time   = NowMilliseconds() + delayTime,
                        action = callBack,
                        para   = null
                    });
                }
            }
            else
            {
                List<QueueItem> actions = Singleton<AsyncModel>.Instance._actions;
                lock (actions)
                {
                    Singleton<AsyncModel>.Instance._actions.Add(new QueueItem()
                    {
                        action = callBack,
                        para   = null
                    });
                }
            }
        }

        public void SubmitTaskToMainThread(Action<object> callBack, float time_, object paraes)
        {
            // Same routing as the parameterless overload, with paraes stored for the
            // Action<object> call.
            if (time_ > 0)
            {
                List<DelayedQueueItem> delayed = Singleton<AsyncModel>.Instance._delayed;
                lock (delayed)
                {
                    Singleton<AsyncModel>.Instance._delayed.Add(new DelayedQueueItem()
                    {
                        time   = NowMilliseconds() + time_,
                        action = callBack,
                        para   = paraes
                    });
                }
            }
            else
            {
                List<QueueItem> actions = Singleton<AsyncModel>.Instance._actions;
                lock (actions)
                {
                    Singleton<AsyncModel>.Instance._actions.Add(new QueueItem()
                    {
                        action = callBack,
                        para   = paraes
                    });
                }
            }
        }

        #endregion
    }
}
