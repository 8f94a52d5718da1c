/*
 * Adjusts a RectTransform once in Start to account for a screen safe area, using horizontal insets
 * read from SetCanvasBounds. The chosen AdaptType decides whether the element is widened into the
 * margins or pulled inward from them, and ShrinkRatio scales the inward cases. Elements stretched
 * over the whole parent (anchors 0 to 1) change through offsets, while any other anchoring changes
 * sizeDelta. mInited limits Start to one pass, and ReInit clears it so the change applies again.
 */
using UnityEngine;
using UnityEngine.UI;

public class SetFullScreen : MonoBehaviour 
{
	/// <summary>
	/// Selects the branch in Start. BG, Button and Left grow the element, while the three Shrink
	/// values move edges inward by ShrinkRatio times the inset.
	/// </summary>
	public enum AdaptType
	{
		BG,
		Button,
		Left,
		LeftShrink,
		RightShrink,
		LeftAndRightShrink,
	}

	public AdaptType Adaption;


	/// <summary>
	/// 整体缩小比例
	/// </summary>
	public float ShrinkRatio = 1f;

	
	/// <summary>
	/// Prevents the changes from being applied twice, because each branch adds to the current
	/// offsets or size.
	/// </summary>
	bool mInited = false;
    /// <summary>
    /// Runs the adaptation again; the offsets are added to the current values once more.
    /// </summary>
    public void ReInit()
    {
        mInited = false;
        Start();
    }
	void Start () 
	{
		if (mInited)
		{
			return;
		}
		RectTransform tempRectTransform = this.GetComponent<RectTransform>();

		switch(Adaption)
		{
		    case AdaptType.BG:  //背景缩放
                    // With AdaptedSafeRect = (40, 20), offsetMin (0, 0) becomes (-40, -20) and
                    // offsetMax (0, 0) becomes (40, 0). The element gains 40 units on each side
                    // and 20 below, while the top edge stays.
                    if (tempRectTransform.anchorMin == Vector2.zero && tempRectTransform.anchorMax == Vector2.one)   //canvas 铺满时使用offset   背景通常是这样
                    {
                        tempRectTransform.offsetMin = new Vector2(tempRectTransform.offsetMin.x - SetCanvasBounds.AdaptedSafeRect.x, tempRectTransform.offsetMin.y - SetCanvasBounds.AdaptedSafeRect.y);
                        tempRectTransform.offsetMax = new Vector2(tempRectTransform.offsetMax.x + SetCanvasBounds.AdaptedSafeRect.x, tempRectTransform.offsetMax.y);
                    }
				    else
                    {
                        // Without full stretch the width grows by twice the inset, so an inset of
                        // 40 adds 80 to sizeDelta.x; height is unchanged.
                        tempRectTransform.sizeDelta = new Vector2(tempRectTransform.sizeDelta.x + SetCanvasBounds.AdaptedSafeRect.x * 2, tempRectTransform.sizeDelta.y);
                    }
				break;
		        case AdaptType.Button:  //按钮   按钮防止出现安全区可能点击故使用原安全区
                    // Uses SafeRect rather than AdaptedSafeRect, and changes sizeDelta whatever
                    // the anchors are.
                    tempRectTransform.sizeDelta = new Vector2(tempRectTransform.sizeDelta.x + SetCanvasBounds.SafeRect.x * 2, tempRectTransform.sizeDelta.y);
				break;

		        case AdaptType.Left:
                    if (tempRectTransform.anchorMin == Vector2.zero && tempRectTransform.anchorMax == Vector2.one) 
                    {
                        // Only the left edge moves outward; the non-stretched branch instead adds
                        // a single SafeRect.x to the width.
                        tempRectTransform.offsetMin = new Vector2(tempRectTransform.offsetMin.x - SetCanvasBounds.AdaptedSafeRect.x, tempRectTransform.offsetMin.y);
                    }
                    else
                    {
                        tempRectTransform.sizeDelta = new Vector2(tempRectTransform.sizeDelta.x + SetCanvasBounds.SafeRect.x, tempRectTransform.sizeDelta.y);
                    }
				break;  
		        case AdaptType.LeftShrink:
                    if (tempRectTransform.anchorMin == Vector2.zero && tempRectTransform.anchorMax == Vector2.one)
                    {
                        // With AdaptedSafeRect.x = 40 and ShrinkRatio 0.5, the left edge moves 20
                        // units inward.
                        tempRectTransform.offsetMin = new Vector2(tempRectTransform.offsetMin.x + SetCanvasBounds.AdaptedSafeRect.x * ShrinkRatio, tempRectTransform.offsetMin.y);
                    }
                    else
                    {
                        tempRectTransform.sizeDelta = new Vector2(tempRectTransform.sizeDelta.x - SetCanvasBounds.SafeRect.x * ShrinkRatio, tempRectTransform.sizeDelta.y);
                    }
				break;
		        case AdaptType.RightShrink:
                    if (tempRectTransform.anchorMin == Vector2.zero && tempRectTransform.anchorMax == Vector2.one)
                    {
                        // Moves only the right edge inward; offsetMax is subtracted because the
                        // right offset is measured in the opposite direction.
                        tempRectTransform.offsetMax = new Vector2(tempRectTransform.offsetMax.x - SetCanvasBounds.AdaptedSafeRect.x * ShrinkRatio, tempRectTransform.offsetMax.y);
                    }
                    else
                    {
                        tempRectTransform.sizeDelta = new Vector2(tempRectTransform.sizeDelta.x - SetCanvasBounds.SafeRect.x * ShrinkRatio, tempRectTransform.sizeDelta.y);
                    }
				break;
		        case AdaptType.LeftAndRightShrink:
                    if (tempRectTransform.anchorMin == Vector2.zero && tempRectTransform.anchorMax == Vector2.one)
                    {
                        tempRectTransform.offsetMin = new Vector2(tempRectTransform.offsetMin.x + SetCanvasBounds.AdaptedSafeRect.x * ShrinkRatio, tempRectTransform.offsetMin.y);
                        tempRectTransform.offsetMax = new Vector2(tempRectTransform.offsetMax.x - SetCanvasBounds.AdaptedSafeRect.x * ShrinkRatio, tempRectTransform.offsetMax.y);
                    }
                    else
                    {
                        // Both sides shrink, so the non-stretched width loses twice the scaled
                        // inset, e.g. 40 × 2 × 0.5 = 40.
                        tempRectTransform.sizeDelta = new Vector2(tempRectTransform.sizeDelta.x - SetCanvasBounds.SafeRect.x * 2 * ShrinkRatio, tempRectTransform.sizeDelta.y);
                    }
				break;
		}
		mInited = true;
	}

}
