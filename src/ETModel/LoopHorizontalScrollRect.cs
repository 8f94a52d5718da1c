/*
 * Drives a looping scroll list along the horizontal axis by giving its LoopScrollRect base the
 * axis-specific pieces: item width, conversion between a position vector and a scalar offset, and
 * the add/remove decisions. The update methods compare the viewport bounds with the populated
 * content bounds at the right and left edges. They add items while the view reaches past the
 * content and remove items while the content overhangs the view by more than threshold. Carousel
 * mode uses separate add/delete calls, and NeedUpdateItems asks the same edge questions without
 * changing anything.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace ETModel
{
    [UnityEngine.AddComponentMenu("UI/Loop Horizontal Scroll Rect", 50)]
    [DisallowMultipleComponent]
    [Brivolio.LuaCallCS]
    public class LoopHorizontalScrollRect : LoopScrollRect
    {
        /// <summary>
        /// Width one item takes along the scroll axis: spacing plus the grid cell width when a
        /// GridLayoutGroup is set, otherwise the item's preferred layout width; e.g. spacing 10
        /// with cell width 100 gives 110.
        /// </summary>
        protected override float GetSize(RectTransform item)
        {
            var size = contentSpacing;
            if (m_GridLayout != null)
            {
                size += m_GridLayout.cellSize.x;
            }
            else
            {
                size += LayoutUtility.GetPreferredWidth(item);
            }
            return size;
        }
        /// <summary>
        /// Negates x so content moved left (negative x) maps to a positive scroll offset; GetVector
        /// is the inverse, putting the value back on x with y at 0.
        /// </summary>
        protected override float GetDimension(Vector2 vector)
        {
            return -vector.x;
        }
        protected override Vector2 GetVector(float value)
        {
            return new Vector2(-value, 0);
        }

        /// <summary>
        /// Only a FixedRowCount grid constraint is accepted; any other constraint is logged as an
        /// error, but setup still completes.
        /// </summary>
        protected override void Awake()
        {
            base.Awake();
            directionSign = 1;

            GridLayoutGroup layout = content.GetComponent<GridLayoutGroup>();
            if (layout != null && layout.constraint != GridLayoutGroup.Constraint.FixedRowCount)
            {
                Log.Error("[LoopHorizontalScrollRect] unsupported GridLayoutGroup constraint");
            }
        }

        /// <summary>
        /// Same four edge tests as UpdateItems, used only to report whether an update pass is due:
        /// either view edge is past the content edge, or the content overhangs that side by more
        /// than threshold.
        /// </summary>
        protected override bool NeedUpdateItems(Bounds viewBounds, Bounds contentBounds) 
        {
            bool changed = false;
            if (viewBounds.max.x > contentBounds.max.x)
            {
                changed = true;
            }
            else if (viewBounds.max.x < contentBounds.max.x - threshold)
            {
                changed = true;
            }
            if (viewBounds.min.x < contentBounds.min.x)
            {
                changed = true;
            }
            else if (viewBounds.min.x > contentBounds.min.x + threshold) 
            {
                changed = true;
            }
            return changed;
        }

        /// <summary>
        /// Carousel counterpart of UpdateItems; returns true only when some add or delete call
        /// reported a positive width.
        /// </summary>
        protected override bool UpdateCarouselItems(Bounds viewBounds, Bounds contentBounds)
        {
            bool changed = false;
            // With a single item no carousel copies are made, so nothing changes and false is
            // returned.
            if(totalCount == 1)
            {
                return changed;
            }
            if (viewBounds.max.x > contentBounds.max.x)
            {
                if ((totalCount >= 0 && itemTypeEnd >= totalCount))
                {
                    var size = NewCarouselItemAtEnd(null);
                    float totalSize = size;
                    // Keeps appending until the added widths cover the gap or a call returns 0;
                    // e.g. view max 500, content max 300, 120-wide items: after the first, 500 >
                    // 420 adds another, then 500 > 540 fails and the loop stops.
                    while (size > 0 && viewBounds.max.x > contentBounds.max.x + totalSize)
                    {
                        size = NewCarouselItemAtEnd(null);
                        totalSize += size;
                    }
                    if (totalSize > 0)
                    {
                        changed = true;

                    }
                }
                else
                {
                    var size = NewCarouselItemAtEnd(null);
                    float totalSize = size;
                    while (size > 0 && viewBounds.max.x > contentBounds.max.x + totalSize)
                    {
                        size = NewCarouselItemAtEnd(null);
                        totalSize += size;
                    }
                    if (totalSize > 0)
                    {
                        changed = true;
                    }
                }
            }
            else if (viewBounds.max.x < contentBounds.max.x - threshold)
            {
                // Trims from the right while the content still overhangs the view by more than
                // threshold once the widths already removed are subtracted.
                var size = DeleteCarouselItemAtEnd();
                float totalSize = size;
                while (size > 0 && viewBounds.max.x < contentBounds.max.x - threshold - totalSize)
                {
                    size = DeleteCarouselItemAtEnd();
                    totalSize += size;
                }
                if (totalSize > 0)
                {
                    changed = true;
                }
            }

            // Left edge mirrors the right: prepend while the view starts before the content, or
            // trim while the content begins more than threshold before the view.
            if (viewBounds.min.x < contentBounds.min.x)
            {
                var size = NewCarouselItemAtStart(null);
                float totalSize = size;
                while (size > 0 && viewBounds.min.x < contentBounds.min.x - totalSize)
                {
                    size = NewCarouselItemAtStart(null);
                    totalSize += size;
                }
                if (totalSize > 0)
                {
                    changed = true;
                }
            }
            else if (viewBounds.min.x > contentBounds.min.x + threshold)
            {
                var size = DeleteCarouselItemAtStart();
                float totalSize = size;
                while (size > 0 && viewBounds.min.x > contentBounds.min.x + threshold + totalSize)
                {
                    size = DeleteCarouselItemAtStart();
                    totalSize += size;
                }
                if (totalSize > 0)
                {
                    changed = true;
                }
            }

            return changed;
        }

        /// <summary>
        /// Non-carousel update with the same edge logic; beforeInit is passed to every add call.
        /// </summary>
        protected override bool UpdateItems(Bounds viewBounds, Bounds contentBounds, Action<RectTransform> beforeInit)
        {
            bool changed = false;
            if (viewBounds.max.x > contentBounds.max.x)
            {
                var size = NewItemAtEnd(beforeInit);
                float totalSize = size;
                // Sizes accumulate in totalSize because contentBounds is a copy taken before the
                // loop and does not grow; a returned size of 0 ends the loop.
                while (size > 0 && viewBounds.max.x > contentBounds.max.x + totalSize)
                {
                    size = NewItemAtEnd(beforeInit);
                    totalSize += size;
                }
                if (totalSize > 0)
                {
                    changed = true;
                }
            }
            else if (viewBounds.max.x < contentBounds.max.x - threshold)
            {
                var size = DeleteItemAtEnd();
                float totalSize = size;
                while (size > 0 && viewBounds.max.x < contentBounds.max.x - threshold - totalSize)
                {
                    size = DeleteItemAtEnd();
                    totalSize += size;
                }
                if (totalSize > 0)
                {
                    changed = true;
                }
            }

            if (viewBounds.min.x < contentBounds.min.x)
            {
                var size = NewItemAtStart(beforeInit);
                float totalSize = size;
                while (size > 0 && viewBounds.min.x < contentBounds.min.x - totalSize)
                {
                    size = NewItemAtStart(beforeInit);
                    totalSize += size;
                }
                if (totalSize > 0)
                {
                    changed = true;
                }
            }
            else if (viewBounds.min.x > contentBounds.min.x + threshold)
            {
                var size = DeleteItemAtStart();
                float totalSize = size;
                while (size > 0 && viewBounds.min.x > contentBounds.min.x + threshold + totalSize)
                {
                    size = DeleteItemAtStart();
                    totalSize += size;
                }
                if (totalSize > 0)
                {
                    changed = true;
                }
            }
            // True only if some add or delete call reported a positive width.
            return changed;
        }
    }

}
