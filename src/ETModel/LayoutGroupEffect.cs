/*
 * Reveals a list of transforms one at a time. PlayEffect hides them, then a coroutine shows each
 * one after DelayTime seconds, plays its Animation if it has one, and finally invokes a callback.
 * Items are hidden through SetActiveself when delaySetActiveTrue is set, and through zero scale
 * when the object has a LayoutGroup. Revealing and OnDisable undo exactly those two changes. The
 * finished flag, shared with OnDisable, lets an interrupted run put every item back in its shown
 * state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace ETModel
{
    public class LayoutGroupEffect : MonoBehaviour
    {
        /// <summary>
        /// 延遲該物件的故事時間
        /// </summary>
        public float DelayTime = 0.2f;
        /// <summary>
        /// 延遲該item的active = true
        /// </summary>
        [SerializeField]
        private bool delaySetActiveTrue;

        [SerializeField]
        private List<Transform> objList = new List<Transform>();

        [SerializeField]
        private bool finished;

        /// <summary>
        /// Holds the index of the last revealed item, not a count.
        /// </summary>
        private int finisheCount;

        private bool hasGrid;

        private void Awake()
        {
            // Checked once in Awake, so a LayoutGroup added later does not turn on scale hiding.
            hasGrid = gameObject.GetComponent<LayoutGroup>() != null;
        }

        [ContextMenu("PlayEffect")]
        public void PlayEffect(System.Action callback, List<Transform> tweenList)
        {
            // A coroutine cannot start on an inactive object, so the call does nothing and the
            // callback never runs.
            if(!this.gameObject.activeInHierarchy)
            {
                return;
            }
            objList = new List<Transform>();
            if(tweenList != null)
            {
                // The caller's list is used by reference, so changes the caller makes to it during
                // the effect change what the coroutine reveals.
                objList = tweenList;
            }
            else
            {
                for (int i = 0; i < transform.childCount; i++)
                {
                    if(delaySetActiveTrue)
                    {
                        // With delaySetActiveTrue, children that are already inactive are left
                        // out, so the effect never turns them on.
                        if(transform.GetChild(i).gameObject.activeSelf)
                        {
                            objList.Add(transform.GetChild(i));
                        }
                    }
                    else
                    {
                        objList.Add(transform.GetChild(i));
                    }
                }
            }
            for (int i = 0; i < objList.Count; i++)
            {
                if (delaySetActiveTrue)
                {
                    objList[i].gameObject.SetActiveself(false);
                }
                //隱藏scale，避免放射狀堆疊
                if (hasGrid)
                {
                    objList[i].transform.localScale = Vector3.zero;
                }
            }
            finished = false;
            finisheCount = 0;
            StartCoroutine(start(callback));
        }

        private void OnDisable()
        {
            // If the GameObject is deactivated mid-effect, Unity stops the coroutine and the
            // callback is not invoked. Restoring active state and scale here keeps items from
            // staying hidden.
            if(!finished)
            {
                if (objList != null)
                {
                    for (int i = 0; i < objList.Count; i++)
                    {
                        if (delaySetActiveTrue)
                        {
                            objList[i].gameObject.SetActiveself(true);
                        }
                        if (hasGrid)
                        {
                            objList[i].transform.localScale = Vector3.one;
                        }
                    }
                }
            }
        }

        private IEnumerator start(System.Action cb)
        {
            for (int i = 0; i < objList.Count; i++)
            {
                // The wait comes before each item, so the first item appears after DelayTime. With
                // 5 items and 0.2 s, the last appears after about 1 s.
                yield return new WaitForSeconds(DelayTime);
                // Checked again after the wait because the list may have shrunk in the meantime.
                if (i < objList.Count)
                {
                    if (delaySetActiveTrue)
                    {
                        objList[i].gameObject.SetActiveself(true);
                    }
                    if (hasGrid)
                    {
                        objList[i].transform.localScale = Vector3.one;
                    }
                    finisheCount = i;
                    Animation a = objList[i].gameObject.GetComponent<Animation>();
                    if (a != null)
                    {
                        a.Play();
                    }
                }
            }
            // One extra frame passes before finished is set and the callback runs.
            yield return null;
            finished = true;
            if(cb != null)
            {
                cb();
            }
            yield return null;
        }

    }
}
