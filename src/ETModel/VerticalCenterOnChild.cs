/*
 * Supplies the vertical measurements that CenterOnChild needs: axis 1 (y), swipe direction from
 * the y delta, and the viewport height as view size. Item height and spacing come from the grid
 * layout if present, otherwise from the layout group and the item's preferred height.
 */
using UnityEngine;
using UnityEngine.UI;

namespace ETModel
{
    class VerticalCenterOnChild : CenterOnChild
    {
        protected override bool Positive()
        {
            return this.mSwipeDeltaVect.y > 0;
        }
        protected override int Axis { get { return 1; } }
        protected override float ViewRectSize()
        {
            if (this._viewRect != null)
            {
                return this._viewRect.rect.height;
            }
            return 0;
        }
        protected override float CellSize(RectTransform item, out float space)
        {
            space = 0f;
            if (this.grid != null)
            {
                space = this.grid.spacing.y;
                return this.grid.cellSize.y;
            }
            else if (this.layoutGroup != null && item != null)
            {
                space = this.layoutGroup.spacing;
                return LayoutUtility.GetPreferredHeight(item.GetComponent<RectTransform>());
            }
            // When neither layout is present, both the size and the spacing are 0.
            return 0f;
        }
    }

}
