// Part of the stand-in for the Unity engine: Mask and RectMask2D (clipping is not drawn).
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [DisallowMultipleComponent]
    [RequireComponent(typeof(RectTransform))]
    public partial class Mask : UIBehaviour
    {
        [SerializeField] private bool m_ShowMaskGraphic = true;

        public bool showMaskGraphic
        {
            get { return m_ShowMaskGraphic; }
            // Only stores the flag; Unity also marks the graphic's material dirty.
            set { m_ShowMaskGraphic = value; }
        }

        public RectTransform rectTransform => GetComponent<RectTransform>();
        public Graphic graphic => GetComponent<Graphic>();
    }

    [DisallowMultipleComponent]
    [RequireComponent(typeof(RectTransform))]
    public partial class RectMask2D : UIBehaviour
    {
        public RectTransform rectTransform => GetComponent<RectTransform>();
        public Rect canvasRect => rectTransform.rect;
    }
}
