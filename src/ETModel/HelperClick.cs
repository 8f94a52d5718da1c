/*
 * Routes UI clicks to per-object callbacks with stored arguments. AddOnClickEvent records the
 * arguments for a GameObject in a dictionary and registers the action under the "OnClicked" event
 * name on that object. On UI objects it also turns on listening in a UGUIOnClick component, which
 * calls OnClicked from its Update after a pointer click. OnClicked then runs the object's
 * "OnClicked" callbacks with the stored arguments. RemoveOnClickEvent undoes both steps, and
 * OnDispose only empties the dictionary.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using Sunyou;


namespace ETModel
{

    public class HelperClick : Singleton<HelperClick>
    {

        /// <summary>
        /// Holds one argument array per object; OnClicked dispatches only for objects that have an
        /// entry here.
        /// </summary>
        private Dictionary<GameObject, object[]> mActionVarsDic = new Dictionary<GameObject, object[]>();

        private List<GameObject> mRemoveDic = new List<GameObject>();

        protected override void OnDispose()
        {
            mActionVarsDic.Clear();
        }

        public void AddOnClickEvent(GameObject obj, Action<object[]> action, params object[] vars)
        {
            if (obj == null)
                return;

            if (obj.transform is RectTransform)
            {
                obj.GetOrAdd<UGUIOnClick>().OnLinsten = true;
            }

            object[] objs = null;
            // Registering again on the same object replaces the old handler instead of adding a
            // second one: all existing "OnClicked" callbacks and the old arguments are dropped
            // first.
            if (mActionVarsDic.TryGetValue(obj, out objs))
            {
                obj.RemoveEventCallbackAll("OnClicked");
                mActionVarsDic.Remove(obj);
            }

            mActionVarsDic.Add(obj, vars);
            obj.AddEventCallback("OnClicked", action);
        }

        public bool RemoveOnClickEvent(GameObject obj)
        {
            if (obj == null)
                return true;

            if (obj.transform is RectTransform)
            {
                UGUIOnClick go= obj.GetComponent<UGUIOnClick>();
                if (go)
                    go.OnLinsten = false;
            }


            // Entries whose GameObject has been destroyed compare equal to null under Unity's
            // equality, so they are collected and removed here. The separate list is needed
            // because the dictionary can't be changed while it is being enumerated.
            mRemoveDic.Clear();
            foreach (var item in mActionVarsDic)
            {
                if (item.Key == null)
                {
                    mRemoveDic.Add(item.Key);
                }
            }
            for (int i = 0; i < mRemoveDic.Count; i++)
            {
                mActionVarsDic.Remove(mRemoveDic[i]);
            }

            object[] objs = null;
            if (mActionVarsDic.TryGetValue(obj, out objs))
            {
                obj.RemoveEventCallbackAll("OnClicked");
                mActionVarsDic.Remove(obj);
                return true;
            }

            // False means the object had no handler, while a null object is reported as success.
            return false;
        }

        public bool OnClicked(GameObject obj)
        {
            object[] objs = null;

            if (mActionVarsDic != null && mActionVarsDic.TryGetValue(obj, out objs))
            {
                obj.RunEventCallback("OnClicked", objs);
                return true;
            }

            return false;
        }

    }
}
