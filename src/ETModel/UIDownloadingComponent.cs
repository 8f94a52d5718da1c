/*
 * Shows resource download progress. The DownloadingBegin event creates the "Panel_Downloading" UI
 * and DownloadingFinish removes it, each also setting the init tip text. While the component
 * lives, its start system polls the BundleDownloaderComponent every 50 ms and passes byte counts
 * and percent to SetProgress. SetProgress formats size and speed strings and drives the slider;
 * speed is an average since Reset and refreshes about once per second.
 */
using UnityEngine;
using UnityEngine.UI;
using System;


namespace ETModel
{

    [EventAttribute("DownloadingFinish")]
    public class DownloadingFinishEvent_RemoveDownloadingUI : AEvent
    {
        public override void Run()
        {
            Game.Scene.GetComponent<UIComponent>().Remove("Panel_Downloading");
            Init.Instance.SetCheckTipContent("正在加载资源...");
        }
    }

    [EventAttribute("DownloadingBegin")]
    public class DownoadingBeginEvent_CreateDownloadingUI : AEvent
    {
        public override void Run()
        {
            Log.Info("DownloadingBeginEvent_CreateDownloadingUI");
            Init.Instance.SetCheckTipContent("正在更新资源...");
            Game.Scene.GetComponent<UIComponent>().Create("Panel_Downloading", false);
        }
    }





    [ObjectSystemAttribute]
    public class UIDownloadingComponentAwakeSystem : AwakeSystem<UIDownloadingComponent>
    {
        public override void Awake(UIDownloadingComponent self)
        {
            self.Awake();
        }
    }


    [ObjectSystemAttribute]
    public class UIDownloadingComponentStartSystem : StartSystem<UIDownloadingComponent>
    {
        public override async void Start(UIDownloadingComponent self)
        {
            TimerComponent timerComponent = Game.Scene.GetComponent<TimerComponent>();
            // After each await a changed InstanceId ends the loop, so a recycled component is not
            // driven by this old loop.
            long instanceId = self.InstanceId;
            while (!self.IsDisposed)
            {
                await timerComponent.WaitAsync(50);
                if (self.InstanceId != instanceId)
                {
                    return;
                }

                BundleDownloaderComponent bundleDownloaderComponent = Game.Scene.GetComponent<BundleDownloaderComponent>();
                // Without a downloader the tick is skipped and polling continues.
                if (null != bundleDownloaderComponent)
                {
                    long curByteCount, totalByteCount;
                    int progress = bundleDownloaderComponent.GetProgress(out curByteCount, out totalByteCount);

                    self.SetProgress(curByteCount, totalByteCount, progress);
                    Log.Info($"UIDownloadingComponent|{curByteCount},{totalByteCount},{progress}");

                }
            }
        }
    }

    public class UIDownloadingComponent : Component
    {
        private Slider mProgress;
        /// <summary>
        /// Passed to SmoothValue as the smoothing amount for the slider.
        /// </summary>
        private float mSmooth = 100f;
        private Text mTipText;
        private Text mDownloadText;
        private Text mSpeedText;
        private Text mProgressText;
        private Animation mTextAnim;

        GameObject mDownload;
        GameObject mCheckTip;
        double mTotal;
        /// <summary>
        /// Milliseconds since the speed text was last refreshed; reaching 1000 triggers a new speed
        /// value.
        /// </summary>
        double mSpeedIntervalTotalMilliseconds = 0;
        DateTime mLastDownloadDateTime;
        DateTime mStarttDownloadDateTime;

        public void Awake()
        {
            ReferenceCollector rc = this.GetParent<UI>().GameObject.GetComponent<ReferenceCollector>();
            this.mDownloadText = rc.Get<GameObject>("Text_down").GetComponent<Text>();
            this.mProgressText = rc.Get<GameObject>("Text_progress").GetComponent<Text>();
            this.mSpeedText = rc.Get<GameObject>("Text_speed").GetComponent<Text>();
            this.mProgress = rc.Get<GameObject>("Slider_Progress").GetComponent<Slider>();
            this.mTipText = rc.Get<GameObject>("Text_Tip").GetComponent<Text>();
            this.mTextAnim = rc.Get<GameObject>("Text_Tip").GetComponent<Animation>();
            Reset();
            UpdateProgress(0, "", "", "");

        }

        public override void Dispose()
        {
            // Returns early for an already disposed component so base.Dispose runs once.
            if (this.IsDisposed)
            {
                return;
            }

            base.Dispose();
        }

        public void OnDownloadingFinish()
        {
            Done();
            Reset();

        }

        /// <summary>
        /// Restarts the speed clock; called in Awake and after Done, so the year check in
        /// GetDownloadingProgress normally sees a real start time.
        /// </summary>
        private void Reset()
        {
            mStarttDownloadDateTime = DateTime.Now;
            this.mLastDownloadDateTime = DateTime.Now;
            this.mTotal = 0;
            this.mSpeedIntervalTotalMilliseconds = 0;
        }

        public void SetProgress(double download, double total, int progress)
        {
            // mTotal is kept so Done can show the final size.
            this.mTotal = total;
            string downloadStr, speedStr, progressStr;
            GetDownloadingProgress(download, total, out downloadStr, out speedStr, out progressStr);
            UpdateProgress(progress, downloadStr, speedStr, progressStr);

        }

        private void GetDownloadingProgress(double download, double total, out string downloadStr, out string speedStr, out string progressStr)
        {
            string totalStr = "";
            string downloadedStr = "";

            // At 1,024,000 bytes or more both sizes show as megabytes with two decimals, e.g.
            // 2097152 gives 2.00M. Below that they show as kilobytes with "####", which prints no
            // digits for values under 0.5, so 512000 gives 500KB and 0 gives just KB.
            if (total >= 1024 * 1000)
            {
                totalStr = (total / 1.0f / (1024 * 1024)).ToString("F2") + "M";
                downloadedStr = (download / 1.0f / (1024 * 1024)).ToString("F2") + "M";
            }
            else
            {
                totalStr = (total / 1.0f / 1024).ToString("####") + "KB";
                downloadedStr = (download / 1.0f / 1024).ToString("####") + "KB";
            }

            // A start time before year 2000 means Reset has not run and the DateTime default is
            // still set, so zero speed is shown.
            if (mStarttDownloadDateTime.Year < 2000)
            {
                speedStr = "0KB/s";
                speedStr = HelperConfig.Get("hotfix_res_progress_download2", speedStr);
            }
            else
            {
                TimeSpan span = DateTime.Now - mStarttDownloadDateTime;
                this.mSpeedIntervalTotalMilliseconds += (DateTime.Now - this.mLastDownloadDateTime).TotalMilliseconds;

                // Under one second since the last refresh the speed string is empty, which
                // UpdateProgress treats as keeping the old text.
                if (this.mSpeedIntervalTotalMilliseconds < 1000)
                {
                    speedStr = "";
                }
                else
                {
                    this.mSpeedIntervalTotalMilliseconds = 0;

                    // Average bytes per second since start, e.g. 3145728 bytes after 6000 ms gives
                    // 524288, shown as 512KB/s; the same 1,024,000 threshold switches to M/s.
                    var speed = download / span.TotalMilliseconds * 1000;
                    if (speed >= 1024 * 1000)
                    {
                        speedStr = (speed / 1.0f / (1024 * 1024)).ToString("F2") + "M/s";
                    }
                    else
                    {

                        speedStr = (speed / 1.0f / 1024).ToString("####") + "KB/s";
                    }
                    Log.Debug($"speedStr={speedStr},download={download}, span.TotalMilliseconds={span.TotalMilliseconds},mStarttDownloadDateTime={mStarttDownloadDateTime},DateTime.Now={DateTime.Now}");

                    speedStr = HelperConfig.Get("hotfix_res_progress_download2", speedStr);
                }
            }
            mLastDownloadDateTime = DateTime.Now;

            downloadStr = HelperConfig.Get("hotfix_res_progress_download1", new object[] { downloadedStr, totalStr });
            progressStr = HelperConfig.Get("hotfix_res_progress_download3");
        }

        /// <summary>
        /// Clears and stops the tip text, writes the download text, keeps the old speed text when
        /// speed is empty, and smooths the slider; exceptions are logged, not rethrown.
        /// </summary>
        private void UpdateProgress(float progress, string download, string speed, string progressperc)
        {
            try
            {
                SetTipText("");
                mTextAnim.enabled = false;
                this.mDownloadText.text = string.IsNullOrEmpty(download) ? "" : download;
                this.mSpeedText.text = string.IsNullOrEmpty(speed) ? this.mSpeedText.text : speed;

                this.mProgress.SmoothValue(progress, mSmooth, this.mProgressText, progressperc);
            }
            catch (Exception ex)
            {
                Log.Exp("UpdateProgress exp:", ex);
            }
        }

        private void SetTipText(string content)
        {
            this.mTipText.gameObject.SetActive(true);

            this.mTipText.text = string.IsNullOrEmpty(content) ? "" : content;

            this.mTextAnim.enabled = !string.IsNullOrEmpty(content);
        }

        /// <summary>
        /// Shows the final size as total of total, blanks the speed and sets the slider straight to
        /// full.
        /// </summary>
        private void Done()
        {
            this.mTextAnim.enabled = false;
            string downloadStr, speedStr, progressStr;
            GetDownloadingProgress(mTotal, mTotal, out downloadStr, out speedStr, out progressStr);
            mDownloadText.text = downloadStr;
            mSpeedText.text = "";
            mProgress.value = 1f;

        }
    }
}
