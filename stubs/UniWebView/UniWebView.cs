// Stand-in for the UniWebView plugin (native web view): loads the page over HTTP (or from a file) without
// showing it, raises the page events on the main thread, turns "uniwebview://" navigations into messages,
// and answers JavaScript calls with a result payload (no script engine).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using UnityEngine;

public class UniWebView : MonoBehaviour
{
    public delegate void MessageReceivedDelegate(UniWebView webView, UniWebViewMessage message);
    public delegate void KeyCodeReceivedDelegate(UniWebView webView, int keyCode);
    public delegate void PageStartedDelegate(UniWebView webView, string url);
    public delegate void PageFinishedDelegate(UniWebView webView, int statusCode, string url);
    public delegate void PageErrorReceivedDelegate(UniWebView webView, int errorCode, string errorMessage);
    public delegate void WebContentProcessTerminatedDelegate(UniWebView webView);

    public event MessageReceivedDelegate OnMessageReceived;
    public event KeyCodeReceivedDelegate OnKeyCodeReceived;
    public event PageStartedDelegate OnPageStarted;
    public event PageFinishedDelegate OnPageFinished;
    public event PageErrorReceivedDelegate OnPageErrorReceived;
    public event WebContentProcessTerminatedDelegate OnWebContentProcessTerminated;

    static readonly HttpClient http = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
    static bool javaScriptEnabled;

    public RectTransform ReferenceRectTransform { get; set; }
    public Color BackgroundColor { get; set; }
    string url;

    readonly Queue<Action> events = new Queue<Action>();
    int loadCount;
    bool pageLoaded;

    public static void SetJavaScriptEnabled(bool enabled) { javaScriptEnabled = enabled; }

    /// <summary>
    /// Only logs at Debug level, while UniWebView clears the cookies of its native web view.
    /// </summary>
    public static void ClearCookies() { UniWebViewLogger.Instance.Log(UniWebViewLogger.Level.Debug, "ClearCookies"); }

    /// <summary>
    /// These setters, UpdateFrame and CleanCache do nothing in this stub, whereas UniWebView
    /// applies them to its native view.
    /// </summary>
    public void SetContentInsetAdjustmentBehavior(UniWebViewContentInsetAdjustmentBehavior behavior) { }
    public void SetBackButtonEnabled(bool enabled) { }
    public void SetShowSpinnerWhileLoading(bool flag) { }
    public void SetImmersiveModeEnabled(bool enabled) { }
    public void SetShowToolbar(bool show, bool animated = false, bool onTop = true, bool adjustInset = false) { }
    public void SetAllowHTTPAuthPopUpWindow(bool flag) { }
    public void SetZoomEnabled(bool enabled) { }
    public void SetBouncesEnabled(bool enabled) { }
    public void SetCalloutEnabled(bool enabled) { }
    public void SetDragInteractionEnabled(bool enabled) { }
    public void UpdateFrame() { }
    public void CleanCache() { }

    /// <summary>
    /// skipEncoding and readAccessURL are ignored here, unlike UniWebView.
    /// </summary>
    public void Load(string url, bool skipEncoding = false, string readAccessURL = null)
    {
        UniWebViewLogger.Instance.Log(UniWebViewLogger.Level.Info, "Load: " + url);
        int load = ++loadCount;
        pageLoaded = false;
        if (url.StartsWith("uniwebview://", StringComparison.OrdinalIgnoreCase))
        {
            Post(load, () => OnMessageReceived?.Invoke(this, new UniWebViewMessage(url)));
            return;
        }
        this.url = url;
        Post(load, () => OnPageStarted?.Invoke(this, url));
        Task.Run(() => Fetch(url)).ContinueWith(t => Post(load, () =>
        {
            var (code, error) = t.Result;
            pageLoaded = error == null;
            if (error == null)
                OnPageFinished?.Invoke(this, code, url);
            else
                OnPageErrorReceived?.Invoke(this, code, error);
        }));
    }

    static async Task<(int, string)> Fetch(string url)
    {
        try
        {
            var uri = new Uri(url);
            if (uri.IsFile)
                return File.Exists(uri.LocalPath) ? (200, null) : (-14, "File not found: " + uri.LocalPath);
            using (var response = await http.GetAsync(uri))
                return ((int)response.StatusCode, null);
        }
        catch (TaskCanceledException)
        {
            return (-8, "The connection timed out");
        }
        catch (Exception e) when (e is HttpRequestException || e is UriFormatException || e is IOException)
        {
            return (-6, e.Message);
        }
    }

    public void Reload()
    {
        if (url != null) Load(url);
    }

    /// <summary>
    /// Nothing is shown or animated here, and the completion handler is queued for the next Update.
    /// UniWebView calls it once its view has been shown.
    /// </summary>
    public bool Show(bool fade = false, UniWebViewTransitionEdge edge = UniWebViewTransitionEdge.None, float duration = 0.4f, Action completionHandler = null)
    {
        Post(loadCount, completionHandler);
        return true;
    }

    public bool Hide(bool fade = false, UniWebViewTransitionEdge edge = UniWebViewTransitionEdge.None, float duration = 0.4f, Action completionHandler = null)
    {
        Post(loadCount, completionHandler);
        return true;
    }

    public void EvaluateJavaScript(string jsString, Action<UniWebViewNativeResultPayload> completionHandler = null)
    {
        UniWebViewLogger.Instance.Log(UniWebViewLogger.Level.Info, "EvaluateJavaScript: " + jsString);
        // No script is run here, so a success is always code "0" with empty data, whereas
        // UniWebView passes back the script's result.
        var payload = pageLoaded && javaScriptEnabled
            ? new UniWebViewNativeResultPayload { resultCode = "0", data = "" }
            : new UniWebViewNativeResultPayload { resultCode = "-1", data = pageLoaded ? "JavaScript disabled" : "No page loaded" };
        Post(loadCount, () => completionHandler?.Invoke(payload));
    }

    void Post(int load, Action action)
    {
        if (action == null) return;
        lock (events) events.Enqueue(() => { if (load == loadCount) action(); });
    }

    void Update()
    {
        while (true)
        {
            Action action;
            lock (events)
            {
                if (events.Count == 0) return;
                action = events.Dequeue();
            }
            action();
        }
    }

    void OnDestroy()
    {
        loadCount++;
        lock (events) events.Clear();
    }
}

public class UniWebViewMessage
{
    public string RawMessage { get; private set; }

    public UniWebViewMessage(string rawMessage)
    {
        RawMessage = rawMessage;
    }
}

public class UniWebViewNativeResultPayload
{
    public string resultCode;
    public string data;
}

public class UniWebViewLogger
{
    public enum Level
    {
        Verbose = 0,
        Debug = 10,
        Info = 20,
        Critical = 80,
        Off = 99,
    }

    public interface ILogger
    {
        void Verbose(string message);
        void Debug(string message);
        void Information(string message);
        void Warning(string message);
        void Error(string message);
        void Exception(string message, Exception exception);
    }

    static UniWebViewLogger instance;
    public static UniWebViewLogger Instance { get { return instance ?? (instance = new UniWebViewLogger()); } }

    public ILogger Logger { get; set; }
    public Level LogLevel { get; set; } = Level.Critical;

    internal void Log(Level level, string message)
    {
        if (Logger == null || level < LogLevel) return;
        if (level >= Level.Critical) Logger.Error(message);
        else if (level >= Level.Info) Logger.Information(message);
        else if (level >= Level.Debug) Logger.Debug(message);
        else Logger.Verbose(message);
    }
}
