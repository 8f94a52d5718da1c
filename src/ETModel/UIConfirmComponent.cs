/*
 * Drives the confirm panel: Awake binds buttons, toggle and content text from the
 * ReferenceCollector and wires the click handlers once. SetView is then called for each use to set
 * text, button labels, handlers and an optional auto-close timer. A click reports a burying click,
 * hides the panel's GameObject and runs the stored handler. OnActive(true) clears both handlers
 * and detaches the toggle listener, so SetView and ListenToggle must follow activation, not
 * precede it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using System;


namespace ETModel
{
    /// <summary>
    /// Runs the component's Awake when the framework creates a UIConfirmComponent.
    /// </summary>
    [ObjectSystemAttribute]
    public class UIConfirmComponentAwakeSystem : AwakeSystem<UIConfirmComponent>
    {
        public override void Awake( UIConfirmComponent self )
        {
            self.Awake();
        }
    }

    public class UIConfirmComponent : Component
    {
        private Button mLeftBtn;        
        private Button mRightBtn;
        private FlexibleUIButton mFlexibleLeftBtn;
        private FlexibleUIButton mFlexibleRightBtn;
        private Text mContent;
        private RectTransform mContentTrans;
        private Toggle mToggle;

        public enum ViewType
        {
            OneBtn,
            TwoBtn
        }
        private ViewType mViewType;
        private Action mOnRightAction;
        private Action mOnLeftAction;
        UnityAction<bool> mToggleOnValueChanged;
        /// <summary>
        /// Set from the right button's CloseViewBeforeHandler in SetView; when false the right
        /// button runs its handler without hiding the panel.
        /// </summary>
        private bool mAutoClose = true;

        /// <summary>
        /// Per-button settings for SetView. A default struct leaves CloseViewBeforeHandler false,
        /// so callers use Init to get the closing, Confirm-type defaults.
        /// </summary>
        public struct FelxibleButtonInfo
        {
            public string BtnDes;
            public FlexibleUIButton.ButtonType BtnType;
            public Action Handler;
            public bool CloseViewBeforeHandler;
            public void Init()
            {
                CloseViewBeforeHandler = true;
                BtnType = FlexibleUIButton.ButtonType.Confirm;
                Handler = null;
            }
        }

        public void Awake()
        {
            ReferenceCollector rc = this.GetParent<UI>().GameObject.GetComponent<ReferenceCollector>();



            this.mLeftBtn = rc.Get<GameObject>("Button_Left").GetComponent<Button>();
            this.mRightBtn = rc.Get<GameObject>("Button_Right").GetComponent<Button>();
            this.mToggle = rc.Get<GameObject>("Toggle").GetComponent<Toggle>();

            this.mContent = rc.Get<GameObject>("Content_Text").GetComponent<Text>();
            this.mContentTrans = this.mContent.GetComponent<RectTransform>();
            this.mFlexibleLeftBtn = rc.Get<GameObject>("Button_Left").GetComponent<FlexibleUIButton>();
            this.mFlexibleRightBtn = rc.Get<GameObject>("Button_Right").GetComponent<FlexibleUIButton>();

            // The left handler is cleared after it runs, so a second click before the next SetView
            // does nothing.
            this.mLeftBtn.onClick.Add(() =>
            {

                CommonManager.ButtonBuryingClickAccount(BuryingID.EM_ModuleId.TIP, BuryingID.EM_ViewId.CONFIRMVIEW, BuryingID.EM_ButtonId.CONFIRMVIEW_click_left);
                Show(false, () =>
                {
                    if (mOnLeftAction != null)
                    {
                        mOnLeftAction();
                        mOnLeftAction = null;
                    }
                });
            });

            this.mRightBtn.onClick.Add(() =>
            {
                Log.Info($"ConfirmView|ClickBtnRight| mOnRightAction == null ? {mOnRightAction == null}");
                // A right click stops any pending auto-close timer, so the timed left action
                // cannot also fire.
                HelperTimer.Kill(mTimer);
                CommonManager.ButtonBuryingClickAccount(BuryingID.EM_ModuleId.TIP, BuryingID.EM_ViewId.CONFIRMVIEW, BuryingID.EM_ButtonId.CONFIRMVIEW_click_right);

                if (mAutoClose)
                {
                    Show(false, () =>
                    {
                        mOnRightAction?.Invoke();
                    });
                }
                else
                {
                    mOnRightAction?.Invoke();
                }
            });
        }



        public void SetView(string content, ViewType viewType, FelxibleButtonInfo leftBtn, FelxibleButtonInfo rightBtn, string title ="", bool canResponseKey = true, TextAnchor anchor = TextAnchor.MiddleCenter, float showTime = 0)
        {
            mContent.alignment = anchor;
            // Content height is 346 without the toggle; ListenToggle shrinks it to 250.
            var newSize = 346;
            mContentTrans.sizeDelta = new Vector2(this.mContentTrans.sizeDelta.x, newSize);
            this.mContent.SetText(content);


            mViewType = viewType;

            mOnRightAction = rightBtn.Handler;
            mOnLeftAction = leftBtn.Handler;
            mAutoClose = rightBtn.CloseViewBeforeHandler;

            switch (viewType)
            {
                case ViewType.OneBtn:
                    UtilGameObject.SetActiveself(mFlexibleLeftBtn.gameObject, false);
                    UtilGameObject.SetActiveself(mFlexibleRightBtn.gameObject, true);
                    var rightBtnStr = !string.IsNullOrEmpty(rightBtn.BtnDes) ? rightBtn.BtnDes : HelperConfig.Get("btn_confirm");
                    mFlexibleRightBtn.SetButtonType(rightBtn.BtnType, rightBtnStr);
                    break;
                case ViewType.TwoBtn:
                    UtilGameObject.SetActiveself(mFlexibleLeftBtn.gameObject, true);

                    UtilGameObject.SetActiveself(mFlexibleRightBtn.gameObject, true);

                    // An empty BtnDes falls back to a config label: cancel for the left button,
                    // confirm for the right.
                    var leftBtnStr = !string.IsNullOrEmpty(leftBtn.BtnDes) ? leftBtn.BtnDes : HelperConfig.Get("btn_cancle");

                    mFlexibleLeftBtn.SetButtonType(leftBtn.BtnType, leftBtnStr);
 
                    var rightBtnStr1 = !string.IsNullOrEmpty(rightBtn.BtnDes) ? rightBtn.BtnDes : HelperConfig.Get("btn_confirm");
 
                    mFlexibleRightBtn.SetButtonType(rightBtn.BtnType, rightBtnStr1);
                   
                    break;
                default:
                    break;
            }

            // Any earlier timer is cancelled first. A showTime above 0.001 in magnitude starts a
            // timer that hides the panel and runs the left handler; 0 keeps the panel up until a
            // click.
            HelperTimer.Kill(mTimer);
            if (Math.Abs(showTime) > 0.001f)
            {
                mTimer = HelperTimer.Wait(showTime, () =>
                {
                    Show(false);
                    if (mOnLeftAction != null)
                    {
                        mOnLeftAction();
                    }
                });
            }
        }


        /// <summary>
        /// Handle returned by HelperTimer.Wait for the auto-close timer; 0 until a timer is set.
        /// </summary>
        uint mTimer;
        /// <summary>
        /// Only hiding is done here: the panel's GameObject is deactivated and then hideCb runs;
        /// Show(true) has no effect.
        /// </summary>
        private void Show(bool show, Action hideCb = null)
        {
            if (show == false)
            {
                this.GetParent<UI>().GameObject.SetActive(false);
                if (hideCb != null)
                {
                    hideCb();
                }
            }
        }

        /// <summary>
        /// Both branches detach the toggle listener and hide the toggle; activation also clears
        /// both handlers so a reused panel keeps nothing from its previous use.
        /// </summary>
        public void OnActive(bool v)
        {
            if (v == false)
            {
                if (mToggleOnValueChanged!=null)
                {
                    mToggle.onValueChanged.RemoveListener(mToggleOnValueChanged);
                }
                mToggle.gameObject.SetActive(false);
                return;
            }
            //还原参数
            Log.Info("ConfirmView OnActive");
            this.mOnRightAction = null;
            this.mOnLeftAction = null;
            if (mToggleOnValueChanged != null)
            {
                mToggle.onValueChanged.RemoveListener(mToggleOnValueChanged);
            }

            mToggle.gameObject.SetActive(false);
        }

        /// <summary>
        /// Shows the toggle and attaches callBack before setting isOn, so the callback fires if
        /// isOn differs from the toggle's current value; the listener stays until OnActive runs.
        /// </summary>
        public void ListenToggle(bool isOn, UnityAction<bool> callBack)
        {
            Log.Info($"ConfirmView|ListenToggle");
            mToggle.gameObject.SetActive(true);

            mToggleOnValueChanged = callBack;
            mToggle.onValueChanged.AddListener(mToggleOnValueChanged);
            mToggle.isOn = isOn;
            var newSize = 250;
            mContentTrans.sizeDelta = new Vector2(this.mContentTrans.sizeDelta.x, newSize);
        }
    }
}
