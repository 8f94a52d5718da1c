/*
 * Extension methods that set a RectTransform's edges, size and position in terms of its pivot,
 * anchors and rect. The edge setters write offsetMin or offsetMax, SetSize spreads a size change
 * around the pivot, and the corner setters place one corner of the rect at a point in the parent's
 * local space.
 */
using UnityEngine;
using UnityEngine.UI;

namespace ETModel
{
    public static class RectTransformEx
    {
        public static void SetLeft(this RectTransform rect, int value)
        {
            rect.offsetMin = new Vector2(value, rect.offsetMin.y);
        }
        public static void SetRight(this RectTransform rect, int value)
        {
            // Right and top values are insets, so they are stored negated: SetRight(20) puts the
            // right edge 20 units inside the right anchor.
            rect.offsetMax = new Vector2(-value, rect.offsetMax.y);
        }
        public static void SetBottom(this RectTransform rect, int value)
        {
            rect.offsetMin = new Vector2(rect.offsetMin.x, value);
        }
        public static void SetTop(this RectTransform rect, int value)
        {
            rect.offsetMax = new Vector2(rect.offsetMax.x, -value);
        }
        public static void SetSize(this RectTransform rect, Vector2 size)
        {

            // The difference between the wanted and the current size is split across both offsets
            // by the pivot, so the pivot stays still. Going from width 100 to 160 with pivot.x 0.5
            // moves offsetMin.x by -30 and offsetMax.x by +30; with pivot.x 0, all 60 go to the
            // right edge.
            var newSize = size - rect.rect.size;

            rect.offsetMin = rect.offsetMin - new Vector2(newSize.x * rect.pivot.x, newSize.y * rect.pivot.y);
            rect.offsetMax = rect.offsetMax + new Vector2(newSize.x * (1f - rect.pivot.x), newSize.y * (1f - rect.pivot.y));
        }
        public static void SetWidth(this RectTransform rect, float width)
        {
            rect.SetSize(new Vector2(width, rect.rect.size.y));
        }
        public static void SetHeight(this RectTransform rect, float height)
        {
            rect.SetSize(new Vector2(rect.rect.size.x, height));
        }

        public static void SetDefaultScale(this RectTransform rect)
        {
            rect.localScale = Vector3.one;
        }
        public static void SetPivotAndAnchors(this RectTransform rect, Vector2 pvect)
        {
            rect.pivot = pvect;
            // Both anchors collapse onto the pivot point, so the rect no longer stretches with its
            // parent.
            rect.anchorMin = pvect;
            rect.anchorMax = pvect;
        }
        public static Vector2 GetSize(this RectTransform rect)
        {
            return rect.rect.size;
        }
        public static float GetHeight(this RectTransform rect)
        {
            return rect.rect.height;
        }

        public static float GetWidth(this RectTransform rect)
        {
            return rect.rect.width;
        }
        public static void SetPosition(this RectTransform rect, Vector2 pos)
        {
            rect.localPosition = new Vector3(pos.x, pos.y, rect.localPosition.z);
        }
        public static void SetLeftBottomPosition(this RectTransform rect, Vector2 pos)
        {
            // localPosition is where the pivot sits, so the corner is offset by pivot times size.
            // Width 200, pivot.x 0.5 and pos.x 10 give x = 110. Scale and rotation are ignored,
            // and z is kept.
            rect.localPosition = new Vector3(pos.x + rect.pivot.x * rect.rect.width, pos.y + rect.pivot.y * rect.rect.height, rect.localPosition.z);
        }
        public static void SetLeftTopPosition(this RectTransform rect, Vector2 pos)
        {
            // Top and right corners instead subtract the part of the size that lies above or to
            // the right of the pivot.
            rect.localPosition = new Vector3(pos.x + rect.pivot.x * rect.rect.width, pos.y - (1 - rect.pivot.y) * rect.rect.height, rect.localPosition.z);
        }
        public static void SetRightBottomPosition(this RectTransform rect, Vector2 pos)
        {
            rect.localPosition = new Vector3(pos.x - (1 - rect.pivot.x) * rect.rect.width, pos.y + rect.pivot.y * rect.rect.height, rect.localPosition.z);
        }
        public static void SetRightTopPosition(this RectTransform rect, Vector2 pos)
        {
            rect.localPosition = new Vector3(pos.x - (1 - rect.pivot.x) * rect.rect.width, pos.y - (1 - rect.pivot.y) * rect.rect.height, rect.localPosition.z);
        }

    }
}
