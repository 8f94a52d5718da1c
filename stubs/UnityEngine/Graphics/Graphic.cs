// Part of the stand-in for the Unity engine: UnityEngine.UI.Graphic, its rebuild and IMeshModifier.
using System;
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public interface IMeshModifier
    {
        [Obsolete("use IMeshModifier.ModifyMesh (VertexHelper verts) instead", false)]
        void ModifyMesh(Mesh mesh);
        void ModifyMesh(VertexHelper verts);
    }

    /// <summary>
    /// A dirty graphic is rebuilt when the canvases are about to render (Canvas.willRenderCanvases, raised
    /// at the end of each frame or by Canvas.ForceUpdateCanvases): OnPopulateMesh fills a VertexHelper,
    /// every enabled IMeshModifier on the GameObject changes it, and the result goes to the CanvasRenderer.
    /// </summary>
    [DisallowMultipleComponent]
    [RequireComponent(typeof(CanvasRenderer))]
    [RequireComponent(typeof(RectTransform))]
    public abstract partial class Graphic : UIBehaviour
    {
        private static readonly List<Graphic> s_Dirty = new List<Graphic>();
        private static Material s_DefaultUI;

        static Graphic()
        {
            Canvas.willRenderCanvases += RebuildDirty;
        }

        [SerializeField] protected Material m_Material;
        [SerializeField] private Color m_Color = Color.white;

        private RectTransform m_RectTransform;
        private CanvasRenderer m_CanvasRenderer;
        private bool m_VertsDirty;
        private bool m_MaterialDirty;

        public static Material defaultGraphicMaterial
        {
            get { return s_DefaultUI ?? (s_DefaultUI = new Material(Shader.Find("UI/Default"))); }
        }

        public virtual Material defaultMaterial => defaultGraphicMaterial;

        public virtual Color color
        {
            get { return m_Color; }
            set
            {
                if (m_Color == value) return;
                m_Color = value;
                SetVerticesDirty();
            }
        }

        public virtual Material material
        {
            get { return m_Material != null ? m_Material : defaultMaterial; }
            set
            {
                if (m_Material == value) return;
                m_Material = value;
                SetMaterialDirty();
            }
        }

        /// <summary>
        /// Returns material as is; unlike Unity, no IMaterialModifier on the GameObject, such as a
        /// Mask, gets to change it.
        /// </summary>
        public virtual Material materialForRendering => material;

        /// <summary>
        /// Null here, unlike Unity, which gives a plain white texture for a graphic that has none.
        /// </summary>
        public virtual Texture mainTexture => null;

        public RectTransform rectTransform
        {
            get
            {
                if (m_RectTransform == null)
                    m_RectTransform = GetComponent<RectTransform>() ?? gameObject.AddComponent<RectTransform>();
                return m_RectTransform;
            }
        }

        public CanvasRenderer canvasRenderer
        {
            get
            {
                if (m_CanvasRenderer == null)
                    m_CanvasRenderer = GetComponent<CanvasRenderer>() ?? gameObject.AddComponent<CanvasRenderer>();
                return m_CanvasRenderer;
            }
        }

        public Canvas canvas => GetComponentInParent<Canvas>();

        /// <summary>
        /// Always -1 in this stub, unlike Unity, which gives the canvas renderer's absolute depth.
        /// </summary>
        public int depth => -1;

        public virtual void SetAllDirty()
        {
            SetVerticesDirty();
            SetMaterialDirty();
        }

        /// <summary>
        /// Does nothing here, unlike Unity, which marks the layout for rebuild.
        /// </summary>
        public virtual void SetLayoutDirty() { }

        public virtual void SetVerticesDirty()
        {
            if (!IsActive()) return;
            m_VertsDirty = true;
            if (!s_Dirty.Contains(this)) s_Dirty.Add(this);
        }

        public virtual void SetMaterialDirty()
        {
            if (!IsActive()) return;
            m_MaterialDirty = true;
            if (!s_Dirty.Contains(this)) s_Dirty.Add(this);
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            SetAllDirty();
        }

        protected override void OnDisable()
        {
            s_Dirty.Remove(this);
            if (m_CanvasRenderer != null) m_CanvasRenderer.Clear();
            base.OnDisable();
        }

        private static void RebuildDirty()
        {
            var dirty = s_Dirty.ToArray();
            s_Dirty.Clear();
            foreach (var g in dirty)
            {
                if (g == null || !g.IsActive()) continue;
                try
                {
                    if (g.m_VertsDirty) { g.m_VertsDirty = false; g.UpdateGeometry(); }
                    if (g.m_MaterialDirty) { g.m_MaterialDirty = false; g.UpdateMaterial(); }
                }
                catch (Exception e)
                {
                    Debug.LogException(e, g);
                }
            }
        }

        protected virtual void UpdateMaterial()
        {
            canvasRenderer.SetMaterial(materialForRendering, mainTexture);
        }

        protected virtual void UpdateGeometry()
        {
            var vh = new VertexHelper();
            Rect r = rectTransform.rect;
            if (r.width >= 0 && r.height >= 0)
                OnPopulateMesh(vh);
            foreach (var c in GetComponents<Component>())
            {
                var modifier = c as IMeshModifier;
                var behaviour = c as Behaviour;
                if (modifier != null && (behaviour == null || behaviour.enabled))
                    modifier.ModifyMesh(vh);
            }
            var mesh = new Mesh();
            vh.FillMesh(mesh);
            canvasRenderer.SetMesh(mesh);
        }

        protected virtual void OnPopulateMesh(VertexHelper vh)
        {
            Rect r = GetPixelAdjustedRect();
            Color32 c = color;
            vh.Clear();
            vh.AddVert(new Vector3(r.xMin, r.yMin), c, new Vector2(0f, 0f));
            vh.AddVert(new Vector3(r.xMin, r.yMax), c, new Vector2(0f, 1f));
            vh.AddVert(new Vector3(r.xMax, r.yMax), c, new Vector2(1f, 1f));
            vh.AddVert(new Vector3(r.xMax, r.yMin), c, new Vector2(1f, 0f));
            vh.AddTriangle(0, 1, 2);
            vh.AddTriangle(2, 3, 0);
        }

        /// <summary>On a pixel-perfect canvas the point snaps to the pixel grid; otherwise it is returned as is.</summary>
        public Vector2 PixelAdjustPoint(Vector2 point)
        {
            Canvas c = canvas;
            if (c == null || c.renderMode == RenderMode.WorldSpace || c.scaleFactor == 0f || !c.pixelPerfect)
                return point;
            float s = c.scaleFactor;
            return new Vector2(Mathf.Round(point.x * s) / s, Mathf.Round(point.y * s) / s);
        }

        public Rect GetPixelAdjustedRect()
        {
            // Always the raw rect, unlike Unity, which snaps it to pixels on a pixel-perfect
            // canvas.
            return rectTransform.rect;
        }

        public virtual void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
        {
            // Sets the alpha at once and ignores duration and ignoreTimeScale, unlike Unity, which
            // tweens toward it over the duration.
            canvasRenderer.SetAlpha(alpha);
        }
    }

    public abstract partial class MaskableGraphic : Graphic
    {
    }
}
