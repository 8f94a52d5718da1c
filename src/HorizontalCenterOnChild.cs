/*
 * Horizontal variant of CenterOnChild: it measures viewport width, and cell width and spacing
 * along x. Cell size comes from a GridLayoutGroup when present, otherwise from the first child's
 * preferred width and the layout group's spacing. A rightward last drag delta counts as positive.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class HorizontalCenterOnChild : CenterOnChild
{
	protected override float ViewRectSize()
	{
		if (_viewRect != null)
		{
			return _viewRect.rect.width;
		}

		return 0f;
	}

	protected override bool Positive()
	{
		return mSwipeDeltaVect.x > 0;
	}
	
	protected override  float CellSize(RectTransform item, out float space)
	{
		space = 0;
		if (grid != null)
		{
			space = grid.spacing.x;
			return grid.cellSize.x;
		}
		else if (layoutGroup != null && item != null)
		{
			space = layoutGroup.spacing; // 此位置可以精细化： 1.Layout类型计算 2.count 数量不对称， 算法修改
            // 此处的item是容器中占位的item
			return LayoutUtility.GetPreferredWidth(item.GetComponent<RectTransform>());
		}
        else
        {
            // With neither layout component, cells measure 0, so every snap position equals half
            // the viewport width.
            return 0f;
        }
	}
}
