/*
 * Sends key presses to the handler registered most recently for that key. Regist creates one
 * listener GameObject carrying this component; its Update checks for Escape each frame and calls
 * Handle. Handlers are stored per key by id, and each gets a rising Index. Handle first drops
 * entries whose GameObject is gone, then runs only the one with the highest Index.
 */
using Brivolio;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace ETModel
{
    [LuaCallCS]
    public class HelperKeyEvent : MonoBehaviour
    {
        private static GameObject KeyListenObj = null;
        private static Dictionary<KeyCode, Dictionary<string, ObjectKeyEvent>> mKeyHandleDic = new Dictionary<KeyCode, Dictionary<string, ObjectKeyEvent>>();
        /// <summary>
        /// Raised before each registration, so later registrations rank higher: the first Regist
        /// gets 1, the second 2, and Handle picks 2.
        /// </summary>
        private static int index = 0;

        void Update()
        {
            if(Input.GetKeyUp(KeyCode.Escape))
            {
                HelperKeyEvent.Handle(KeyCode.Escape);
            }
        }

        #region 添加监听
        static void CreateListen()
        {
            if (KeyListenObj != null)
                return;
            KeyListenObj = new GameObject("KeyEventListen");
            KeyListenObj.AddComponent<HelperKeyEvent>();
        }

        public static void Regist(GameObject obj, string id, KeyCode key, Action callFun)
        {
            CreateListen();
            index++;
            ObjectKeyEvent o = new ObjectKeyEvent(obj, key, callFun,index,id);

            if (!mKeyHandleDic.ContainsKey(key))
            {
                var newHandleDic = new Dictionary<string, ObjectKeyEvent>();
                newHandleDic.Add(o.ID, o);
                mKeyHandleDic.Add(key, newHandleDic);
            }
            else
            {
                // Replacing the entry gives this id the new, higher Index, which moves it back to
                // the top.
                if (mKeyHandleDic[key].ContainsKey(o.ID))
                {
                    mKeyHandleDic[key].Remove(o.ID);
                    mKeyHandleDic[key].Add(o.ID, o);
                }
                else
                    mKeyHandleDic[key].Add(o.ID, o);
            }
        }
        #endregion
        public static void Remove(string id, KeyCode key)
        {
            if (!mKeyHandleDic.ContainsKey(key))
            {
                return;
            }
            if (mKeyHandleDic[key].ContainsKey(id))
            {               
                mKeyHandleDic[key].Remove(id);
            }           
        }
        #region 执行

        public static void Handle(KeyCode code)
        { 
            if (!mKeyHandleDic.ContainsKey(code))
            {
                return;
            }
            var removeKeys = new List<ObjectKeyEvent>();
            foreach (var oc in mKeyHandleDic[code].Values)
            {
                // Unity's null check also counts destroyed GameObjects as null. Entries are
                // collected first because a dictionary cannot be changed while it is being
                // enumerated.
                if (oc.obj == null)
                {
                    removeKeys.Add(oc);
                }
            }
            foreach (var i in removeKeys)
            {
                mKeyHandleDic[code].Remove(i.ID);
            }


            // Newest first. If nothing is left, FirstOrDefault gives a default pair with a null
            // Value, so no handler runs.
            var subDic = mKeyHandleDic[code].OrderByDescending(a => a.Value.Index);
            if (subDic.FirstOrDefault().Value != null)
            {
               // Only one handler fires per call. Older ones stay registered and take over once
               // the newer one is removed or its object is destroyed.
               subDic.FirstOrDefault().Value.handle();
            }          
        }

        public class ObjectKeyEvent
        {
            public string ID = "";

            public ObjectKeyEvent()
            {

            }
            /// <summary>
            /// Registration order used by Handle; the highest value wins.
            /// </summary>
            public int Index;
            public GameObject obj;
            public KeyCode code;
            public Action handle;
            public ObjectKeyEvent(GameObject obj, KeyCode code, Action handle,int index,string id)
            {
                this.ID = id;
                this.obj = obj;
                this.code = code;   
                this.handle = handle;
                this.Index = index;
            }
        }



        #endregion
    }
}
