/*
 * Lua-facing entry point for toasts. Show and Show2 check the message, make sure a ToastCheck
 * exists, and enqueue a Hashtable that ToastCheck later turns into a Toast. Clear drops pending
 * requests and destroys tracked toasts.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using EldetoGame;
using Brivolio;
using Eldeto.Util;

namespace ETModel
{

    [LuaCallCS]
    public class ToastMgr
    {
        public static readonly ToastMgr Singleton = new ToastMgr();
        public Queue<Hashtable> MsgQueue = new Queue<Hashtable>();
        public static void Show2(string msg, float tarRatio = 0.2f, float tarYpos = 20f, float showTime = 1f ,params object[] msgArgs)
        {

            if (string.IsNullOrEmpty(msg))
            {
                return;
            }
            CreateToastCheck();

            // Ratios outside 0 to 1 fall back to 0.2f, the value ToastCheck treats as a stacked
            // default toast.
            if (tarRatio > 1 || tarRatio < 0)
            {
                tarRatio = 0.2f;
            }
            msg = msg.Get(msgArgs);
            Log.Info("ToastMgr.Show2 => " + msg);
            // The queued Y position is 0 whatever tarYpos was passed.
            tarYpos = 0;
            // The array alternates keys and values, and every numeric value is a float, matching
            // the float casts in ToastCheck.
            Singleton.MsgQueue.Enqueue(UtilHashtable.Hash(new object[] { Toast.KEY_MSG, msg, Toast.KEY_RATIO, tarRatio, Toast.KEY_YPOS, tarYpos, Toast.KEY_SHOWTIME, showTime }));
        }


        public static void Show(string msg, float tarRatio = 0.2f, float showTime = 2)
        {
            if (string.IsNullOrEmpty(msg))
            {
                return;
            }
            CreateToastCheck();

            if (tarRatio > 1 || tarRatio < 0)
            {
                tarRatio = 0.2f;
            }
            Log.Info("ToastMgr.Show => " + msg);
            Singleton.MsgQueue.Enqueue(UtilHashtable.Hash(new object[] { Toast.KEY_MSG, msg, Toast.KEY_RATIO, tarRatio, Toast.KEY_YPOS, 0f, Toast.KEY_SHOWTIME, showTime }));
        }

        private static void CreateToastCheck()
        {
            if (ToastCheck.Singleton == null)
            {
                // AddComponent runs ToastCheck.Awake at once, which sets ToastCheck.Singleton, so
                // a second call in the same frame does not create another instance.
                GameObject toast = new GameObject("ToastCheck");
                toast.AddComponent<ToastCheck>();
            }
        }

        public static void Clear()
        {
            // Dropping pending requests as well as visible toasts means nothing queued before
            // Clear appears afterwards.
            Singleton.MsgQueue.Clear();
            if (ToastCheck.Singleton != null)
            {
                ToastCheck.Singleton.DestoryToast();
            }

        }
    }
}
