// Part of the stand-in for the Unity engine: UnityEngine.UI.ScrollRect, moved by drag events.
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    /// <summary>
    /// A drag moves the content by the pointer delta on the allowed axes and raises onValueChanged
    /// with the normalized position. There is no inertia and no elastic pull-back.
    /// </summary>
    public partial class ScrollRect : UIBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
    {
        public class ScrollRectEvent : UnityEvent<Vector2> { }
        [SerializeField] private RectTransform m_Content;
        [SerializeField] private RectTransform m_Viewport;
        [SerializeField] private bool m_Horizontal = true;
        [SerializeField] private bool m_Vertical = true;
        [SerializeField] private ScrollRectEvent m_OnValueChanged = new ScrollRectEvent();

        public RectTransform content { get { return m_Content; } set { m_Content = value; } }
        public RectTransform viewport { get { return m_Viewport; } set { m_Viewport = value; } }
        public bool horizontal { get { return m_Horizontal; } set { m_Horizontal = value; } }
        public bool vertical { get { return m_Vertical; } set { m_Vertical = value; } }
        public ScrollRectEvent onValueChanged { get { return m_OnValueChanged; } set { m_OnValueChanged = value; } }
        protected RectTransform viewRect { get { return m_Viewport != null ? m_Viewport : (RectTransform)transform; } }

        public virtual void OnBeginDrag(PointerEventData eventData) { }
        public virtual void OnEndDrag(PointerEventData eventData) { }

        public virtual void OnDrag(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left || !IsActive() || m_Content == null) return;
            SetContentAnchoredPosition(m_Content.anchoredPosition + eventData.delta);
        }

        protected virtual void SetContentAnchoredPosition(Vector2 position)
        {
            Vector2 old = m_Content.anchoredPosition;
            if (!m_Horizontal) position.x = old.x;
            if (!m_Vertical) position.y = old.y;
            if (position == old) return;
            m_Content.anchoredPosition = position;
            m_OnValueChanged.Invoke(normalizedPosition);
        }

        /// <summary>0 when the content start is at the view start, 1 when its end is at the view end.</summary>
        public Vector2 normalizedPosition
        {
            get
            {
                Vector3[] v = new Vector3[4], c = new Vector3[4];
                viewRect.GetWorldCorners(v);
                m_Content.GetWorldCorners(c);
                return new Vector2(Normalized(v[0].x, v[2].x, c[0].x, c[2].x), Normalized(v[0].y, v[2].y, c[0].y, c[2].y));
            }
        }

        private static float Normalized(float viewMin, float viewMax, float contentMin, float contentMax)
        {
            float range = (contentMax - contentMin) - (viewMax - viewMin);
            if (Mathf.Abs(range) < 0.01f) return viewMin > contentMin ? 1f : 0f;
            return (viewMin - contentMin) / range;
        }
    }
}
