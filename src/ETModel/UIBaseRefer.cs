/*
 * Abstract base for UI reference objects: it holds the bound GameObject, its RectTransform, the
 * owning UIReferConfig and a Type, all marked NotInjectField. It requires Awake and offers empty,
 * overridable hooks for scroll cells, updates and destruction.
 */
using System;
using UnityEngine;


namespace ETModel
{
    public abstract class UIBaseRefer
    {
        [NotInjectField]
        public GameObject gameObject;
        [NotInjectField]
        public RectTransform rectTrans;
        [NotInjectField]
        public UIReferConfig config;

        [NotInjectField]
        public Type baseReferType;
        public abstract void Awake();

        public virtual void ScrollCellIndex(int index) { }
        public virtual void ScrollCellContent(object data) { }
        public virtual void OnFixedUpdate(float deltaTime) { }
        public virtual void OnUpdate(float deltaTime) { }
        public virtual void OnDestroy() { }
    }
}
