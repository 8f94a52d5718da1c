// Part of the stand-in for the Unity engine: CanvasScaler sets the root canvas scale factor from the screen.
using System;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [RequireComponent(typeof(Canvas))]
    [ExecuteInEditMode]
    [DisallowMultipleComponent]
    public partial class CanvasScaler : UIBehaviour
    {
        public enum ScaleMode { ConstantPixelSize, ScaleWithScreenSize, ConstantPhysicalSize }

        public enum ScreenMatchMode { MatchWidthOrHeight = 0, Expand = 1, Shrink = 2 }

        public ScaleMode uiScaleMode = ScaleMode.ConstantPixelSize;
        public float referencePixelsPerUnit = 100f;
        public float scaleFactor = 1f;
        public Vector2 referenceResolution = new Vector2(800, 600);
        public ScreenMatchMode screenMatchMode = ScreenMatchMode.MatchWidthOrHeight;
        [Range(0f, 1f)] public float matchWidthOrHeight;

        protected override void OnEnable()
        {
            base.OnEnable();
            Handle();
        }

        protected virtual void Update()
        {
            Handle();
        }

        protected virtual void Handle()
        {
            var canvas = GetComponent<Canvas>();
            // World-space canvases are left untouched, unlike Unity, which sets their scale factor
            // from dynamic pixels per unit.
            if (canvas == null || !canvas.isRootCanvas || canvas.renderMode == RenderMode.WorldSpace)
                return;
            // ConstantPhysicalSize is not worked out from the screen DPI here, unlike Unity; it
            // keeps this plain scaleFactor, as ConstantPixelSize does.
            float s = scaleFactor;
            if (uiScaleMode == ScaleMode.ScaleWithScreenSize)
            {
                float w = Screen.width / referenceResolution.x, h = Screen.height / referenceResolution.y;
                switch (screenMatchMode)
                {
                    case ScreenMatchMode.MatchWidthOrHeight:
                        // Blended in log space, so a match of 0.5 between x2 and x0.5 gives x1.
                        s = (float)Math.Pow(2, Mathf.Lerp((float)Math.Log(w, 2), (float)Math.Log(h, 2), matchWidthOrHeight));
                        break;
                    case ScreenMatchMode.Expand:
                        s = Mathf.Min(w, h);
                        break;
                    case ScreenMatchMode.Shrink:
                        s = Mathf.Max(w, h);
                        break;
                }
            }
            canvas.scaleFactor = s;
            canvas.referencePixelsPerUnit = referencePixelsPerUnit;
        }
    }
}
