/*
 * Blocks UI input by showing a transparent full-screen Image placed under the object named
 * "Canvas", created once and reused. Not raises it above its siblings and, with a positive time,
 * schedules its hiding through HelperTimer. Can hides it at once and cancels that schedule. IsNot
 * reports whether it is showing.
 */
using UnityEngine;
using UnityEngine.UI;

namespace ETModel
{
    public class HelperTouch
    {
        static RectTransform mMask;

        public static bool IsNot
        {
            get
            {
                if (mMask == null)
                {
                    return false;
                }
                return mMask.gameObject.activeSelf;
            }
        }
        /// <summary>
        /// Id of the pending auto-hide timer; its starting value 0 matches no timer, so the first
        /// Kill does nothing.
        /// </summary>
        static uint mTimer;

        public static int GetTouchNum()
        {
            return Input.touchCount;
        }

        public static bool MultiTouch()
        {
            return true;
        }

        public static void Not(float time = 0, float leftX = 0)
        {
            CheckMask();
            mMask.SetAsLastSibling();
            // A positive leftX moves the stretched mask right by that amount, leaving a strip that
            // wide uncovered on the left; later calls do not reset this position.
            if (leftX > 0)
            {
                mMask.anchoredPosition = new Vector2(leftX, 0);
            }
            mMask.gameObject.SetActive(true);
            // Cancelling the previous auto-hide first means only the latest call's delay applies;
            // with time 0 the mask stays until Can.
            HelperTimer.Kill(mTimer);
            if (time > 0)
            {
                mTimer = HelperTimer.Wait(time, () =>
                {
                    if (mMask != null)
                    {
                        mMask.gameObject.SetActive(false);
                    }
                });
            }
        }

        public static void Can()
        {
            HelperTimer.Kill(mTimer);
            if (mMask != null)
            {
                mMask.gameObject.SetActive(false);
            }
        }

        static void CheckMask()
        {
            if (mMask != null)
            {
                return;
            }
            GameObject go = new GameObject("TouchMask");
            // Requires an object named "Canvas"; Find returns null otherwise and reading transform
            // then throws.
            go.transform.SetParent(UnityEngine.GameObject.Find("Canvas").transform);
            Image img = go.AddComponent<Image>();
            // Fully transparent, yet the Image still catches raycasts.
            img.color = new Color(0, 0, 0, 0);
            mMask = img.GetComponent<RectTransform>();
            mMask.anchorMin = Vector2.zero;
            mMask.anchorMax = Vector2.one;
            mMask.offsetMin = Vector2.zero;
            mMask.offsetMax = Vector2.zero;
            mMask.localScale = Vector3.one;
            mMask.localPosition = Vector3.zero;
        }
    }
}
