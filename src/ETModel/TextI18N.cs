/*
 * Holds a key with {index} marks for a Text component and writes the filled-in string into it
 * through its own FlexString. In play mode Awake takes the authored text as Key; SetPhrase
 * replaces Key and fills it, and Format refills the current Key with new values.
 */
using UnityEngine;
using UnityEngine.UI;

namespace ETModel
{
    /// <summary>
    /// 多语言文本，key中的{index}由参数填充
    /// </summary>
    [ExecuteInEditMode]
    [RequireComponent(typeof(Text))]
    public class TextI18N : MonoBehaviour
    {
        public string Key;

        private Text mText;

        private void Awake()
        {
            // ExecuteInEditMode also runs Awake in the editor, but Key is captured only while
            // playing, so in edit mode it keeps its serialized value.
            if (Application.isPlaying)
            {
                // The search includes inactive objects and checks this GameObject before its
                // children.
                mText = GetComponentInChildren<Text>(true);
                Key = mText.text;
            }
        }

        private void OnDestroy()
        {
        }

        public void SetPhrase(string key, params object[] values)
        {
            if (null == mText)
            {
                mText = GetComponentInChildren<Text>(true);
            }

            if (null == mText)
            {
                Log.Warning("Text 不存在(可能因为GameObject未激活) " + ExtentionText.GetTreeName(gameObject));
                return;
            }

            Key = key;
            mFlexString.Reset(key);
            for (int i = 0; i < values.Length; ++i)
            {
                mFlexString.Append(values[i]);
            }
            mText.text = mFlexString.ToString();
        }

        public void Format(params object[] values)
        {
            if (null == mText)
            {
                // When the Text is found only now, Key is taken from its current content, as Awake
                // would have done.
                mText = GetComponentInChildren<Text>(true);
                if (null != mText)
                {
                    Key = mText.text;
                }
            }

            if (null == mText)
            {
                Log.Warning("Text 不存在(可能因为GameObject未激活) " + ExtentionText.GetTreeName(gameObject));
                return;
            }

            // An empty Key clears the text instead of formatting it.
            if (string.IsNullOrEmpty(Key))
            {
                mText.text = "";
                return;
            }

            mFlexString.Reset(Key);
            for (int i = 0; i < values.Length; ++i)
            {
                mFlexString.Append(values[i]);
            }
            mText.text = mFlexString.ToString();
        }

        private readonly FlexString mFlexString = new FlexString("");
    }
}
