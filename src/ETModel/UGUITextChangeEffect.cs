/*
 * Animates a Text from an old count to a new one. After DelayTime, an enumerator run by mRunner
 * lerps between the two values and writes rounded-up numbers, then writes the exact new count at
 * the end. mChangeStart keeps a second run from starting. A call made during a run only replaces
 * mOldCount and mNewCount, which the running loop reads on each step.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace ETModel
{
    /// <summary>数字变化特效
    /// </summary>
    [RequireComponent(typeof(Text))]
    public class UGUITextChangeEffect : MonoBehaviour
    {
        public Text NumText;


        private long mNewCount;
        private long mOldCount;
        private float ChangeTime = 1f;
        public float DelayTime = 0.2f;

        private float addValue;

        private TaskRunner mRunner = new TaskRunner();

        public void SetChangeText(long oldNum,long newNum)
        {
            if (newNum == oldNum)
            {
                SetStartNum(newNum);
            }
            SetNum(oldNum, newNum);
        }


        private void SetNum(long oldNum, long newNum)
        {
            mOldCount = oldNum;
            mNewCount = newNum;

            // A difference of two longs is below this tolerance only when they are equal, and the
            // final text is then written at once unless a run is active.
            if (Math.Abs(oldNum - newNum) < 0.000001f && !mChangeStart)
            {
                OnChangeOver();
                return;
            }

            if (!mChangeStart)
            {
                addValue = Time.deltaTime / ChangeTime;
                Debug.LogError("addValue = " + addValue + "  Time.deltaTime =  " + Time.deltaTime);
                mRunner.Run(OnSmoothChange(), null);
            }
        }

        private void SetStartNum(long now)
        {
            mNewCount = now;
        }


        private bool mChangeStart;
        IEnumerator OnSmoothChange()
        {
            mChangeStart = true;
            yield return new WaitForSeconds(DelayTime);

            // t is the number of seconds elapsed since the delay and also serves as the lerp
            // fraction; the loop ends once t reaches 0.95 of ChangeTime. For 176521 to 219867, at
            // t = 0.5 the text shows 198194.
            float t = 0;
            float num = 0;
            float limit = 0.95f*ChangeTime;
            float startTime = Time.time;
            float currentTime = startTime;
            while (limit > t)
            {
                currentTime = Time.time;
                // Lerp works in float, so counts above 16,777,216 show rounded values until
                // OnChangeOver writes the exact long.
                num = Mathf.Lerp(mOldCount, mNewCount, t);
                t = currentTime - startTime;

                if (num < 0)
                    num = 0;

                NumText.text = Mathf.CeilToInt(num).ToString();
                yield return new WaitForEndOfFrame();
                yield return new WaitForEndOfFrame();
                yield return new WaitForEndOfFrame();
            }

            OnChangeOver();
            mChangeStart = false;
            yield return null;
        }

        private void OnChangeOver()
        {
            NumText.text = mNewCount.ToString();
        }


        void Awake()
        {
            if (NumText == null)
            {
                NumText = GetComponent<Text>();
            }
        }

        void OnDisable()
        {
            mRunner.Stop();
            // Clears the flag so that a later SetNum can start a new run after the component is
            // enabled again.
            mChangeStart = false;
        }

        void OnDestroy()
        {
            mRunner.Stop();
        }


        [ContextMenu("TestNumSmooth")]
        void TestNumSmooth()
        {
            if (NumText == null)
            {
                NumText = GetComponent<Text>();
            }

            SetChangeText(176521, 219867);
        }
    }
}
