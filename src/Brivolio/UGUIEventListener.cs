/*
 * Wraps the UGUI EventTrigger callbacks in public delegate fields that callers assign, and adds
 * long-press detection. Get fetches or adds the listener on an object. OnPointerDown records the
 * press time and clears the long-press flag. Update then checks the elapsed time every frame, and
 * once it passes DurationThreshold it fires OnLongPress once. After a long press, the next click
 * is suppressed. Pointer up or exit ends the press, and OnPressUpdate reports the elapsed seconds
 * each frame while the press lasts.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace Brivolio
{
    [LuaCallCS]
    public class UGUIEventListener : EventTrigger
    {
        public PointerDelegate onClick;
        /// <summary>
        /// Unlike onClick, this fires whatever the touch count.
        /// </summary>
        public PointerDelegate onMorePointClick;
        public PointerDelegate onEnter;
        public PointerDelegate onExit;
        public PointerDelegate onDown;
        public PointerDelegate onUp;
        public PointerDelegate onStartDrag;
        public PointerDelegate onDrag;
        public PointerDelegate onEndDrag;
        public BaseDelegate onSelect;
        public BaseDelegate onUpdateSelect;
        /// <summary>
        /// Filled in Awake; a RectTransform is added if the object has none.
        /// </summary>
        public RectTransform ReTr;

        public delegate void PointerDelegate(UGUIEventListener go, PointerEventData eventData = null);

        public delegate void BaseDelegate(UGUIEventListener go, BaseEventData eventData = null);



        /// <summary>
        /// True from OnPointerDown until OnPointerUp or OnPointerExit; Update only times the press
        /// while this is set.
        /// </summary>
        private bool _isPointerDown = false;
        /// <summary>
        /// Reset only by OnPointerDown, so after a long press it stays true and blocks clicks until
        /// the next press.
        /// </summary>
        private bool _longPressTriggered = false;
        private float _timePressStarted;

        [Tooltip("How long must pointer be down on this object to trigger a long press")]
        public float DurationThreshold = 1.0f;

        public event System.Action<UGUIEventListener> OnLongPress;

        //当按住物体时拿到按压时间
        public event System.Action<UGUIEventListener, float> OnPressUpdate;

        void Awake()
        {
            ReTr = GetComponent<RectTransform>();
            if (ReTr == null)
            {
                ReTr = gameObject.AddComponent<RectTransform>();
            }
        }
        public static UGUIEventListener Get(GameObject go)
        {
            // Returns the existing listener if present, so repeated calls never add a second one.
            UGUIEventListener listener = go.GetComponent<UGUIEventListener>();
            if (listener == null)
            {
                listener = go.AddComponent<UGUIEventListener>();
            }
            return listener;
        }

        public static UGUIEventListener Get(Transform tr)
        {
            UGUIEventListener listener = tr.gameObject.GetComponent<UGUIEventListener>();
            if (listener == null)
            {
                listener = tr.gameObject.AddComponent<UGUIEventListener>();
            }
            return listener;
        }

        public static UGUIEventListener Get(MonoBehaviour mono)
        {
            UGUIEventListener listener = mono.GetComponent<UGUIEventListener>();
            if (listener == null)
            {
                listener = mono.gameObject.AddComponent<UGUIEventListener>();
            }
            return listener;
        }

        void Update()
        {
            if (_isPointerDown && !_longPressTriggered)
            {
                // Strict comparison: with a threshold of 1.0 and a press at t=5.0, nothing fires
                // at t=6.0; it fires at t=6.02, where 1.02 > 1.0.
                if (Time.time - _timePressStarted > DurationThreshold)
                {
                    _longPressTriggered = true;
                    if (OnLongPress != null)
                        OnLongPress(this);
                }
            }
            // Runs on every frame of the press, including frames after the long press has fired.
            if (_isPointerDown)
            {
                if (OnPressUpdate != null)
                    OnPressUpdate(this, Time.time - _timePressStarted);
            }
        }



        /// <summary>
        /// Called when there is a click event
        /// </summary>
        /// <param name="eventData"></param>
        public override void OnPointerClick(PointerEventData eventData)
        {
            // A press that already raised OnLongPress produces no click callbacks.
            if (_longPressTriggered)
            {
                return;
            }

            // Input.touchCount is 0 with a mouse, so mouse clicks pass; a multi-touch click skips
            // onClick but still reaches onMorePointClick.
            if (onClick != null && Input.touchCount <= 1)
            {
                onClick(this, eventData);
            }

            if (onMorePointClick != null)
            {
                onMorePointClick(this, eventData);
            }
        }

        public override void OnPointerDown(PointerEventData eventData)
        {
            // Restarts the long-press timer on each new press.
            _timePressStarted = Time.time;
            _isPointerDown = true;
            _longPressTriggered = false;

            if (onDown != null)
            {
                onDown(this, eventData);
            }
        }

        public override void OnPointerUp(PointerEventData eventData)
        {
            _isPointerDown = false;

            if (onUp != null)
            {
                onUp(this, eventData);
            }
        }

        public override void OnPointerEnter(PointerEventData eventData)
        {
            if (onEnter != null)
            {
                onEnter(this, eventData);
            }
        }

        public override void OnPointerExit(PointerEventData eventData)
        {
            // Leaving the object ends the press, so Update stops timing and OnPressUpdate stops; a
            // long press already fired stays flagged.
            _isPointerDown = false;

            if (onExit != null)
            {
                onExit(this, eventData);
            }
        }

        public override void OnBeginDrag(PointerEventData eventData)
        {
            if (onStartDrag != null)
            {
                onStartDrag(this, eventData);
            }
        }

        public override void OnDrag(PointerEventData eventData)
        {
            if (onDrag != null)
            {
                onDrag(this, eventData);
            }
        }

        public override void OnEndDrag(PointerEventData eventData)
        {
            if (onEndDrag != null)
            {
                onEndDrag(this, eventData);
            }
        }

        public override void OnSelect(BaseEventData eventData)
        {
            if (onSelect != null)
            {
                onSelect(this, eventData);
            }
        }

        public override void OnUpdateSelected(BaseEventData eventData)
        {
            if (onUpdateSelect != null)
            {
                onUpdateSelect(this, eventData);
            }
        }

    }
}
