/*
 * Specialises the looping scroll rect for vertical scrolling by measuring items along y and
 * deciding when rows must be added or removed at either edge. The size and vector overrides
 * convert between item heights, vectors and scalar positions. The two update overrides compare
 * view and content bounds, working on the bottom edge through NewItemAtEnd and DeleteItemAtEnd and
 * on the top edge through NewItemAtStart and DeleteItemAtStart.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Brivolio;

namespace ETModel
{
    [AddComponentMenu("UI/Loop Vertical Scroll Rect", 51)]
    [LuaCallCS]
    [DisallowMultipleComponent]
    public class LoopVerticalScrollRect : LoopScrollRect
    {
        protected override float GetSize(RectTransform item)
        {
            // An item's share of the content height is spacing plus either the grid cell height or
            // the item's preferred height; for example, spacing 10 and cell height 100 give 110.
            float size = contentSpacing;
            if (m_GridLayout != null)
            {
                size += m_GridLayout.cellSize.y;
            }
            else
            {
                size += LayoutUtility.GetPreferredHeight(item);
            }
            return size;
        }

        protected override float GetDimension(Vector2 vector)
        {
            return vector.y;
        }

        protected override Vector2 GetVector(float value)
        {
            return new Vector2(0, value);
        }

        protected override void Awake()
        {
            base.Awake();

            directionSign = -1;
            GridLayoutGroup layout = content.GetComponent<GridLayoutGroup>();
            // Only a grid with a fixed column count is accepted; any other constraint just logs an
            // error, and Awake carries on.
            if (layout != null && layout.constraint != GridLayoutGroup.Constraint.FixedColumnCount)
            {
                Debug.LogError("[LoopHorizontalScrollRect] unsupported GridLayoutGroup constraint");
            }
        }

        protected override bool NeedUpdateItems(Bounds viewBounds, Bounds contentBounds)
        {
            // Makes the same four edge checks as UpdateItems without changing anything; threshold
            // lets the content overhang the view by up to that amount before items are removed.
            bool updated = false;
            if (viewBounds.min.y < contentBounds.min.y)
            {
                updated = true;
            }
            else if (viewBounds.min.y > contentBounds.min.y + threshold)
            {
                updated = true;
            }
            if (viewBounds.max.y > contentBounds.max.y)
            {
                updated = true;
            }
            else if (viewBounds.max.y < contentBounds.max.y - threshold)
            {
                updated = true;
            }
            return updated;
        }

        protected override bool UpdateItems(Bounds viewBounds, Bounds contentBounds, Action<RectTransform> beforeInit)
        {
            bool updated = false;
            if (viewBounds.min.y < contentBounds.min.y)
            {
                // add at end
                float newItemSize = NewItemAtEnd(beforeInit);
                float sizeChanged = newItemSize;
                // contentBounds is not refreshed inside the loop, so sizeChanged tracks how far
                // the bottom edge has grown. With view min -700, content min -500 and 110-high
                // items, 220 added fails -700 < -720, so two items are added. A call to
                // NewItemAtEnd that returns zero ends the loop.
                while (newItemSize > 0 && viewBounds.min.y < contentBounds.min.y - sizeChanged)
                {
                    newItemSize = NewItemAtEnd(beforeInit);
                    sizeChanged += newItemSize;
                }
                if (sizeChanged > 0)
                {
                    updated = true;
                }
            }
            else if (viewBounds.min.y > contentBounds.min.y + threshold)
            {
                // delete at end
                float newItemSize = DeleteItemAtEnd();
                float sizeChanged = newItemSize;
                // Keeps removing while the view bottom is still more than threshold above the
                // shrunk content bottom, and stops when a delete returns zero.
                while (newItemSize > 0 && viewBounds.min.y > contentBounds.min.y + threshold + sizeChanged)
                {
                    newItemSize = DeleteItemAtEnd();
                    sizeChanged += newItemSize;
                }
                if (sizeChanged > 0)
                {
                    updated = true;
                }
            }

            // The top edge is handled independently of the bottom, so one call can change both
            // ends.
            if (viewBounds.max.y > contentBounds.max.y)
            {
                // add at start
                float newItemSize = NewItemAtStart(beforeInit);
                float offset = newItemSize;
                while (newItemSize > 0 && viewBounds.max.y > contentBounds.max.y + offset)
                {
                    newItemSize = NewItemAtStart(beforeInit);
                    offset += newItemSize;
                }
                if (offset > 0)
                {
                    updated = true;
                }
            }
            else if (viewBounds.max.y < contentBounds.max.y - threshold)
            {
                // delete at start
                float newItemSize = DeleteItemAtStart();
                float offset = newItemSize;
                while (newItemSize > 0 && viewBounds.max.y < contentBounds.max.y - threshold - offset)
                {
                    newItemSize = DeleteItemAtStart();
                    offset += newItemSize;
                }
                if (offset > 0)
                {
                    updated = true;
                }
            }
            return updated;
        }
    }
}
