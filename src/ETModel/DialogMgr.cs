/*
 * Static helpers show and hide the shared confirmation dialog, the waiting indicator and HTTP
 * error feedback. Each Show method looks up the UI named Panel_Confirm, creating it if absent, and
 * fetches or adds its UIConfirmComponent. It then activates the object and passes button
 * descriptions to SetView. HideConfirmPanel only deactivates the panel, so later calls reuse the
 * same object. The waiting indicator works only through two delegates that other code assigns, and
 * until they are set, ShowWaiting and HideWaiting do nothing.
 */
namespace ETModel
{
	using System;

	using EldetoGame;

	using UnityEngine;

	public static class DialogMgr
	{
		/// <summary>
		/// Hooks that other code assigns to hide and show the waiting view; the bool passed to the
		/// show hook is showTimeOutTip.
		/// </summary>
		public static Action HotFixHideWaiting;
		public static Action<bool> HotFixShowWaiting;

		/// <summary>
		/// 显示网络连接错误
		/// </summary>
		/// <see cref="ETModel.CommonManager.ShowHttpError"/>
		/// <param name="result"></param>
		/// <param name="showDialog"></param>
		/// <param name="OkAction"></param>
		/// <param name="btnDes"></param>
		public static void ShowHttpError(HttpDownloadResultInfo result, bool showDialog, Action OkAction, string btnDes = "确定")
		{
			// For the three network-failure results, the caller's button label is replaced by the
			// text for config key btn_connnect; any other failure keeps btnDes.
			switch (result.Result)
			{
				case HttpDownloadResult.NoNetwork:
					btnDes = HelperConfig.Get("btn_connnect");
					break;

				case HttpDownloadResult.TimeOut:
					btnDes = HelperConfig.Get("btn_connnect");
					break;
				case HttpDownloadResult.ConnectionTimeOut:
					btnDes = HelperConfig.Get("btn_connnect");
					break;
				// A successful result returns without showing anything.
				case HttpDownloadResult.Success: return;
			}

			// When showDialog is true, the error text appears in a one-button dialog with an empty
			// title; when it is false, the same text goes to ToastMgr instead.
			if (showDialog)
			{
				ShowConfirmViewOneBtn(result.Info, OkAction, "", btnDes);
			}
			else
			{
				ToastMgr.Show(result.Info, 0.2f, 2f);
			}
		}

		/// <summary>
		/// 隐藏等待界面
		/// </summary>
		public static void HideWaiting()
		{
			HotFixHideWaiting?.Invoke();
		}

		/// <summary>
		/// 显示等待界面
		/// </summary>
		/// <param name="showTimeOutTip"></param>
		public static void ShowWaiting(bool showTimeOutTip = true)
		{
			HotFixShowWaiting?.Invoke(showTimeOutTip);
		}

		/// <summary>
		/// 显示单按钮确认框
		/// </summary>
		public static UIConfirmComponent ShowConfirmViewOneBtn(string content, Action ok, string title = "", string btnDes = "", bool canResponse = true, bool okAutoClose = true, TextAnchor anchor = TextAnchor.MiddleCenter, float showTime = 0f, Action showTimeHandler = null)
		{
			// Reuses the existing Panel_Confirm if the UI component has one, and otherwise creates
			// it, so every dialog helper shares one panel.
			UI ui = Game.Scene.GetComponent<UIComponent>().Get("Panel_Confirm") ?? Game.Scene.GetComponent<UIComponent>().Create("Panel_Confirm", false);
			UIConfirmComponent confirm = ui.GetComponent<UIConfirmComponent>() ?? ui.AddComponent<UIConfirmComponent>();
			// Returns null without showing anything when no UIConfirmComponent can be obtained, so
			// callers must check the result.
			if (confirm == null)
			{
				return null;
			}

			// The panel may have been deactivated by HideConfirmPanel, so it is turned back on
			// before SetView.
			if (!ui.GameObject.activeSelf)
			{
				ui.GameObject.SetActive(true);
			}

			// The visible button runs ok; with okAutoClose true, the view closes before the
			// handler runs.
			UIConfirmComponent.FelxibleButtonInfo btnInfo = new UIConfirmComponent.FelxibleButtonInfo
			{
				BtnDes = btnDes,
				BtnType = FlexibleUIButton.ButtonType.Confirm,
				Handler = ok,
				CloseViewBeforeHandler = okAutoClose,
			};
			// The hidden left button carries the handler that runs when showTime ends.
			UIConfirmComponent.FelxibleButtonInfo timeInfo = btnInfo;
			timeInfo.Handler = showTimeHandler;
			// showTime is passed through with timeInfo as the left-button slot; the default of 0
			// is forwarded unchanged.
			confirm.SetView(content, UIConfirmComponent.ViewType.OneBtn, timeInfo, btnInfo, title, canResponse, anchor, showTime);
			return confirm;
		}

		/// <summary>
		/// 显示双按钮确认框（左确认色、右取消色）
		/// </summary>
		public static UIConfirmComponent ShowConfirmViewTwoBtnColorReverse(string content, Action ok, Action cancle, string title = "", string leftBtnDes = "", string rightBtnDes = "", bool canResponse = true, bool okAutoClose = true, TextAnchor anchor = TextAnchor.MiddleCenter, float showTime = 0f)
		{
			UI ui = Game.Scene.GetComponent<UIComponent>().Get("Panel_Confirm") ?? Game.Scene.GetComponent<UIComponent>().Create("Panel_Confirm", false);
			UIConfirmComponent confirm = ui.GetComponent<UIConfirmComponent>() ?? ui.AddComponent<UIConfirmComponent>();
			if (confirm == null)
			{
				return null;
			}

			if (!ui.GameObject.activeSelf)
			{
				ui.GameObject.SetActive(true);
			}

			// In this variant the left button is styled as Confirm but runs the cancel action, and
			// the right button is styled as Decline but runs ok.
			UIConfirmComponent.FelxibleButtonInfo leftInfo = new UIConfirmComponent.FelxibleButtonInfo
			{
				BtnType = FlexibleUIButton.ButtonType.Confirm,
				Handler = () => { cancle?.Invoke(); },
				CloseViewBeforeHandler = true,
				BtnDes = leftBtnDes,
			};
			UIConfirmComponent.FelxibleButtonInfo rightInfo = new UIConfirmComponent.FelxibleButtonInfo
			{
				BtnType = FlexibleUIButton.ButtonType.Decline,
				Handler = ok,
				CloseViewBeforeHandler = okAutoClose,
				BtnDes = rightBtnDes,
			};
			confirm.SetView(content, UIConfirmComponent.ViewType.TwoBtn, leftInfo, rightInfo, title, canResponse, anchor, showTime);
			return confirm;
		}

		/// <summary>
		/// 显示双按钮确认框
		/// </summary>
		public static UIConfirmComponent ShowConfirmViewTwoBtn(string content, Action ok, Action cancle, string title = "", string leftBtnDes = "", string rightBtnDes = "", bool canResponse = true, bool okAutoClose = true, TextAnchor anchor = TextAnchor.MiddleCenter, float showTime = 0f)
		{
			UI ui = Game.Scene.GetComponent<UIComponent>().Get("Panel_Confirm") ?? Game.Scene.GetComponent<UIComponent>().Create("Panel_Confirm", false);
			UIConfirmComponent confirm = ui.GetComponent<UIConfirmComponent>() ?? ui.AddComponent<UIConfirmComponent>();
			if (confirm == null)
			{
				return null;
			}

			if (!ui.GameObject.activeSelf)
			{
				ui.GameObject.SetActive(true);
			}

			// Here the left button is styled as Decline and runs cancel, and the right button is
			// styled as Confirm and runs ok, the reverse styling of
			// ShowConfirmViewTwoBtnColorReverse.
			UIConfirmComponent.FelxibleButtonInfo leftInfo = new UIConfirmComponent.FelxibleButtonInfo
			{
				BtnType = FlexibleUIButton.ButtonType.Decline,
				Handler = () => { cancle?.Invoke(); },
				CloseViewBeforeHandler = true,
				BtnDes = leftBtnDes,
			};
			UIConfirmComponent.FelxibleButtonInfo rightInfo = new UIConfirmComponent.FelxibleButtonInfo
			{
				BtnType = FlexibleUIButton.ButtonType.Confirm,
				Handler = ok,
				CloseViewBeforeHandler = okAutoClose,
				BtnDes = rightBtnDes,
			};
			confirm.SetView(content, UIConfirmComponent.ViewType.TwoBtn, leftInfo, rightInfo, title, canResponse, anchor, showTime);
			return confirm;
		}

		/// <summary>
		/// 隐藏确认框
		/// </summary>
		public static void HideConfirmPanel()
		{
			UI ui = Game.Scene.GetComponent<UIComponent>().Get("Panel_Confirm");
			// Does nothing when the panel was never created or has no UIConfirmComponent.
			if (ui?.GetComponent<UIConfirmComponent>() == null)
			{
				return;
			}

			// The panel is only deactivated, not destroyed, so the next Show call finds it through
			// Get and reactivates it.
			if (ui.GameObject.activeSelf)
			{
				ui.GameObject.SetActive(false);
			}
		}
	}
}
