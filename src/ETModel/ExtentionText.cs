/*
 * Extension helpers for UI Text. SetText and Format attach or reuse a TextI18N component on the
 * text's GameObject and let it fill {index} marks. GetTreeName builds a hierarchy path for log
 * messages, and Get formats a key directly through one shared FlexString.
 */
using UnityEngine;
using UnityEngine.UI;

namespace ETModel
{
    public static class ExtentionText
    {
        /// <summary>
        /// set text and localization
        /// </summary>
        /// <param name="key">params format,{index}</param>
        public static void SetText(this Text txt, string key, params object[] values)
        {
            if (null == txt)
            {
                Log.Error("Text is null, but you still want to set text");
                return;
            }

            // A null or empty key clears the text without adding a TextI18N component.
            if (string.IsNullOrEmpty(key))
            {
                txt.text = "";
                return;
            }

            TextI18N t18n = txt.gameObject.GetOrAdd<TextI18N>();
            t18n.SetPhrase(key, values);
        }

        /// <summary>
        /// 填充数据到文本，文本key必须事先通过SetText注册过
        /// </summary>
        public static void Format(this Text txt, params object[] values)
        {
            if (null == txt)
            {
                Log.Error("Text is null, but you still want to set text");
                return;
            }

            TextI18N t18n = txt.gameObject.GetOrAdd<TextI18N>();
            t18n.Format(values);
        }

        /// <summary>
        /// 取得节点名字路径
        /// </summary>
        public static string GetTreeName(GameObject go)
        {
            Transform parent = go.transform.parent;
            string txt = go.name;

            while (null != parent)
            {
                // Walks up to the root, prefixing each ancestor; a Label under Panel under Canvas
                // gives "Canvas->Panel->Label".
                txt = parent.name + "->" + txt;
                parent = parent.parent;
            }

            return txt;
        }

        /// <summary>
        /// 取得文本，values里面保存替换内容
        /// </summary>
        public static string Get(string key, params object[] values)
        {
            if (string.IsNullOrEmpty(key))
            {
                return "";
            }

            if (null == values || values.Length == 0)
            {
                // With no values, no marks are filled; each literal backslash-s pair is just
                // turned into a space.
                return key.Replace("\\s", " ");
            }

            mFlexString.Reset(key);
            for (int i = 0; i < values.Length; ++i)
            {
                mFlexString.Append(values[i]);
            }
            return mFlexString.ToString();
        }

        //FlexString
        private static readonly FlexString mFlexString = new FlexString("");
    }
}
