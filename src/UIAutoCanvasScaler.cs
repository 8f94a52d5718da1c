/*
 * Configures a CanvasScaler on the same object once at start, based on the screen's aspect ratio.
 * Orien decides whether the long or the short screen side counts as width. Mode then either
 * interpolates matchWidthOrHeight between two ratios or interpolates the reference resolution
 * between two presets. Both modes write the static ReferenceResolution, which all instances share;
 * the match mode writes it one second later from the canvas's measured size.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class UIAutoCanvasScaler : MonoBehaviour
{   
    public enum ScaleMode
    {
        AutoMatchWidthOrHeight = 0,
        AutoReferenceResolution = 1
    }

    public enum Orientation
    {
        Lanscape = 0,
        Portrait = 1
    }
    /// <summary>
    /// 实际屏幕宽高比、最小缩放比、对应的定比缩放值
    /// </summary>
    [Range(0, 2)]
    public float ratioForScalerMatch0 = 4.0f / 3;
    [Range(0, 2)]
    public float ratioForScalerMatch1 = 16.0f / 9;
    /// <summary>
    /// 实际屏幕宽高比、最小缩放比、对应的分辨率
    /// </summary>
    public Vector2 resolution0 = new Vector2(1536, 1024);
    public Vector2 resolution1 = new Vector2(1366, 768);
    public static Vector2 ReferenceResolution;
    public ScaleMode Mode = ScaleMode.AutoMatchWidthOrHeight;
    public Orientation Orien = Orientation.Lanscape;
    private CanvasScaler scaler;
    private RectTransform canvasRect;

    void Awake()
    {
        scaler = GetComponent<CanvasScaler>();
        canvasRect = GetComponent<RectTransform>();
    }
    void Start()
    {
        AdjustScalerMatch();
    }
    void AdjustScalerMatch()
    {
        if (scaler == null)
            return;
        // Only the lengths of the screen's sides are used, so the result does not depend on the
        // current device rotation.
        float shortSide = Mathf.Min(Screen.width, Screen.height);
        float longSide = Mathf.Max(Screen.width, Screen.height);

        float width = 0;
        float height = 0;

        switch (Orien)
        {
            case Orientation.Lanscape:
                width = longSide;
                height = shortSide;
                break;
            case Orientation.Portrait:
                width = shortSide;
                height = longSide;
                break;
        }

        float sceenRatio = width / height;
        if (Mode == ScaleMode.AutoMatchWidthOrHeight)
        {
            // InverseLerp clamps to 0–1. A 2048 × 1536 screen (1.33) gives 0, matching width; a
            // 1920 × 1080 screen (1.78) gives 1, matching height; a ratio of about 1.56 gives 0.5.
            float t = Mathf.InverseLerp(ratioForScalerMatch0, ratioForScalerMatch1, sceenRatio);
            scaler.matchWidthOrHeight = t;
            StartCoroutine(GetResolution());
        }
        else if (Mode == ScaleMode.AutoReferenceResolution)
        {
            float ratio0 = resolution0.x / resolution0.y;
            float ratio1 = resolution1.x / resolution1.y;
            // With the default presets, ratio0 is 1.5 and ratio1 about 1.78. A 1.64 screen gives t
            // about 0.5 and a reference resolution near 1451 × 896, and ratios outside the range
            // clamp to one preset.
            float t = Mathf.InverseLerp(ratio0, ratio1, sceenRatio);
            Vector2 res = Vector2.Lerp(resolution0, resolution1, t);
            scaler.referenceResolution = res;
            ReferenceResolution = res;
            ETModel.Log.Error("ScaleMode.AutoReferenceResolution AutoReferenceResolution  ReferenceResolution = " + canvasRect.rect.size);
        }
    }
    private IEnumerator GetResolution()
    {
        // Reads the canvas size one second later, after the scaler has applied the new match
        // value.
        yield return new WaitForSeconds(1);
        ETModel.Log.Info("canvasRect.rect.size = " + canvasRect.rect.size);
        ReferenceResolution = canvasRect.rect.size;
        ETModel.Log.Info("AutoMatchWidthOrHeight ReferenceResolution = " + ReferenceResolution);

    }
}
