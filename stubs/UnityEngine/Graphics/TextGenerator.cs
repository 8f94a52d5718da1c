// Part of the stand-in for the Unity engine: text layout with a plain fixed-size font (no rasteriser).
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace UnityEngine
{
    public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }

    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

    public enum HorizontalWrapMode { Wrap, Overflow }

    public enum VerticalWrapMode { Truncate, Overflow }

    public partial struct TextGenerationSettings
    {
        public Font font;
        public Color color;
        public int fontSize;
        public float lineSpacing;
        public bool richText;
        public float scaleFactor;
        public FontStyle fontStyle;
        public TextAnchor textAnchor;
        public bool alignByGeometry;
        public bool resizeTextForBestFit;
        public int resizeTextMinSize;
        public int resizeTextMaxSize;
        public bool updateBounds;
        public VerticalWrapMode verticalOverflow;
        public HorizontalWrapMode horizontalOverflow;
        public Vector2 generationExtents;
        public Vector2 pivot;
    }

    /// <summary>
    /// Lays text out in pixels with a fixed-size font: a glyph is fontSize high and half as wide (a full
    /// fontSize for CJK), lines are fontSize * lineSpacing apart. Each glyph gives four vertices
    /// (top-left, top-right, bottom-right, bottom-left); a degenerate quad at the caret ends the list.
    /// </summary>
    public sealed partial class TextGenerator
    {
        private static readonly Regex s_Tags = new Regex("</?(b|i|size|color|material|quad)(=[^>]*)?>");
        private readonly List<UIVertex> m_Verts = new List<UIVertex>();

        public TextGenerator() { }

        public IList<UIVertex> verts => m_Verts;
        public int characterCount { get; private set; }
        public int lineCount { get; private set; }

        public bool PopulateWithErrors(string str, TextGenerationSettings settings, GameObject context)
        {
            // The context is ignored and nothing is logged, whereas Unity logs generation errors
            // against it; this call always returns true.
            return Populate(str, settings);
        }

        public bool Populate(string str, TextGenerationSettings settings)
        {
            m_Verts.Clear();
            // Best fit, vertical truncation, font style, alignByGeometry and the font itself are
            // never read, so text never shrinks and lines below the bottom edge are kept, unlike
            // Unity's Truncate mode, which drops them.
            float scale = settings.scaleFactor > 0 ? settings.scaleFactor : 1f;
            float size = settings.fontSize * scale, lineH = size * settings.lineSpacing;
            var lines = Layout(str, settings, scale);
            lineCount = lines.Count;
            characterCount = 0;
            Vector2 ext = settings.generationExtents * scale;
            float xMin = -settings.pivot.x * ext.x, yMax = (1 - settings.pivot.y) * ext.y;
            float h = (int)settings.textAnchor % 3 * 0.5f, v = (int)settings.textAnchor / 3 * 0.5f;
            float y = yMax - (ext.y - lines.Count * lineH) * v, x = xMin;
            Color32 col = settings.color;
            foreach (string line in lines)
            {
                x = xMin + (ext.x - Width(line, size)) * h;
                foreach (char c in line)
                {
                    float w = Advance(c, size);
                    // Unity takes UVs from the font's glyph atlas; here the character code picks a
                    // cell of a 16 by 16 grid.
                    Vector2 uv = new Vector2(c % 16 / 16f, c / 16 % 16 / 16f);
                    AddVert(x, y, col, uv + new Vector2(0, 1 / 16f));
                    AddVert(x + w, y, col, uv + new Vector2(1 / 16f, 1 / 16f));
                    AddVert(x + w, y - size, col, uv + new Vector2(1 / 16f, 0));
                    AddVert(x, y - size, col, uv);
                    x += w;
                    characterCount++;
                }
                y -= lineH;
            }
            y += lineH;
            for (int i = 0; i < 4; i++) AddVert(x, y - (i < 2 ? 0 : size), col, Vector2.zero);
            return true;
        }

        public float GetPreferredWidth(string str, TextGenerationSettings settings)
        {
            float scale = settings.scaleFactor > 0 ? settings.scaleFactor : 1f, w = 0;
            foreach (string line in Layout(str, settings, scale)) w = Mathf.Max(w, Width(line, settings.fontSize * scale));
            return w;
        }

        public float GetPreferredHeight(string str, TextGenerationSettings settings)
        {
            float scale = settings.scaleFactor > 0 ? settings.scaleFactor : 1f;
            return Layout(str, settings, scale).Count * settings.fontSize * scale * settings.lineSpacing;
        }

        private void AddVert(float x, float y, Color32 color, Vector2 uv)
        {
            var v = UIVertex.simpleVert;
            v.position = new Vector3(x, y, 0);
            v.color = color;
            v.uv0 = uv;
            m_Verts.Add(v);
        }

        private static float Advance(char c, float size) { return c >= 0x2E80 ? size : size * 0.5f; }

        private static float Width(string line, float size)
        {
            float w = 0;
            foreach (char c in line) w += Advance(c, size);
            return w;
        }

        /// <summary>Splits at line breaks and, with wrapping on and a width given, where a line would overflow.</summary>
        private static List<string> Layout(string str, TextGenerationSettings settings, float scale)
        {
            var result = new List<string>();
            if (string.IsNullOrEmpty(str)) return result;
            if (settings.richText) str = s_Tags.Replace(str, "");
            float size = settings.fontSize * scale, max = settings.generationExtents.x * scale;
            bool wrap = settings.horizontalOverflow == HorizontalWrapMode.Wrap && max > 0;
            foreach (string line in str.Replace("\r", "").Split('\n'))
            {
                int start = 0;
                float w = 0;
                for (int i = 0; i < line.Length; i++)
                {
                    float a = Advance(line[i], size);
                    if (wrap && i > start && w + a > max)
                    {
                        result.Add(line.Substring(start, i - start));
                        start = i;
                        w = 0;
                    }
                    w += a;
                }
                result.Add(line.Substring(start));
            }
            return result;
        }
    }
}
