using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;

/// <summary>
/// Text subclass that spreads glyphs apart horizontally, using lineSpacing as the extra gap between
/// characters rather than between lines.
/// </summary>
public class ArtNumText : Text
{
    private readonly UIVertex[] m_TempVerts = new UIVertex[4];
    private RectTransform m_oriRt;

    [FormerlySerializedAs("m_OriginalX")] [SerializeField]
    private float m_OriginalX;

    /// <summary>
    /// The x position that centred text returns to on each rebuild. Without it, every mesh rebuild
    /// would shift the rect further left.
    /// </summary>
    public float OriginalX
    {
        get
        {
            return m_OriginalX;
        }
        set
        {
            m_OriginalX = value;
        }
    }

    protected override void OnPopulateMesh(VertexHelper toFill)
    {
        m_oriRt = rectTransform;
        if (font == null)
            return;

        // We don't care if we the font Texture changes while we are doing our Update.
        // The end result of cachedTextGenerator will be valid for this instance.
        // Otherwise we'd need a new cachedTextGenerator.
        m_DisableFontTextureRebuiltCallback = true;

        Vector2 extents = rectTransform.rect.size;

        var settings = GetGenerationSettings(extents);
        cachedTextGenerator.Populate(text, settings);

        Rect inputRect = rectTransform.rect;
        Vector2 anchorPivot = Text.GetTextAnchorPivot(alignment);
        Vector2 refPoint = Vector2.zero;
        refPoint.x = (anchorPivot.x == 1 ? inputRect.xMax : inputRect.xMin);
        refPoint.y = (anchorPivot.y == 0 ? inputRect.yMin : inputRect.yMax);

        //// Determine fraction of pixel to offset text mesh.
        Vector2 roundingOffset = PixelAdjustPoint(refPoint) - refPoint;

        IList<UIVertex> verts = cachedTextGenerator.verts;
        float unitsPerPixel = 1 / pixelsPerUnit;
        //Last 4 verts are always a new line...
        int vertCount = verts.Count - 4;

        toFill.Clear();
        if (roundingOffset != Vector2.zero)
        {
            for (int i = 0; i < vertCount; ++i)
            {
                // i & 3 is i mod 4. Each glyph has four vertices, so a quad is emitted once the
                // fourth one is filled.
                int tempVertsIndex = i & 3;
                m_TempVerts[tempVertsIndex] = verts[i];
                m_TempVerts[tempVertsIndex].position *= unitsPerPixel;
                m_TempVerts[tempVertsIndex].position.x += roundingOffset.x + (i / 4 + 1) * (int) lineSpacing;
                m_TempVerts[tempVertsIndex].position.y += roundingOffset.y;
                if (tempVertsIndex == 3)
                    toFill.AddUIVertexQuad(m_TempVerts);
            }
        }
        else
        {
            // On both paths quad n shifts right by (n+1) * (int)lineSpacing, so a lineSpacing of
            // 2.7 gives offsets of 2, 4, 6 and so on.
            int offsetX = (int) lineSpacing;
            for (int i = 0; i < vertCount; ++i)
            {
                int tempVertsIndex = i & 3;
                m_TempVerts[tempVertsIndex] = verts[i];
                m_TempVerts[tempVertsIndex].position *= unitsPerPixel;
                m_TempVerts[tempVertsIndex].position += new Vector3(offsetX, 0);
                if (tempVertsIndex == 3)
                {
                    toFill.AddUIVertexQuad(m_TempVerts);
                    offsetX += (int) lineSpacing;
                }
            }
        }

            // Centred text resets to OriginalX, then moves left by (length+1) * spacing / 2. For
            // example, 3 characters at spacing 10 move it 20 units.
            if (vertCount > 0 && alignment == TextAnchor.MiddleCenter)
            {
                int textLen = text.Length;
                m_oriRt.localPosition = new Vector3(OriginalX, m_oriRt.localPosition.y, m_oriRt.localPosition.z);
                rectTransform.localPosition = m_oriRt.localPosition - new Vector3((textLen + 1) * (int) lineSpacing * .5f, 0, 0);
            }

        m_DisableFontTextureRebuiltCallback = false;
    }
}
