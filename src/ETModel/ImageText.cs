/*
 * Draws a string as a row of Image children, one per character, using sprites from an ImageFont.
 * Update notices a change to Text and calls UpdateText. UpdateText reuses the previous images
 * where it can, places each glyph to the right of the one before and destroys the leftovers.
 * CountPostion then shifts the row for alignment. ImageTextEx also redraws when Offset changes and
 * always centres.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Text.RegularExpressions;


namespace ETModel
{
    public class ImageText : MonoBehaviour
    {
        public Color color = Color.white;

        protected string mText = string.Empty;
        public string Text = string.Empty;

        public AlignType Align = AlignType.Center;
        public ImageFont Font;
        public float Gap;

        public float UnitScale = 1.0f;
        private List<Image> mGameObjects = new List<Image>();
        private List<Image> mOldGameObjects = new List<Image>();

        protected Vector2 mOffset = Vector2.zero;

        protected void UpdateText()
        {
            // The current images become the pool that CreateImage takes from, so a redraw moves
            // existing children instead of creating new ones.
            mOldGameObjects = mGameObjects;
            mGameObjects = new List<Image>();
            string[] chs = SplitString(mText);
            for (int i = 0; i < chs.Length; ++i)
            {
                Image go = CreateImage(chs[i]);
                if (go == null)
                {
                    continue;
                }
                if (CharIsUnit(chs[i]))
                {
                    go.rectTransform.localScale = new Vector3(UnitScale, UnitScale, 1);
                }

                go.color = color;

                // Each glyph starts where the previous one started, plus that glyph's width and
                // Gap, both multiplied by UnitScale when the previous glyph is a unit character.
                // With widths 20 and Gap 2 the x positions are 0, 22 and 44. After a unit glyph of
                // width 40 with UnitScale 0.5, the next glyph starts 21 further on.
                float pos = 0;
                if (mGameObjects.Count > 0)
                {
                    pos += mGameObjects[mGameObjects.Count - 1].rectTransform.localPosition.x;
                    if (CharIsUnit(mGameObjects[mGameObjects.Count - 1].name))
                    {
                        pos += (mGameObjects[mGameObjects.Count - 1].rectTransform.sizeDelta.x + Gap) * UnitScale;
                    }
                    else
                    {
                        pos += mGameObjects[mGameObjects.Count - 1].rectTransform.sizeDelta.x + Gap;
                    }
                }
                go.rectTransform.localPosition = new Vector3(pos, 0, 0);

                mGameObjects.Add(go);
               
            }

            // Pool images left unused because the new text has fewer drawable characters are
            // destroyed here.
            for (int i = 0; i < mOldGameObjects.Count; ++i)
            {
                Destroy(mOldGameObjects[i].gameObject);
            }

            mOldGameObjects = null;
            CountPostion();
        }

        private static bool CharIsUnit(string ch)
        {
            // string.Contains matches substrings, so any single character that appears in this
            // fixed string counts as a unit and gets UnitScale.
            return "金币元宝喇叭券".Contains(ch);
        }

        private Image CreateImage(string ch)
        {
            Image go;
            Sprite sprite = Font.Get(ch);
            // Characters the font has no sprite for are skipped entirely and leave no gap.
            if (sprite == null)
            {
                return null;
            }
            if (mOldGameObjects == null || mOldGameObjects.Count == 0)
            {
				go = new GameObject (ch).AddComponent<Image> ();
				go.rectTransform.SetParent (this.transform);
			}else{
				go = mOldGameObjects[0];
				mOldGameObjects.RemoveAt(0);
            }
            go.name = ch;
            // A zero pivot makes localPosition the glyph's bottom-left corner, which the
            // left-to-right layout relies on.
            go.rectTransform.pivot = Vector2.zero;
            go.transform.localPosition = Vector3.one;
            go.transform.localScale = Vector3.one;

            go.sprite = sprite;
            go.SetNativeSize();

            return go;
        }

        private string[] SplitString(string Text)
        {
            List<string> chs = new List<string>();
            // The pattern matches any single character except a newline, so line breaks in Text
            // are dropped.
            foreach (Match item in Regex.Matches(Text, @"(.)"))
            {
                chs.Add(item.Value);
            }
            return chs.ToArray();
        }

        private void CountPostion()
        {
            if (mGameObjects == null || mGameObjects.Count == 0) { return; }

            // Width runs to the last glyph's right edge: its left edge plus its scaled width.
            RectTransform last = mGameObjects[mGameObjects.Count - 1].rectTransform;
            float TotalWidth = last.localPosition.x + last.sizeDelta.x * last.localScale.x;

            // Center moves the row left by half its width and Right by its full width, and both
            // then add mOffset. Glyphs at 0 and 22 with width 20 give a total width of 42 and end
            // at -21 and 1 when centred. Any other Align value leaves the row starting at 0 and
            // ignores mOffset.
            switch (Align)
            {
                case AlignType.Center:
                    foreach (Image ch in mGameObjects)
                    {
                        ch.rectTransform.localPosition = ch.rectTransform.localPosition - new Vector3(TotalWidth / 2, 0, 0);
                        ch.rectTransform.localPosition = ch.rectTransform.localPosition + (Vector3)mOffset;
                    }
                    break;
                case AlignType.Right:
                    foreach (Image ch in mGameObjects)
                    {
                        ch.rectTransform.localPosition = ch.rectTransform.localPosition - new Vector3(TotalWidth, 0, 0);
                        ch.rectTransform.localPosition = ch.rectTransform.localPosition + (Vector3)mOffset;
                    }
                    break;
            }
        }



        void Awake()
        {
            // Existing child images are treated as already drawn so the first update reuses them;
            // an Image on this object itself is left out.
            Image[] gos = transform.GetComponentsInChildren<Image>();
            mGameObjects.AddRange(gos);
            mGameObjects.RemoveAll(img => img.gameObject == gameObject);
        }

        void Update()
        {
            // Only a change in Text triggers a redraw; changing Font, color, Gap or Align alone
            // does not.
            if (Text != mText)
            {
                mText = Text;
                UpdateText();
            }
        }

    }

    public class ImageTextEx : ImageText
    {
        public Vector2 Offset;

        void Update()
        {
            if (Text != mText || Offset != mOffset)
            {
                // Offset is applied only in the Center and Right branches of CountPostion, and
                // alignment is forced to Center here.
                Align = AlignType.Center;
                mOffset = Offset;
                mText = Text;
                UpdateText();
            }
        }

        /// <summary>
        /// Redraws the current mText, so changes to font, colour or spacing show up without a new
        /// string.
        /// </summary>
        public void Refresh()
        {
            UpdateText();
        }

    }
}
