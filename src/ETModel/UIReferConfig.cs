/*
 * Keeps a serialized registry of MonoInject components keyed by name. After Unity deserializes the
 * list, entries without a component are dropped, empty keys take the component's name, and each
 * component gets a back-reference to this config. The surviving entries go into a dictionary, and
 * every lookup and iteration works on that dictionary only.
 */
using LuaInterface;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace ETModel
{
    [Serializable]
    public class MonoInjectData : IUIBaseData
    {
        public string key;
        public MonoInject val;

        /// <summary>
        /// Fills only an empty key, using the component's name; a key that is already set is kept.
        /// </summary>
        public void SetDefaultName()
        {
            if (string.IsNullOrEmpty(key) && val != null)
            {
                key = val.name;
            }
        }
    }

    public class UIReferConfig : MonoBehaviour, ISerializationCallbackReceiver
    {
        public List<MonoInjectData> dataMonoInject = new List<MonoInjectData>();
        
        private Dictionary<string, MonoInject> dictMonoInject = new Dictionary<string, MonoInject>();
                
        public MonoInject Get(string key)
        {
            // An unknown key returns null rather than throwing.
            if (!dictMonoInject.ContainsKey(key))
            {
                return null;
            }

            return dictMonoInject[key];
        }

        public void Foreach(System.Action<string, MonoInject> cb)
        {
            if (cb == null) return;
            foreach (var pair in dictMonoInject)
            {
                cb.Invoke(pair.Key, pair.Value);
            }
        }

        public UIBaseRefer GetRefer(string key)
        {
            var mono = Get(key);
            if (mono == null) return null;
            return mono.refer;
        }

        public void ClearRefer()
        {
            // Clears the refer on every registered component, but the components stay in the
            // dictionary and can still be found with Get.
            foreach (var pair in dictMonoInject)
                pair.Value.refer = null;
        }

        public void OnBeforeSerialize()
        {
        }

        public void OnAfterDeserialize()
        {
            dictMonoInject.Clear();

            foreach (var itr in dataMonoInject)
            {
                if (itr.val == null)
                    continue;
                if (string.IsNullOrEmpty(itr.key))
                    itr.key = itr.val.name;
                itr.val.config = this; //这里没办法进行赋值，因为Refer被序列化后不具有唯一标识符。
                // Dictionary.Add throws on a repeated key, so every key must be unique in the
                // list, including keys defaulted from component names.
                dictMonoInject.Add(itr.key, itr.val);
            }
        }
    }
}
