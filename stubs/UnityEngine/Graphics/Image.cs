// Part of the stand-in for the Unity engine: UnityEngine.UI.Image and RawImage.
namespace UnityEngine.UI
{
    public partial class Image : MaskableGraphic, ILayoutElement
    {
        public enum Type { Simple, Sliced, Tiled, Filled }

        public enum FillMethod { Horizontal, Vertical, Radial90, Radial180, Radial360 }

        [SerializeField] private Sprite m_Sprite;
        [SerializeField] private Type m_Type = Type.Simple;
        [SerializeField] private bool m_PreserveAspect;
        [SerializeField] private FillMethod m_FillMethod = FillMethod.Radial360;
        [SerializeField] [Range(0, 1)] private float m_FillAmount = 1.0f;
        [SerializeField] private int m_FillOrigin;
        private Sprite m_OverrideSprite;

        public Sprite sprite
        {
            get { return m_Sprite; }
            set { if (m_Sprite == value) return; m_Sprite = value; SetAllDirty(); }
        }

        public Sprite overrideSprite
        {
            get { return m_OverrideSprite != null ? m_OverrideSprite : sprite; }
            set { if (m_OverrideSprite == value) return; m_OverrideSprite = value; SetAllDirty(); }
        }

        public Type type
        {
            get { return m_Type; }
            set { if (m_Type == value) return; m_Type = value; SetVerticesDirty(); }
        }

        public float fillAmount
        {
            get { return m_FillAmount; }
            set { value = Mathf.Clamp01(value); if (m_FillAmount == value) return; m_FillAmount = value; SetVerticesDirty(); }
        }

        /// <summary>
        /// Null without a sprite, unlike Unity, which falls back to the material's main texture or
        /// to white.
        /// </summary>
        public override Texture mainTexture => overrideSprite != null ? overrideSprite.texture : null;

        /// <summary>Sprite pixels per unit over the canvas reference pixels per unit (100 and 100 by default).</summary>
        public float pixelsPerUnit
        {
            get
            {
                float spritePixelsPerUnit = overrideSprite != null ? overrideSprite.pixelsPerUnit : 100f;
                var c = canvas;
                return spritePixelsPerUnit / (c != null ? c.referencePixelsPerUnit : 100f);
            }
        }

        /// <summary>
        /// Uses the full sprite size for every image type, unlike Unity, which gives the sprite's
        /// minimum size for sliced and tiled images.
        /// </summary>
        public virtual float preferredWidth => overrideSprite == null ? 0 : overrideSprite.rect.width / pixelsPerUnit;
        public virtual float preferredHeight => overrideSprite == null ? 0 : overrideSprite.rect.height / pixelsPerUnit;

        public virtual void CalculateLayoutInputHorizontal() { }
        public virtual void CalculateLayoutInputVertical() { }
        public virtual float minWidth => 0;
        public virtual float flexibleWidth => -1;
        public virtual float minHeight => 0;
        public virtual float flexibleHeight => -1;
        public virtual int layoutPriority => 0;

        public override void SetNativeSize()
        {
            if (overrideSprite == null) return;
            rectTransform.anchorMax = rectTransform.anchorMin;
            rectTransform.sizeDelta = new Vector2(overrideSprite.rect.width / pixelsPerUnit, overrideSprite.rect.height / pixelsPerUnit);
            SetAllDirty();
        }

        /// <summary>A quad over the rect (fitted to the sprite's aspect when asked); a horizontal or vertical fill cuts it.</summary>
        protected override void OnPopulateMesh(VertexHelper vh)
        {
            if (overrideSprite == null)
            {
                base.OnPopulateMesh(vh);
                return;
            }
            Rect r = GetPixelAdjustedRect();
            if (m_PreserveAspect && overrideSprite.rect.height > 0 && r.height > 0)
            {
                float spriteRatio = overrideSprite.rect.width / overrideSprite.rect.height;
                if (spriteRatio > r.width / r.height)
                {
                    float h = r.width / spriteRatio;
                    r = new Rect(r.x, r.y + (r.height - h) * rectTransform.pivot.y, r.width, h);
                }
                else
                {
                    float w = r.height * spriteRatio;
                    r = new Rect(r.x + (r.width - w) * rectTransform.pivot.x, r.y, w, r.height);
                }
            }
            // UVs span 0 to 1 rather than the sprite's own UVs in its texture, as Unity uses;
            // sliced and tiled images draw one stretched quad instead of nine slices or tiles, and
            // radial fills draw the whole quad uncut.
            Vector4 uv = new Vector4(0, 0, 1, 1);
            if (m_Type == Type.Filled && m_FillMethod == FillMethod.Horizontal)
            {
                float w = r.width * m_FillAmount;
                if (m_FillOrigin == 1) { r = new Rect(r.xMax - w, r.y, w, r.height); uv.x = 1 - m_FillAmount; }
                else { r = new Rect(r.x, r.y, w, r.height); uv.z = m_FillAmount; }
            }
            else if (m_Type == Type.Filled && m_FillMethod == FillMethod.Vertical)
            {
                float h = r.height * m_FillAmount;
                if (m_FillOrigin == 1) { r = new Rect(r.x, r.yMax - h, r.width, h); uv.y = 1 - m_FillAmount; }
                else { r = new Rect(r.x, r.y, r.width, h); uv.w = m_FillAmount; }
            }
            Color32 c = color;
            vh.Clear();
            vh.AddVert(new Vector3(r.xMin, r.yMin), c, new Vector2(uv.x, uv.y));
            vh.AddVert(new Vector3(r.xMin, r.yMax), c, new Vector2(uv.x, uv.w));
            vh.AddVert(new Vector3(r.xMax, r.yMax), c, new Vector2(uv.z, uv.w));
            vh.AddVert(new Vector3(r.xMax, r.yMin), c, new Vector2(uv.z, uv.y));
            vh.AddTriangle(0, 1, 2);
            vh.AddTriangle(2, 3, 0);
        }
    }

    public partial class RawImage : MaskableGraphic
    {
        [SerializeField] private Texture m_Texture;
        [SerializeField] private Rect m_UVRect = new Rect(0f, 0f, 1f, 1f);

        public Texture texture
        {
            get { return m_Texture; }
            set { if (m_Texture == value) return; m_Texture = value; SetAllDirty(); }
        }

        /// <summary>
        /// Marks vertices dirty, but the mesh comes from Graphic with plain 0 to 1 UVs, so uvRect
        /// never reaches it, unlike Unity.
        /// </summary>
        public Rect uvRect
        {
            get { return m_UVRect; }
            set { if (m_UVRect == value) return; m_UVRect = value; SetVerticesDirty(); }
        }

        public override Texture mainTexture => m_Texture;

        public override void SetNativeSize()
        {
            if (m_Texture == null) return;
            rectTransform.anchorMax = rectTransform.anchorMin;
            rectTransform.sizeDelta = new Vector2(m_Texture.width * uvRect.width, m_Texture.height * uvRect.height);
        }
    }

    public abstract partial class Graphic
    {
        public virtual void SetNativeSize() { }
    }
}
