/*
 * Turns queued toast requests into on-screen Toast objects and keeps the visible default toasts
 * stacked. ToastMgr fills its MsgQueue and creates this component; each Update then takes at most
 * one request, and none while a slide-up is still running. For each request it instantiates the
 * prefab under the panel root and lets Init measure it. It then moves the tracked toasts up by
 * that height, removes a tracked toast with identical text, and tracks the new toast in ShowQueue,
 * oldest first, up to three. The shared isMoveUping flag holds back the next toast until the last
 * slide finishes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

namespace ETModel
{
    public class ToastCheck : MonoBehaviour
    {
        /// <summary>
        /// Set by Awake; ToastMgr checks it to decide whether to create an instance.
        /// </summary>
        private static ToastCheck _Singleton;
        public static ToastCheck Singleton { get { return _Singleton; } }

        private const string PATH = "Prefabs/UIPanel/Toast";

        public List<Toast> ShowQueue = new List<Toast>();

        /// <summary>
        /// Set while tracked toasts slide up and cleared by the last toast's Up callback. While it
        /// is true, no new toast is created.
        /// </summary>
        private bool isMoveUping = false;

        private const float DEFAULT_RATIO = 0.2f;
        private const float DEFAULT_YPOS = 160f;
        private const int MAX_SHOW_NUM = 3; //最多能同时存在的toast

        private void Awake()
        {
            _Singleton = this;
            // Kept across scene loads so queued requests are still processed after a scene change.
            DontDestroyOnLoad(gameObject);
        }
        private void Update()
        {
            CheckToastQueue();
        }

        private void CheckToastQueue()
        {
            if (ShowQueue.Count == 0)
            {
                // With nothing tracked, nothing is sliding, so the flag is also cleared here.
                isMoveUping = false;
            }

            if (isMoveUping)
            {
                return;
            }

            if (ToastMgr.Singleton == null)
            {
                return;
            }

            if (ToastMgr.Singleton.MsgQueue == null || ToastMgr.Singleton.MsgQueue.Count == 0)
            {
                return;
            }

            initToast();
        }

        /// <summary>
        /// 展示提示
        /// </summary>
        public void initToast()
        {
            // If the prefab or panel root is missing, the request has not been dequeued yet, so it
            // is tried again next frame.
            GameObject go = initPrefab(PATH);
            if (go == null)
            {
                return;
            }

            Toast toast = go.GetComponent<Toast>();

            // Entries must hold boxed floats under these keys; unboxing any other numeric type
            // with a float cast throws InvalidCastException.
            Hashtable toastInfo = ToastMgr.Singleton.MsgQueue.Dequeue();

            toast.Init((string)toastInfo[Toast.KEY_MSG], (float)toastInfo[Toast.KEY_RATIO], (float)toastInfo[Toast.KEY_YPOS], (float)toastInfo[Toast.KEY_SHOWTIME], () =>
            {
                // Runs when the toast's show time ends and removes it from tracking.
                if (ShowQueue.Count > 0)
                {
                    ShowQueue.Remove(toast);
                }
            });

            // Existing toasts move up by the new toast's measured height before it is added.
            CheckShowQueue(toast.Msg, toast.BGHeight);

            //默认TOAST计算BG高度（UI会改变BG高度）
            if ((float)toastInfo[Toast.KEY_RATIO] == DEFAULT_RATIO)
            {
                // Only requests whose ratio is exactly 0.2f are tracked, stacked and capped.
                // Toasts with other ratios are shown but never moved, and DestoryToast does not
                // clear them.
                ShowQueue.Add(toast);
                // A fourth tracked toast evicts and destroys the oldest one, at index 0.
                if (ShowQueue.Count > MAX_SHOW_NUM)
                {
                    Toast t = ShowQueue[0];
                    ShowQueue.RemoveAt(0);
                    if (t != null)
                        Destroy(t.gameObject);
                }
            }

            go.gameObject.SetActive(true);
        }

        /// <summary>
        /// 检查是否在显示列表里已有相同内容
        /// </summary>
        private void CheckShowQueue(string msg, float height)
        {
            if (string.IsNullOrEmpty(msg))
            {
                return;
            }

            int? index = null;
            //防止列表里面的toast被destory后，removeAt得到空对象
            for (int i = ShowQueue.Count - 1; i >= 0; i--)
            {
                // The loop runs backward so RemoveAt does not skip the next entry. Destroyed
                // toasts compare equal to null in Unity and are removed, along with any that have
                // an empty message.
                if (ShowQueue[i] == null)
                {
                    ShowQueue.RemoveAt(i);
                    continue;
                }

                if (string.IsNullOrEmpty(ShowQueue[i].Msg))
                {
                    ShowQueue.RemoveAt(i);
                    continue;
                }
            }

            for (int i = 0; i < ShowQueue.Count; i++)
            {
                // Only the first toast with the same text is found.
                if (ShowQueue[i].Msg == msg)
                {
                    index = i;
                    break;
                }
            }

            if (index != null)
            {
                for (int i = 0; i < ShowQueue.Count; i++)
                {
                    // Only toasts after the duplicate slide up. For [A,B,C] and a new B, C moves,
                    // the old B is destroyed, and the list becomes [A,C] before the new B is
                    // appended.
                    if (i > index && ShowQueue[i] != null)
                    {
                        isMoveUping = true;
                        // Only the last entry's completion clears the flag. If the duplicate is
                        // itself the last entry, nothing slides and the flag stays false.
                        if (i == ShowQueue.Count - 1)
                        {
                            ShowQueue[i].Up(() =>
                            {
                                isMoveUping = false;
                            }, height);
                        }
                        else
                        {
                            ShowQueue[i].Up(null, height);
                        }

                    }
                }

                if (ShowQueue[index.Value].gameObject != null)
                {
                    Destroy(ShowQueue[index.Value].gameObject);
                }
                ShowQueue.RemoveAt(index.Value);
            }
            else
            {
                for (int i = 0; i < ShowQueue.Count; i++)
                {
                    if (ShowQueue[i] != null)
                    {
                        // Every tracked toast slides up by the new height, and the last one's
                        // completion clears the flag about 0.2 s later.
                        isMoveUping = true;
                        if (i == ShowQueue.Count - 1)
                        {
                            ShowQueue[i].Up(() =>
                            {
                                isMoveUping = false;
                            }, height);
                        }
                        else
                        {
                            ShowQueue[i].Up(null, height);
                        }
                    }
                }
            }
        }
        private GameObject initPrefab(string path)
        {
            // Loaded by asset name and folder through ResourcesComponent each time a toast is
            // created.
            GameObject prefab = Game.Scene.GetComponent<ResourcesComponent>().GetAsset<GameObject>("Toast", "Prefabs/UIPanel/");
            if (prefab == null)
            {
                return null;
            }

            GameObject go =  GameObject.Instantiate(prefab);
     
            try
            {
                RectTransform root = UIViewManager.Instance.GetPanelRoot();
                if (root == null)
                {
                    Destroy(go);
                    return null;
                }

                // SetParent keeps the world position, so local position, scale and size are copied
                // back from the prefab afterwards. Making it the last sibling draws it above the
                // other panels.
                go.transform.SetParent(root.transform);
                go.transform.SetAsLastSibling();
                go.transform.localPosition = prefab.transform.localPosition;
                go.transform.localScale = prefab.transform.localScale;
                go.GetComponent<RectTransform>().sizeDelta = prefab.GetComponent<RectTransform>().sizeDelta;
            }
            catch (Exception e)
            {
                // The request is not dequeued yet, so it stays queued and is retried next frame.
                Log.Exp("ToastCheck| initPrefab exp",e);
                return null;
            }

            return go;
        }

        /// <summary>
        /// 删除提示
        /// </summary>
        public void DestoryToast()
        {
            try
            {
                if (ShowQueue == null || ShowQueue.Count <= 0)
                {
                    return;
                }
                // Only tracked toasts are destroyed; toasts that were never added to ShowQueue
                // stay until their own timer ends.
                for (int i = ShowQueue.Count - 1; i >= 0; i--)
                {
                    if (ShowQueue[i] != null && ShowQueue[i].gameObject != null)
                    {
                        GameObject.Destroy(ShowQueue[i].gameObject);
                    }
                }

                ShowQueue.Clear();
            }catch(Exception e){
                Log.Exp("DestoryToast error",e);
            }

        }
    }
}
