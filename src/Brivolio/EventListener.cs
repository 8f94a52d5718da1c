/*
 * Relays event-system callbacks on one GameObject to public delegate fields, so Lua code attaches
 * a handler by assigning a function instead of writing a component. Get finds or adds the
 * component, and each interface method then fires its matching field if one is set. The pointer,
 * select and update-select callbacks pass the GameObject, the drag callbacks pass the pointer
 * data, and submit passes the base event data.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace Brivolio
{
    /// <summary>
    /// Forwards the pointer, drag, select and submit events of its GameObject to delegate fields
    /// that Lua sets.
    /// </summary>
    [LuaCallCS]
    public class EventListener : MonoBehaviour, IPointerClickHandler, IPointerDownHandler, IPointerEnterHandler,
        IPointerExitHandler, IPointerUpHandler, IBeginDragHandler, IDragHandler, IEndDragHandler, ISelectHandler,
        IUpdateSelectedHandler, ISubmitHandler
    {
        public delegate void VoidDelegate(GameObject go);
        public delegate void PointerEventDelegate(PointerEventData eventData);
        public delegate void BaseEventDelegate(BaseEventData eventData);

        public VoidDelegate onClick;
        public VoidDelegate onDown;
        public VoidDelegate onEnter;
        public VoidDelegate onExit;
        public VoidDelegate onUp;
        public VoidDelegate onSelect;
        public VoidDelegate onUpdateSelect;
        public VoidDelegate onTriggerEnter;
        public VoidDelegate onTriggerStay;
        public VoidDelegate onTriggerExit;
        public VoidDelegate onCollisionEnter;
        public VoidDelegate onCollisionStay;
        public VoidDelegate onCollisionExit;
        public PointerEventDelegate onBeginDrag;
        public PointerEventDelegate onDrag;
        public PointerEventDelegate onEndDrag;
        public BaseEventDelegate onSubmit;

        /// <summary>
        /// Calling Get twice on one object yields the same component, so assigning onClick a second
        /// time replaces the first handler instead of adding a second listener.
        /// </summary>
        public static EventListener Get(GameObject go)
        {
            EventListener listener = go.GetComponent<EventListener>();
            if (listener == null)
            {
                listener = go.AddComponent<EventListener>();
            }
            return listener;
        }

        /// <summary>
        /// The ?. test makes an unset field a no-op; the event data is dropped here and only the
        /// GameObject reaches the handler.
        /// </summary>
        public void OnPointerClick(PointerEventData eventData) { onClick?.Invoke(gameObject); }
        public void OnPointerDown(PointerEventData eventData) { onDown?.Invoke(gameObject); }
        public void OnPointerEnter(PointerEventData eventData) { onEnter?.Invoke(gameObject); }
        public void OnPointerExit(PointerEventData eventData) { onExit?.Invoke(gameObject); }
        public void OnPointerUp(PointerEventData eventData) { onUp?.Invoke(gameObject); }
        /// <summary>
        /// Drag handlers get the full PointerEventData, which carries the positions and deltas that
        /// the GameObject alone cannot give.
        /// </summary>
        public void OnBeginDrag(PointerEventData eventData) { onBeginDrag?.Invoke(eventData); }
        public void OnDrag(PointerEventData eventData) { onDrag?.Invoke(eventData); }
        public void OnEndDrag(PointerEventData eventData) { onEndDrag?.Invoke(eventData); }
        public void OnSelect(BaseEventData eventData) { onSelect?.Invoke(gameObject); }
        public void OnUpdateSelected(BaseEventData eventData) { onUpdateSelect?.Invoke(gameObject); }
        /// <summary>
        /// Submit hands over BaseEventData rather than the GameObject, unlike select and
        /// update-select.
        /// </summary>
        public void OnSubmit(BaseEventData eventData) { onSubmit?.Invoke(eventData); }
    }
}
