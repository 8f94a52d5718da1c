/*
 * Runs delayed callbacks from one persistent MonoBehaviour, created on first use by the static
 * Wait, Kill, KillByFlag and KillAll. New timers go into a pending list that Update merges into
 * the waiting list at the start of the next frame. A timer added from inside a callback therefore
 * never joins the loop already running. Each frame, Update fires every timer whose due time has
 * passed and carries the rest over. Cancelling only clears a timer's callback, and the entry
 * leaves the lists when its time comes. Due times are wall-clock DateTime ticks, so Unity's time
 * scale does not affect them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Debuger;
using Brivolio;

namespace ETModel
{
    /// <summary>
    /// 全局计时器组件,减少产生的MonoBehavior数量, Timer
    /// </summary>
    [LuaCallCSAttribute]
    public class HelperTimer : UnityEngine.MonoBehaviour
    {
        //计时器的累计更新的ID
        static uint UpdateID;
        //单例的计时器
        static HelperTimer mTimer;
        //等待执行的计时器
        List<TimerData> mWait = new List<TimerData>();
        //保留没有执行的计时器
        List<TimerData> mSave = new List<TimerData>();
        //Update中加入的计时器预留
        List<TimerData> mAdd = new List<TimerData>();

        void Start()
        {
            CheckExistAndKillSelf();
        }

        /// <summary>
        /// Destroys the whole GameObject carrying this component, not just the component, when
        /// mTimer already lives on a different object.
        /// </summary>
        void CheckExistAndKillSelf()
        {
            if (mTimer != null)
            {
                if (mTimer.gameObject != gameObject)
                {
                    Destroy(gameObject);
                }
            }
        }

        void Update()
        {

            // Merging at the top means timers added during the previous frame, including from
            // callbacks, are checked from this frame on.
            if (mAdd.Count > 0)
            {
                mWait.AddRange(mAdd);
                mAdd.Clear();
            }
            if (mWait.Count == 0)
            {
                return;
            }
            for (int i = 0; i < mWait.Count; i++)
            {
                // Strict comparison with the current ticks; Wait(0) is due almost at once but
                // fires no earlier than the next Update after it is merged.
                if (mWait[i].time < DateTime.Now.Ticks)
                {
                    // A firing timer gives up its flag, so a callback that waits again with that
                    // flag gets a new timer instead of this one, which is dropped below.
                    mWait[i].flag = null;
                    // An exception from one callback is swallowed so the remaining due timers in
                    // this frame still run.
                    try
                    {
                        // Killed timers reach here with func null and are simply dropped.
                        if (mWait[i].func != null)
                        {
                            mWait[i].func();
                        }
                    }
                    catch
                    {
                    }
                }
                else
                {
                    // Timers not yet due are parked in mSave and become the new mWait below.
                    mSave.Add(mWait[i]);
                }
            }
            mWait.Clear();
            mWait.AddRange(mSave);
            mSave.Clear();
        }

        /// <summary>
        /// Works on mTimer's lists, not this instance's. With onlyOneFlagTimer, a live timer with
        /// the same flag keeps its due time, only takes the new callback and returns its id. If
        /// several match, all take func and the last match's id is returned. mSave is scanned
        /// because this can run from a callback during Update, when mSave already holds
        /// carried-over timers.
        /// </summary>
        public uint Add(float time, Action func, string flag, bool onlyOneFlagTimer = false)
        {
            if (!string.IsNullOrEmpty(flag) && onlyOneFlagTimer)
            {
                uint oldID = 0;
                for (int i = 0; i < mTimer.mWait.Count; i++)
                {
                    if (mTimer.mWait[i].flag == flag)
                    {
                        mTimer.mWait[i].func = func;
                        oldID = mTimer.mWait[i].id;
                    }
                }
                foreach (TimerData timer in mTimer.mAdd)
                {
                    if (timer.flag == flag)
                    {
                        timer.func = func;
                        oldID = timer.id;
                    }
                }
                foreach (TimerData timer in mTimer.mSave)
                {
                    if (timer.flag == flag)
                    {
                        timer.func = func;
                        oldID = timer.id;
                    }
                }
                // Ids start at 1, so 0 means no match and a new timer is created.
                if (oldID > 0)
                {
                    return oldID;
                }
            }
            TimerData t = new TimerData();
            t.id = ++UpdateID;
            // Seconds to ticks at 10,000,000 per second: time 1.5 gives now + 15,000,000.
            t.time = DateTime.Now.Ticks + (long)(time * 10000000);
            t.func = func;
            t.flag = flag;
            mAdd.Add(t);
            return t.id;
        }

        /// <summary>
        /// The default flag is the literal text "null", so with onlyOneFlagTimer true and no flag
        /// given, those calls share one timer.
        /// </summary>
        public static uint Wait(float time, Action func, string flag = "null", bool onlyOneFlagTimer = false)
        {
            if (mTimer == null)
            {
                Init();
            }
            return mTimer.Add(time, func, flag, onlyOneFlagTimer);
        }

        /// <summary>
        /// Nothing is removed: the callback is cleared and the entry is discarded when due. Id 0,
        /// or the id of a timer that has already fired, matches nothing.
        /// </summary>
        public static void Kill(uint id)
        {
            if (mTimer == null)
            {
                Init();
            }
            for (int i = 0; i < mTimer.mWait.Count; i++)
            {
                if (mTimer.mWait[i].id == id)
                {
                    mTimer.mWait[i].func = null;
                }
            }
            foreach (TimerData timer in mTimer.mAdd)
            {
                if (timer.id == id)
                {
                    timer.func = null;
                }
            }
            foreach (TimerData timer in mTimer.mSave)
            {
                if (timer.id == id)
                {
                    timer.func = null;
                }
            }
        }

        public static void KillByFlag(string flag)
        {
            if (mTimer == null)
            {
                Init();
            }
            for (int i = 0; i < mTimer.mWait.Count; i++)
            {
                if (mTimer.mWait[i].flag == flag)
                {
                    mTimer.mWait[i].func = null;
                }
            }
            foreach (TimerData timer in mTimer.mAdd)
            {
                if (timer.flag == flag)
                {
                    timer.func = null;
                }
            }
            foreach (TimerData timer in mTimer.mSave)
            {
                if (timer.flag == flag)
                {
                    timer.func = null;
                }
            }
        }

        public static void KillAll()
        {
            if (mTimer == null)
            {
                Init();
            }
            for (int i = 0; i < mTimer.mWait.Count; i++)
            {
                mTimer.mWait[i].func = null;
            }
            foreach (TimerData timer in mTimer.mAdd)
            {
                timer.func = null;
            }
            foreach (TimerData timer in mTimer.mSave)
            {
                timer.func = null;
            }
        }

        /// <summary>
        /// Creates the single "Timer" object, kept across scene loads, that all static methods use.
        /// </summary>
        static void Init()
        {
            GameObject timerObject = new GameObject("Timer");
            DontDestroyOnLoad(timerObject);
            mTimer = timerObject.AddComponent<HelperTimer>();
        }
    }

    /// <summary>
    /// A class rather than a struct, so Add and the Kill methods can change func and flag in place
    /// inside any of the lists.
    /// </summary>
    public class TimerData
    {
        public uint id;
        public string flag;
        /// <summary>
        /// Due time in DateTime ticks.
        /// </summary>
        public long time;
        public Action func;
    }
}
