/*
 * Splits a template such as "Hi {0}" into literal runs and numbered marks, then rebuilds it with
 * the appended value at each mark's number in place of that mark. Callers go in order: Reset with
 * the template, which discards earlier values, then Append once per value, then ToString or
 * GetString. Given the same template again, Reset keeps the parsed items, so a key is parsed only
 * once while it is reused.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace ETModel
{
    /// <summary>
    /// 带{index}标记的字符串，标记处依次填入Append的值
    /// </summary>
    internal class FlexString
    {
        private List<StringItem> mStringItems = new List<StringItem>();
        private List<object> mValues = new List<object>();
        private string mString = "";

        public FlexString(string str = "")
        {
            Reset(str);
        }

        public FlexString Append(object v)
        {
            mValues.Add(v);
            return this;
        }

        public override string ToString()
        {
            // ToString also turns each literal backslash-s pair into a space; GetString leaves
            // those pairs alone.
            return GetString().Replace("\\s", " ");
        }

        public string GetString()
        {
            StringBuilder builder = new StringBuilder();
            for (int i = 0; i < mStringItems.Count; ++i)
            {
                if (mStringItems[i].isMark)
                {
                    // A mark's number indexes the appended values directly, so "{0}{0}" uses the
                    // first value twice and extra values are ignored. A number past the last
                    // appended value makes the List indexer throw ArgumentOutOfRangeException.
                    builder.Append(mValues[mStringItems[i].index]);
                }
                else
                {
                    builder.Append(mStringItems[i].text);
                }
            }
            return builder.ToString();
        }

        public void Reset(string str)
        {
            mValues.Clear();
            // Values are cleared even when the template is unchanged, so every reuse must append
            // its values again.
            if (mString == str)
            {
                return;
            }

            mString = str;
            mStringItems.Clear();
            if (mString == null)
            {
                return;
            }

            StringItem item;
            item.isMark = false;
            item.text = "";
            item.index = -1;
            for (int i = 0; i < mString.Length; ++i)
            {
                int index;
                int length = FindMark(i, mString, out index);
                if (length != -1)
                {
                    if (item.text.Length > 0)
                    {
                        mStringItems.Add(item);
                    }

                    item.index = index;
                    item.isMark = true;
                    item.text = mString.Substring(i, length);
                    mStringItems.Add(item);

                    item.index = index;
                    item.isMark = false;
                    item.text = "";
                    // FindMark's length stops just before the closing '}', and the loop's own ++i
                    // steps over it. For "ab{0}c" the mark is found at i=2 with length 2, i
                    // becomes 4 and then 5, giving the items "ab", the mark for index 0, and "c".
                    i += length;
                }
                else
                {
                    item.text += mString[i].ToString();
                }
            }

            if (item.text.Length > 0)
            {
                mStringItems.Add(item);
            }
        }

        private int FindMark(int pos, string text, out int index)
        {
            index = 0;
            // A mark needs at least '{', a digit and '}', so "ab{0}" is a mark too.
            if (pos + 2 < text.Length && text[pos] == '{' && char.IsDigit(text[pos + 1]))
            {
                StringBuilder digits = new StringBuilder();
                for (int i = pos + 1; i < text.Length; ++i)
                {
                    char c = text[i];
                    if (char.IsDigit(c))
                    {
                        digits.Append(c);
                        continue;
                    }

                    // A colon after the digits starts a format part that is skipped up to the next
                    // '}' and never applied, so "{1:N2}" is replaced by the second value as it is.
                    // With no '}', the mark runs to the end of the text.
                    if (c == ':')
                    {
                        if (digits.Length == 0 || i + 1 >= text.Length)
                        {
                            return -1;
                        }

                        index = Convert.ToInt32(digits.ToString());
                        if (index < 0)
                        {
                            return -1;
                        }

                        int end = i + 1;
                        while (end < text.Length && text[end] != '}')
                        {
                            ++end;
                        }
                        return end - pos;
                    }

                    if (c == '}')
                    {
                        if (digits.Length == 0)
                        {
                            return -1;
                        }

                        index = Convert.ToInt32(digits.ToString());
                        if (index < 0)
                        {
                            return -1;
                        }
                        return i - pos;
                    }

                    // Any other character after '{' and its digits, such as the letter in "{0a}",
                    // leaves the text literal.
                    return -1;
                }
            }
            return -1;
        }

        /// <summary>
        /// Being a struct, each list Add stores a copy of the local item, so Reset can rewrite that
        /// local for the next run.
        /// </summary>
        private struct StringItem
        {
            public bool isMark;
            public int index;
            public string text;
        }
    }
}
