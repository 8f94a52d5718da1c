/*
 * Defines the hook a looping scroll list calls to fill an item at a given index, with two
 * implementations: one forwards the item and index to a settable callback, the other finds the
 * item's bound refer object and passes it the index and the matching list entry.
 */
using System;
using System.Collections.Generic;

namespace ETModel
{
    #region 空实现，将数据传出去
    public abstract class LoopScrollDataSource
    {
        public abstract void ProvideData(UnityEngine.Transform transform, int idx);
    }
    /// <summary>
    /// 通过索引号发送出去
    /// </summary>
    [Brivolio.LuaCallCS]
    public class LoopScrollSendIndexSource : LoopScrollDataSource
    {
        /// <summary>
        /// Private constructor leaves this as the only instance, so every list using it shares one
        /// ScrollToIndexEvent.
        /// </summary>
        public static readonly LoopScrollSendIndexSource Instance = new LoopScrollSendIndexSource();
        public System.Action<UnityEngine.Transform, int> ScrollToIndexEvent;

        private LoopScrollSendIndexSource()
        {
        }

        public override void ProvideData(UnityEngine.Transform transform, int idx)
        {
            if (transform == null)
            {
                Log.Error($"ProvideData error:transform is null, idx = {idx}");
            return;
            }
            // With no subscriber the call does nothing.
            if (ScrollToIndexEvent != null)
            {
                ScrollToIndexEvent(transform, idx);
            }
        }
    }

    #endregion

    #region 数组实现，数据传入
    /// <summary>
    /// 用数组填充循环组件
    /// </summary>
    public class LoopScrollArraySource<T, K> : LoopScrollDataSource where K : UIBaseRefer, new()
    {
        private Dictionary<UnityEngine.Transform, UIReferConfig> trans2Refer = new Dictionary<UnityEngine.Transform, UIReferConfig>();
        private List<T> objectsToFill;
        private Type itemType;
        public LoopScrollArraySource(List<T> objectsToFill,Type type)
        {
            this.objectsToFill = objectsToFill;
            this.itemType = type;
        }

        public override void ProvideData(UnityEngine.Transform transform, int idx)
        {
            if (transform == null)
            {
                Log.Error($"ProvideData error:transform is null, idx = {idx}");
                return;
            }
            // The item prefab needs a UIReferConfig with an entry keyed itemRef; if either is
            // missing the error is logged and the item stays unfilled.
            var itemSetter = transform.GetComponent<UIReferConfig>();
            if(itemSetter != null)
            {
                var itemRefer = itemSetter.Get("itemRef");
                if (itemRefer != null)
                {
                    UIBaseRefer uiRefer = itemRefer.refer;
                    // The first time an item is filled its refer is created as a K, given itemType
                    // and bound, so later fills of that reused item reuse the same refer.
                    if (uiRefer == null)
                    {
                        uiRefer = new K();
                        uiRefer.baseReferType = itemType;
                        itemRefer.Bind(uiRefer);
                    }

                    uiRefer.ScrollCellIndex(idx);
                    // idx indexes objectsToFill directly, so the list must hold at least as many
                    // entries as the scroll's item count.
                    if (objectsToFill != null)
                        uiRefer.ScrollCellContent(objectsToFill[idx]);
                }
                else
                {
                    Log.Error("item的referKey必须为 itemRef，或是没有添加itemRef引用！");
                }
            }
            else
            {
                Log.Error("UIReferConfig没找到，prefab是否没有添加该组件？");
            }
        }
    }
    #endregion
}
