// Part of the stand-in for the Unity engine: Canvas, RenderMode, CanvasGroup.
namespace UnityEngine
{
    public enum RenderMode
    {
        ScreenSpaceOverlay = 0,
        ScreenSpaceCamera = 1,
        WorldSpace = 2
    }

    /// <summary>
    /// A root screen-space canvas sizes its RectTransform to the screen divided by its scale factor, as
    /// the engine does. willRenderCanvases is raised at the end of every frame (the graphics rebuild then).
    /// </summary>
    [DisallowMultipleComponent]
    [RequireComponent(typeof(RectTransform))]
    public sealed partial class Canvas : Behaviour
    {
        public delegate void WillRenderCanvases();

        public static event WillRenderCanvases willRenderCanvases;

        static Canvas()
        {
            EngineLoop.AfterFrame += SendWillRenderCanvases;
        }

        private float m_ScaleFactor = 1f;

        public RenderMode renderMode;
        public bool pixelPerfect;
        public float referencePixelsPerUnit = 100f;

        public float scaleFactor
        {
            get { return isRootCanvas ? m_ScaleFactor : rootCanvas.scaleFactor; }
            set
            {
                m_ScaleFactor = value;
                if (!isRootCanvas || renderMode == RenderMode.WorldSpace || value <= 0f) return;
                var rt = GetComponent<RectTransform>();
                if (rt == null) return;
                rt.anchorMin = Vector2.zero;
                rt.anchorMax = Vector2.zero;
                // The rect follows the screen only when scaleFactor is set, so a later screen
                // resize leaves it at the old size until something sets scaleFactor again, unlike
                // Unity, which keeps a root canvas sized to the screen.
                rt.sizeDelta = new Vector2(Screen.width / value, Screen.height / value);
            }
        }

        public bool isRootCanvas
        {
            get
            {
                for (var t = transform.parent; t != null; t = t.parent)
                    if (t.GetComponent<Canvas>() != null) return false;
                return true;
            }
        }

        public Canvas rootCanvas
        {
            get
            {
                Canvas root = this;
                for (var t = transform.parent; t != null; t = t.parent)
                {
                    var c = t.GetComponent<Canvas>();
                    if (c != null) root = c;
                }
                return root;
            }
        }

        public static void ForceUpdateCanvases()
        {
            SendWillRenderCanvases();
        }

        internal static void SendWillRenderCanvases()
        {
            UI.CanvasUpdateRegistry.PerformUpdate();
            willRenderCanvases?.Invoke();
        }
    }

    public sealed partial class CanvasGroup : Behaviour
    {
        public float alpha = 1f;
        public bool interactable = true;
    }
}
