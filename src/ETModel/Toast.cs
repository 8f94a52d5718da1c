/*
 * A single toast popup. ToastCheck calls Init with the message, Y position and show time before
 * the toast is activated. Start then shows it, sizes its background to the text, and destroys it
 * after the show time. Up slides it upward when a newer toast appears below. Init measures the
 * background height early, so ToastCheck can push the other toasts by that amount before this one
 * is shown. Movement uses a linear DOTween tween that writes anchoredPosition every frame.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace ETModel
{
    public class Toast : MonoBehaviour
    {
        public CanvasGroup m_CanvasGroup;
        public Text m_Text;
        /// <summary>
        /// 底圖
        /// </summary>
        public RectTransform BG;
        /// <summary>
        /// 文字
        /// </summary>
        public RectTransform TextTrans;
        public float BGHeight { get; private set; }

        public string Msg { get { return m_Msg; } }

        private RectTransform m_CanvasRT;
        private RectTransform m_SelfRT;

        /// <summary>
        /// Target anchored Y. Init replaces this default with the given Y plus a safe-area offset.
        /// </summary>
        private float m_y = 160;

        private const float TOAST_MOVE_TIME = 0.2f;
        private const float ALPHA_SHOW_TIME = 0.5f;
        private const float ALPHA_DISAPPEAR_TIME = 0.5f;

        /// <summary>
        /// Seconds the toast stays before it is destroyed; Init overwrites it with the caller's
        /// show time.
        /// </summary>
        private float SHOW_WAIT_TIME = 1;

        private float m_StartPos;
        private float m_EndPos;

        private string m_Msg;
        private TweenCallback m_Callback;
        private float m_tarRatio;

        public const string KEY_MSG = "msg";
        public const string KEY_RATIO = "ratio";
        public const string KEY_YPOS = "YPOS";
        public const string KEY_SHOWTIME = "ShowTime";

        private void Awake()
        {
            m_CanvasRT = UIViewManager.Instance.GetRootCanvasTrans();
            m_SelfRT = GetComponent<RectTransform>();
        }

        private void Start()
        {
            // Show reads the values set by Init, so Init must run before the first frame the toast
            // is active.
            Show();
        }

        public void Init(string msg, float tarRatio, float targetPosY, float showTime, TweenCallback callback)
        {
            m_Msg = msg;
            m_Callback = callback;
            m_tarRatio = tarRatio;

            // Half of the safe-rect Y, capped at 15: a value of 44 gives 15, and 20 gives 10.
            float safeOffset = Mathf.Min(SetCanvasBounds.SafeRect.y/2, 15);
            m_y = targetPosY + safeOffset;

            // The text is set only long enough to measure its laid-out height plus 40, then
            // restored, so the message is not displayed before Show.
            string old_text = m_Text.text;
            m_Text.text = m_Msg;
            LayoutRebuilder.ForceRebuildLayoutImmediate(TextTrans);
            BGHeight = TextTrans.rect.height + 40;
            m_Text.text = old_text;
            SHOW_WAIT_TIME = showTime;
        }

        public void Up(TweenCallback onComplete = null, float moveYOffset = 0)
        {
            m_StartPos = m_SelfRT.anchoredPosition.y;

            //10은 bg와 bg와 붙어 있게 만들기위한 간격으로 사용됨
            if (moveYOffset == 0)
            {
                // A zero offset means this toast's own background height is used. From Y 160 with
                // an 80-high background, the toast ends at 250 after 0.2 s.
                m_EndPos = m_StartPos + BG.sizeDelta.y + 10;
            }
            else
            {
                m_EndPos = m_StartPos + moveYOffset + 10;
            }

            MoveY(m_SelfRT, m_StartPos, m_EndPos, TOAST_MOVE_TIME, onComplete);
        }

        private void Show()
        {
            m_Text.text = m_Msg;
            LayoutRebuilder.ForceRebuildLayoutImmediate(TextTrans);

            float preferredWidth = LayoutUtility.GetPreferredWidth(TextTrans);
            float addOffset = 364;
            // Short messages shrink the text box to their preferred width so the background fits
            // the text; longer ones keep the box width.
            if (preferredWidth < TextTrans.rect.width)
            {
                TextTrans.sizeDelta = new Vector2(preferredWidth, TextTrans.rect.height);
                LayoutRebuilder.ForceRebuildLayoutImmediate(TextTrans);
                Log.Error(string.Format("preferredWidth={0},TextTrans.rect.width={1},m_SelfRT.sizeDelta.x={2},addOffset={3}", preferredWidth, TextTrans.rect.width, m_SelfRT.sizeDelta.x, addOffset));
            }

            // The background is the text size plus 364 in width and 30 in height; a 200 by 40 text
            // gives 564 by 70.
            Vector2 vect = new Vector2(TextTrans.rect.width + addOffset, TextTrans.rect.height + 30);
            BG.sizeDelta = vect;
            m_SelfRT.anchoredPosition = new Vector2(m_SelfRT.anchoredPosition.x, m_y);
            Log.Error(string.Format("vect={0},anchoredPosition={1}", vect, m_SelfRT.anchoredPosition));

            // After the wait the object is destroyed first and the callback runs second.
            // ToastCheck's callback uses this to drop the toast from its list.
            HelperTimer.Wait(SHOW_WAIT_TIME, () =>
            {
                Destroy(gameObject);
                if (m_Callback != null)
                {
                    m_Callback();
                }
            });
        }

        private void AlphaShow(TweenCallback onComplete = null)
        {
            AlphaFromTo(m_CanvasGroup, 0, 1, ALPHA_SHOW_TIME, onComplete);
        }

        private void AlphaDisappear(TweenCallback onComplete = null)
        {
            AlphaFromTo(m_CanvasGroup, 1, 0, ALPHA_DISAPPEAR_TIME, onComplete);
        }

        private void AlphaFromTo(CanvasGroup canvasGroup, float startAlpha , float endAlpha, float duration , TweenCallback onComplete = null )
        {
            DG.Tweening.DOTween.To((float alpha) =>
            {
                canvasGroup.alpha = alpha;
            },
            startAlpha, endAlpha, duration).SetEase(Ease.Linear).onComplete = onComplete;

        }

        private void MoveY(RectTransform tar , float startPos , float endPos , float duration , TweenCallback onComplete = null )
        {
            DG.Tweening.DOTween.To((float pos) =>
            {
                // Only Y is tweened; X is read back at every step and left unchanged.
                tar.anchoredPosition = new Vector2(tar.anchoredPosition.x, pos);
            },
            startPos, endPos, duration).SetEase(Ease.Linear).onComplete = onComplete;
        }
    }
}
