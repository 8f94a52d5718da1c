/*
 * Sizes a background Image so it covers the root canvas while keeping the image's width-to-height
 * ratio, leaving the overflowing side to be cropped. Start caches the canvas and its scale factor
 * and sizes the image once. Update repeats the sizing whenever the canvas scale factor changes.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Image))]
class UGUIBGAdapter : MonoBehaviour
{
    public float RawImageWidth = 1656;
    public float RawImageHeight = 720;
    float RawImageRatio = 1656f / 720; //背景图片原始长宽比


    private Image mImage;
    private RectTransform mCanvasRectTransform;
    float scaleFactor;
    private Canvas canvas;
	bool mInited = false;
    private RectTransform mRectrans;

    void Start()
    {
        mRectrans = GetComponent<RectTransform>();
        mImage = GetComponent<Image>();
        mCanvasRectTransform = ETModel.UIViewManager.Instance.GetRootCanvasTrans();
        if (mCanvasRectTransform!=null)
        {
            canvas = mCanvasRectTransform.GetComponent<Canvas>();
            scaleFactor = canvas.scaleFactor;
        }
             
        AdaptBG();
    }
    /// <summary>
    /// 铺满屏幕(按屏幕长款比与背景图片长款比判断以哪边为基准铺满屏幕)
    /// 不要旋转，不要拉伸，然后局部裁切
    /// </summary>
    void AdaptBG()
    {
		mInited = true;

		// On a missing canvas or sprite this logs and returns, but mInited is already set, so
		// Update still retries after a scale change.
		if (mCanvasRectTransform==null || mImage.overrideSprite == null)
        {
            ETModel.Log.Error(string.Format("UGUIBGAdapter AdaptBG Fail:{0},{1}", mCanvasRectTransform==null, mImage.overrideSprite==null));
            return;
        }       


        RawImageRatio = RawImageWidth / RawImageHeight;

        float RawScreenHeight = 0;
        float RawScreenWidth = 0;
        float screenHeight;
        float screenWidth;

        screenWidth = mCanvasRectTransform.sizeDelta.x;
        screenHeight = mCanvasRectTransform.sizeDelta.y;

        // Compares the real screen ratio with the image ratio. With a 1656 × 720 image (ratio 2.3)
        // and a 1920 × 1080 screen (about 1.78), the image matches the canvas height: a 1280 × 720
        // canvas yields a 1656 × 720 image with the sides cropped. A wider screen matches width
        // instead and crops top and bottom.
        bool horizontal = (Screen.width / (float)Screen.height) < RawImageRatio;
        ETModel.Log.Debug(string.Format("UGUIBGAdapter| sizeDelta:{0}, canvasX.Y = [{1},{2}], scaleFactor ={3}",
            mCanvasRectTransform.sizeDelta, screenWidth, screenHeight, scaleFactor));
        if (horizontal)
        {
            RawScreenHeight = screenHeight;
            RawScreenWidth = RawScreenHeight * RawImageRatio;
        }
        else
        {
            RawScreenWidth = screenWidth;
            RawScreenHeight = RawScreenWidth / RawImageRatio;
        }


        mRectrans.sizeDelta = new Vector2(RawScreenWidth, RawScreenHeight);
    }


    private void Update()
    {
        // scaleFactor stays 0 when no root canvas was found, which keeps Update from ever
        // re-adapting.
        if(scaleFactor <= 0)
        {
            return;
        }
		if(!mInited)
		{
			return;
		}
		if(canvas == null)
		{
			return;
		}
        // The 0.001 tolerance stops tiny float differences from triggering a resize.
        if (Mathf.Abs(canvas.scaleFactor - scaleFactor) > 0.001f)
        {
            scaleFactor = canvas.scaleFactor;
            AdaptBG();
        }
    }
}
