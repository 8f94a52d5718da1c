// Part of the stand-in for the Unity engine: UnityEngine.UI.Text, one quad per character from TextGenerator.
using System.Collections.Generic;

namespace UnityEngine.UI
{
    [RequireComponent(typeof(CanvasRenderer))]
    public partial class Text : MaskableGraphic, ILayoutElement
    {
        [SerializeField] private Font m_Font;
        [SerializeField] private int m_FontSize = 14;
        [SerializeField] private FontStyle m_FontStyle = FontStyle.Normal;
        [SerializeField] private TextAnchor m_Alignment = TextAnchor.UpperLeft;
        [SerializeField] private float m_LineSpacing = 1f;
        [SerializeField] private bool m_RichText = true;
        [SerializeField] protected string m_Text = string.Empty;

        private TextGenerator m_TextCache;
        private TextGenerator m_TextCacheForLayout;
        private readonly UIVertex[] m_TempVerts = new UIVertex[4];

        protected bool m_DisableFontTextureRebuiltCallback;

        public bool resizeTextForBestFit;
        public int resizeTextMinSize = 10;
        public int resizeTextMaxSize = 40;
        public bool alignByGeometry;
        public HorizontalWrapMode horizontalOverflow = HorizontalWrapMode.Wrap;
        public VerticalWrapMode verticalOverflow = VerticalWrapMode.Truncate;

        public TextGenerator cachedTextGenerator => m_TextCache ?? (m_TextCache = new TextGenerator());
        public TextGenerator cachedTextGeneratorForLayout => m_TextCacheForLayout ?? (m_TextCacheForLayout = new TextGenerator());

        public virtual string text
        {
            get { return m_Text; }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    if (string.IsNullOrEmpty(m_Text)) return;
                    m_Text = "";
                    SetVerticesDirty();
                }
                else if (m_Text != value)
                {
                    m_Text = value;
                    SetVerticesDirty();
                    SetLayoutDirty();
                }
            }
        }

        public Font font
        {
            get { return m_Font; }
            set { if (m_Font == value) return; m_Font = value; SetAllDirty(); }
        }

        public int fontSize
        {
            get { return m_FontSize; }
            // In Unity, the setters for size, style, alignment, line spacing and rich text also
            // mark the layout dirty; these setters mark only the vertices.
            set { if (m_FontSize == value) return; m_FontSize = value; SetVerticesDirty(); }
        }

        public FontStyle fontStyle
        {
            get { return m_FontStyle; }
            set { if (m_FontStyle == value) return; m_FontStyle = value; SetVerticesDirty(); }
        }

        public TextAnchor alignment
        {
            get { return m_Alignment; }
            set { if (m_Alignment == value) return; m_Alignment = value; SetVerticesDirty(); }
        }

        public float lineSpacing
        {
            get { return m_LineSpacing; }
            set { if (m_LineSpacing == value) return; m_LineSpacing = value; SetVerticesDirty(); }
        }

        public bool supportRichText
        {
            get { return m_RichText; }
            set { if (m_RichText == value) return; m_RichText = value; SetVerticesDirty(); }
        }

        public float pixelsPerUnit
        {
            get
            {
                var c = canvas;
                // Unity uses the canvas scale factor only for dynamic fonts or a missing font, and
                // otherwise uses the font's own size over fontSize; this stub always uses the
                // canvas scale factor once a canvas exists.
                return c == null ? 1f : c.scaleFactor;
            }
        }

        public virtual float preferredWidth =>
            cachedTextGeneratorForLayout.GetPreferredWidth(m_Text, GetGenerationSettings(Vector2.zero)) / pixelsPerUnit;

        public virtual float preferredHeight =>
            cachedTextGeneratorForLayout.GetPreferredHeight(m_Text, GetGenerationSettings(new Vector2(GetPixelAdjustedRect().size.x, 0f))) / pixelsPerUnit;

        public virtual void CalculateLayoutInputHorizontal() { }
        public virtual void CalculateLayoutInputVertical() { }
        public virtual float minWidth => 0;
        public virtual float flexibleWidth => -1;
        public virtual float minHeight => 0;
        public virtual float flexibleHeight => -1;
        public virtual int layoutPriority => 0;

        public TextGenerationSettings GetGenerationSettings(Vector2 extents)
        {
            return new TextGenerationSettings
            {
                generationExtents = extents,
                font = m_Font,
                fontSize = m_FontSize,
                resizeTextMinSize = resizeTextMinSize,
                resizeTextMaxSize = resizeTextMaxSize,
                textAnchor = m_Alignment,
                alignByGeometry = alignByGeometry,
                scaleFactor = pixelsPerUnit,
                color = color,
                pivot = rectTransform.pivot,
                richText = m_RichText,
                lineSpacing = m_LineSpacing,
                fontStyle = m_FontStyle,
                resizeTextForBestFit = resizeTextForBestFit,
                updateBounds = false,
                horizontalOverflow = horizontalOverflow,
                verticalOverflow = verticalOverflow
            };
        }

        public static Vector2 GetTextAnchorPivot(TextAnchor anchor)
        {
            return new Vector2((int)anchor % 3 * 0.5f, 1f - (int)anchor / 3 * 0.5f);
        }

        protected override void OnPopulateMesh(VertexHelper toFill)
        {
            if (font == null)
                return;
            m_DisableFontTextureRebuiltCallback = true;
            Vector2 extents = rectTransform.rect.size;
            cachedTextGenerator.PopulateWithErrors(text, GetGenerationSettings(extents), gameObject);

            Rect inputRect = rectTransform.rect;
            Vector2 anchorPivot = GetTextAnchorPivot(alignment);
            Vector2 refPoint = new Vector2(anchorPivot.x == 1 ? inputRect.xMax : inputRect.xMin, anchorPivot.y == 0 ? inputRect.yMin : inputRect.yMax);
            Vector2 roundingOffset = PixelAdjustPoint(refPoint) - refPoint;

            IList<UIVertex> verts = cachedTextGenerator.verts;
            float unitsPerPixel = 1 / pixelsPerUnit;
            int vertCount = verts.Count - 4;
            toFill.Clear();
            for (int i = 0; i < vertCount; ++i)
            {
                int tempVertsIndex = i & 3;
                m_TempVerts[tempVertsIndex] = verts[i];
                m_TempVerts[tempVertsIndex].position *= unitsPerPixel;
                m_TempVerts[tempVertsIndex].position.x += roundingOffset.x;
                m_TempVerts[tempVertsIndex].position.y += roundingOffset.y;
                if (tempVertsIndex == 3)
                    toFill.AddUIVertexQuad(m_TempVerts);
            }
            m_DisableFontTextureRebuiltCallback = false;
        }
    }
}
