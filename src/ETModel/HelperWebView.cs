/*
 * Wraps a single shared UniWebView behind static methods so Lua and C# callers can open a web page
 * over a UI region, run JavaScript in it and close it. Show creates the view lazily, subscribes
 * its page and message events, and stores the caller's load-result and message callbacks in static
 * fields. Those events later forward to the stored callbacks. Close unsubscribes the same
 * handlers, clears cache and cookies, destroys the GameObject and nulls the field, so the next
 * Show builds a fresh view. IsShow is a plain flag kept in step by Show, SetActive and Close.
 */
using System;
using System.Collections.Generic;
using System.Text;
using LuaInterface;
using UnityEngine;
using Brivolio;
using System.Linq;
using Eldeto.Util;

namespace ETModel
{
	/// <summary>
	/// UniWebView 帮助类
	/// </summary>
	[LuaCallCS]
	public class HelperWebView
	{
        //UniWebView
        static UniWebView mWebView;

        /// <summary>
        /// Message callback from the most recent Show; each Show replaces it, with null when
        /// onMessage is omitted.
        /// </summary>
        static Action<UniWebViewMessage> mMessageHandler;
        /// <summary>
        /// Load callback from the most recent Show: OnPageFinished passes true with the status code
        /// and url, OnPageErrorReceived passes false with the status code and error text.
        /// </summary>
        static Action<bool, int, string> mLoadResult;
        static bool _IsShow;
        /// <summary>
        /// Only a flag: setting it does not show or hide the view, while SetActive does both.
        /// </summary>
        public static bool IsShow
        {
            get { return _IsShow; }
            set { _IsShow = value; }
        }

    /// <summary>
    /// Takes the axis-aligned bounds of both rects' four world corners via min and max, then scales
    /// world distances to pixels with screen pixels per canvas world unit on each axis. The four
    /// Rect fields hold gaps, not a position and size: x is canvas top to rect top scaled by
    /// _ratioY, y is canvas left to rect left scaled by _ratioX, width is canvas bottom to rect
    /// bottom, and height is rect right to canvas right.
    /// </summary>
    public static Rect UniViewInsetsForIOS(RectTransform srcRt, RectTransform canvasRt)
    {
	        Rect uniRect = Rect.zero;
	        // If either rect is null, the error is logged and Rect.zero is returned.
	        if (null == srcRt || null == canvasRt)
	        {
	            Log.Error($"Uniwebview|UniViewInsetsForIOS| srcRt is null = {null == srcRt}, canvasRt is null = {null == canvasRt}");
	            return uniRect;
	        }
	        Vector3[] pos = new Vector3[4];
	        srcRt.GetWorldCorners(pos);
	        var xMinPos = pos.Min(c => c.x);
	        var xMaxPos = pos.Max(c => c.x);
	        var yMinPos = pos.Min(c => c.y);
	        var yMaxPos = pos.Max(c => c.y);
	
	        Vector3[] canvasPos = new Vector3[4];
	        canvasRt.GetWorldCorners(canvasPos);
	        var xMinCanvasPos = canvasPos.Min(c => c.x);
	        var xMaxCanvasPos = canvasPos.Max(c => c.x);
	        var yMinCanvasPos = canvasPos.Min(c => c.y);
	        var yMaxCanvasPos = canvasPos.Max(c => c.y);
	        
	        // Screen.width is an int divided by a float, so this is float division. For example, a
	        // canvas 10 world units wide on a 1080-pixel screen gives 108 pixels per unit.
	        var _ratioX = Screen.width / (xMaxCanvasPos - xMinCanvasPos);
	        var _ratioY = Screen.height / (yMaxCanvasPos - yMinCanvasPos);
	        
	        var x = (yMaxCanvasPos - yMaxPos) * _ratioY;
	        var y = (xMinPos - xMinCanvasPos) * _ratioX;
	        
	        var width = (yMinPos - yMinCanvasPos) * _ratioY;
	        var height = (xMaxCanvasPos - xMaxPos) * _ratioX;
	        // The int casts truncate toward zero, so 43.9 becomes 43.
	        uniRect = new Rect((int)x, (int)y, (int)width, (int)height);
	        Log.Info($"Uniwebview|UniViewInsetsForIOS| UniWebViewHelper.screen：{Screen.width}/{Screen.height}，AdaptedScreen：{SetCanvasBounds.AdaptedWidth}/{SetCanvasBounds.AdaptedHeight}，_ratioX={_ratioX},_ratioY={_ratioY}，vect ={uniRect}");

		    return uniRect;
    }


    /// <summary>
    /// Delegates unchanged on every platform.
    /// </summary>
    public static Rect GetViewInsets(RectTransform srcRt, RectTransform canvasRt)
    {
	    return UniViewInsetsForIOS(srcRt, canvasRt);
    }


    /// <summary>
    /// 向H5发送字符串形式命令
    /// </summary>
    [NoToLua]
    public static void SendCommondToJs2(string methodName, params string[] args)
    {
	    if (string.IsNullOrEmpty(methodName))
	    {
		    return;
	    }
	    //参数拼接
	    StringBuilder sb = new StringBuilder();
	    // Arguments are joined with no separator, so ("f", "a", "b") gives "f(ab)".
	    for (int i = 0; i < args.Length; i++)
	    {
		    sb.Append(args[i]);
	    }
	    var param = $"{methodName}({sb})";
	    Log.Info("SendCommondToJs CmdParam:" + param);
    }

    /// <summary>
    /// 发送字符串形式命令到H5页面
    /// </summary>
    /// <param name="jsStr"></param>
    public static void SendCommondToJs(string jsStr)
    {
	    // An empty string returns before logging, and a missing view returns after logging, so the
	    // command still shows in the log.
	    if (string.IsNullOrEmpty(jsStr))
	    {
		    return;
	    }
	    Log.Info($"Uniwebview|SendCommondToJs| {jsStr}");
	    if (null == mWebView)
	    {
		    return;
	    }
	    // The result arrives asynchronously and is only logged: resultCode "0" counts as success,
	    // any other code as fail. Nothing reaches the caller.
	    mWebView.EvaluateJavaScript(jsStr, paylaod =>
	    {
		    Log.Info(paylaod.resultCode.Equals("0")
			    ? $"Uniwebview|SendToJs|success  code = {paylaod.resultCode},{paylaod.data}"
			    : $"Uniwebview|SendToJs|fail code = {paylaod.resultCode},{paylaod.data}");
	    });
    }

    /// <summary>
    /// 向H5发送function形式命令
    /// </summary>
    [NoToLua]
    public static void SendCommondFucToJs(string methodName, params object[] args)
    {
	    if (string.IsNullOrEmpty(methodName))
	    {
		    return;
	    }
	    
	    if (null == mWebView)
	    {
		    return;
	    }
	    
	    //参数拼接
	    StringBuilder sb = new StringBuilder();
	    // Each argument is appended through its ToString and strings get no quotes, so callers
	    // pass JavaScript literals already quoted. For example, ("setScore", 5, "'a'") gives
	    // setScore(5,'a');.
	    for (int i = 0; i < args.Length; i++)
	    {
		    sb.Append(args[i]);
		    ///用逗号分割不同的参数
		    if (i != args.Length - 1)
		    {
			    sb.Append(',');
		    }
	    }
	    var param = $"{methodName}({sb});";
	    Log.Info($"Uniwebview|SendCommondFucToJs| {param}");
	    mWebView.EvaluateJavaScript(param, paylaod =>
	    {
		    Log.Info(paylaod.resultCode.Equals("0")
			    ? $"Uniwebview|SendToJs|success  code = {paylaod.resultCode},{paylaod.data}"
			    : $"Uniwebview|SendToJs|fail code = {paylaod.resultCode},{paylaod.data}");
	    });
    }

	/// <summary>
	/// Wraps every key and value in double quotes inside braces and passes the result as the second
	/// argument of OnReceivedMessageFromUnity, after the quoted cmd.
	/// </summary>
	private static string Convert2JsonStr(string cmd, Dictionary<string, string> parameters)
	{
		StringBuilder sb = new StringBuilder();
		sb.Append("{");
		var keys = parameters.Keys.ToList();
		for (int i = 0; i < keys.Count; i++)
		{
			var key = keys[i];
			var value = parameters[key];
			sb.Append("\"").Append(key).Append("\":\"").Append(value).Append("\",");
		}

		sb.Append("}");

		return "OnReceivedMessageFromUnity(\"" + cmd + "\"," + sb + ")";
	}

    /// <summary>
    /// CG生成相关代码时 调用
    /// </summary>
    /// <param name="url"></param>
    public static void Show(string url, RectTransform referTrans, Action<bool, int, string> loadResult, Action<UniWebViewMessage> onMessage = null)
    {
		// The callbacks are replaced before any platform check, so the desktop OpenURL path also
		// overwrites the previous ones.
		mMessageHandler = onMessage;
		mLoadResult = loadResult;
        // Setup and event subscription happen only when the view is created, so repeated Show
        // calls reuse it without subscribing handlers twice.
        if (null == mWebView)
        {
	        mWebView = new GameObject("UniWebView").AddComponent<UniWebView>();
	        //禁止内容内边距调整
	        mWebView.SetContentInsetAdjustmentBehavior(UniWebViewContentInsetAdjustmentBehavior.Never);
			mWebView.OnMessageReceived += OnReceivedMessage;
			mWebView.OnKeyCodeReceived += OnReceivedKeyCode;
            mWebView.OnPageStarted += OnPageStarted;
            mWebView.OnPageFinished += OnPageFinished;
            mWebView.OnPageErrorReceived += OnPageErrorReceived;
            mWebView.OnWebContentProcessTerminated += OnWebContentProcessTerminated;
	        // The frame follows referTrans; later size changes need
	        // OnRectTransformDimensionsChange to call UpdateFrame.
	        mWebView.ReferenceRectTransform = referTrans;
            mWebView.BackgroundColor = Constant.TransparentColor;
            mWebView.SetBackButtonEnabled(false);
            mWebView.SetShowSpinnerWhileLoading(false);
            mWebView.SetImmersiveModeEnabled(true);
			mWebView.SetShowToolbar(false, false, true, false);
            mWebView.SetAllowHTTPAuthPopUpWindow(false);
            mWebView.SetZoomEnabled(false);
            mWebView.SetBouncesEnabled(false);
            mWebView.SetCalloutEnabled(false);
            mWebView.SetDragInteractionEnabled(false);
            // A static call, so it applies to UniWebView as a whole rather than to this instance.
            UniWebView.SetJavaScriptEnabled(true);
        }
        // Off iOS, Android and the macOS editor, the URL opens in the system browser. The view
        // created above stays hidden, IsShow is unchanged and no load callback fires.
        if (Application.platform != RuntimePlatform.IPhonePlayer && Application.platform != RuntimePlatform.Android && Application.platform != RuntimePlatform.OSXEditor)
        {
	        Log.Info("Uniwebview|Application.OpenURL：" + url);
	        Application.OpenURL(url);
	        return;
        }
        Log.Info("UniWebView| url=" + url);
        // The else branch runs only when the field compares equal to null, which Unity's equality
        // also reports for a destroyed object.
        if (null != mWebView)
        {
            IsShow = true;
			// Loads first, then shows with a 0.4-second transition from the top edge.
			mWebView.Load(url, false, null);
			mWebView.Show(true, UniWebViewTransitionEdge.Top, 0.4f, null);
        }
        else
        {
            ToastMgr.Show("加载页面出错!", 0.2f, 2f);
            Close();
        }
    }

    /// <summary> 大小变化监听事件16-09-22 </summary>
    public static void OnRectTransformDimensionsChange()
    {
	    //大小改变时
	    if (null != mWebView)
	    {
		    // Recomputes the frame from the reference RectTransform set in Show.
		    mWebView.UpdateFrame();
	    }
	    
    }

    /// <summary>
    /// Forwards every raw message to the handler from the latest Show; when none is stored, it only
    /// logs.
    /// </summary>
    public static void OnReceivedMessage(UniWebView webView, UniWebViewMessage message)
    {
		Log.Info($"UniWebView|ReceivedMessage| {message.RawMessage}");
	    if (null != mMessageHandler) mMessageHandler(message);
	}

    private static void OnReceivedKeyCode(UniWebView webView, int keyCode)
    {
        Log.Info($"UniWebViewv|ReceivedKeyCode| {keyCode}");
    }

    private static void OnPageStarted(UniWebView webView, string url)
    {
        Log.Info("UniWebViewv|OnPageStarted| " + url);
    }

    private static void OnPageFinished(UniWebView webView, int statusCode, string url)
    {
        Log.Info($"UniWebViewv|OnPageFinished| statusCode = {statusCode}:{url}");
        mLoadResult?.Invoke(true, statusCode, url);
    }

    private static void OnPageErrorReceived(UniWebView webView, int statusCode, string errStr)
    {
        Log.Error($"UniWebView|OnPageErrorReceived| statusCode = {statusCode}:{errStr}");
        mLoadResult?.Invoke(false, statusCode, errStr);
    }

    /// <summary>
    /// iOS特有，WebContent当前进程终止
    /// </summary>
    /// <param name="webView"></param>
    private static void OnWebContentProcessTerminated(UniWebView webView)
    {
        Log.Error("UniWebView|OnWebContentProcessTerminated");
        if(null != webView)
        webView.Reload();
    }

    /// <summary>
    /// CG生成相关代码时 调用
    /// </summary>
    public static void Close()
    {
	    // The waiting dialog is hidden first, even when no view exists.
	    DialogMgr.HideWaiting();
		if (null != mWebView)
		{
			mWebView.Hide();
			// Removes exactly the handlers Show added, before the object is destroyed.
			mWebView.OnMessageReceived -= OnReceivedMessage;
			mWebView.OnKeyCodeReceived -= OnReceivedKeyCode;
            mWebView.OnPageStarted -= OnPageStarted;
            mWebView.OnPageFinished -= OnPageFinished;
            mWebView.OnPageErrorReceived -= OnPageErrorReceived;
            mWebView.OnWebContentProcessTerminated -= OnWebContentProcessTerminated;
            //内存管理
            mWebView.CleanCache();
            // ClearCookies is static, so it clears cookies for UniWebView as a whole, not just
            // this view.
            UniWebView.ClearCookies();
			UnityEngine.Object.Destroy(mWebView.gameObject);
			// Nulling the field makes the next Show rebuild the view and subscribe again.
			mWebView = null;
			Log.Info("UniWebView|Close| ");
		}
		// The flag is cleared whether or not a view existed.
		if (IsShow)
		{
			IsShow = false;
		}
    }

    /// <summary>
    /// 设置UI是否显示
    /// </summary>
    /// <param name="state"> 隐藏或显示</param>
    public static void SetActive(bool state)
    {
	    // With no view this does nothing, and IsShow is left as it was.
	    if (null != mWebView)
	    {
		    IsShow = state;
		    if (state)
		    {
			    mWebView.Show();
		    }
		    else
		    {
			    mWebView.Hide();
		    }
	    }
    }
	}
}
