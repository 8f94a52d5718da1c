using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace ETModel
{
    /// <summary>
    /// Recycling scroll list. Only the cells that cover the view exist: each comes from a pool (or
    /// from prefab), is placed in content and filled by dataSource with its index, and goes back to
    /// the pool once it is more than threshold outside the view. The subclasses map the one signed
    /// dimension used here onto their axis; a grid puts several cells in one row.
    /// </summary>
    public abstract class LoopScrollRect : ScrollRect
    {
        /// <summary>
        /// The indices in content are now [itemTypeStart, itemTypeEnd).
        /// </summary>
        public delegate void ItemRangeChanged(int itemTypeStart, int itemTypeEnd);

        public ItemRangeChanged onItemRangeChanged;

        public GameObject prefab;

        public LoopScrollDataSource dataSource;

        /// <summary>
        /// Number of items; a negative count has no end.
        /// </summary>
        public int totalCount;

        /// <summary>
        /// The indices wrap round totalCount, so the list never ends.
        /// </summary>
        public bool carousel;

        public float threshold = 100;

        protected int itemTypeStart = 0;
        protected int itemTypeEnd = 0;
        protected int directionSign = 0;
        protected float contentSpacing = 0;
        protected GridLayoutGroup m_GridLayout = null;

        private int contentConstraintCount = 1;
        private float contentSize = 0;
        private readonly Stack<RectTransform> pool = new Stack<RectTransform>();

        protected abstract float GetSize(RectTransform item);
        protected abstract float GetDimension(Vector2 vector);
        protected abstract Vector2 GetVector(float value);
        protected abstract bool NeedUpdateItems(Bounds viewBounds, Bounds contentBounds);
        protected abstract bool UpdateItems(Bounds viewBounds, Bounds contentBounds, Action<RectTransform> beforeInit);

        protected virtual bool UpdateCarouselItems(Bounds viewBounds, Bounds contentBounds)
        {
            return UpdateItems(viewBounds, contentBounds, null);
        }

        protected override void Awake()
        {
            base.Awake();
            m_GridLayout = content.GetComponent<GridLayoutGroup>();
            if (m_GridLayout != null)
            {
                contentSpacing = Mathf.Abs(GetDimension(m_GridLayout.spacing));
                if (m_GridLayout.constraint != GridLayoutGroup.Constraint.Flexible)
                    contentConstraintCount = m_GridLayout.constraintCount;
            }
            else
            {
                HorizontalOrVerticalLayoutGroup layout = content.GetComponent<HorizontalOrVerticalLayoutGroup>();
                if (layout != null)
                    contentSpacing = layout.spacing;
            }
        }

        protected virtual void LateUpdate()
        {
            if (content == null || prefab == null)
                return;
            Bounds viewBounds, contentBounds;
            UpdateBounds(out viewBounds, out contentBounds);
            if (!NeedUpdateItems(viewBounds, contentBounds))
                return;
            bool changed = carousel ? UpdateCarouselItems(viewBounds, contentBounds) : UpdateItems(viewBounds, contentBounds, null);
            if (changed && onItemRangeChanged != null)
                onItemRangeChanged(itemTypeStart, itemTypeEnd);
        }

        /// <summary>
        /// World bounds of the view and of the content.
        /// </summary>
        protected void UpdateBounds(out Bounds viewBounds, out Bounds contentBounds)
        {
            viewBounds = GetBounds(viewRect);
            contentBounds = GetBounds(content);
        }

        private static Bounds GetBounds(RectTransform rt)
        {
            Vector3[] corners = new Vector3[4];
            rt.GetWorldCorners(corners);
            return new Bounds((corners[0] + corners[2]) * 0.5f, corners[2] - corners[0]);
        }

        /// <summary>
        /// Puts every cell back and fills the view again from the row of offset.
        /// </summary>
        public void RefillCells(int offset = 0)
        {
            ClearCells();
            itemTypeStart = itemTypeEnd = offset - offset % contentConstraintCount;
            content.anchoredPosition -= GetVector(GetDimension(content.anchoredPosition));
            float viewSize = Mathf.Abs(GetDimension(viewRect.rect.size));
            float filled = 0, size;
            while (filled < viewSize && (size = NewRow(false, carousel, null)) > 0)
                filled += size;
            if (onItemRangeChanged != null)
                onItemRangeChanged(itemTypeStart, itemTypeEnd);
        }

        public void ClearCells()
        {
            while (content.childCount > 0)
                ReturnCell((RectTransform)content.GetChild(content.childCount - 1));
            itemTypeStart = itemTypeEnd = 0;
            SetContentSize(0);
        }

        protected float NewItemAtStart(Action<RectTransform> beforeInit) { return NewRow(true, false, beforeInit); }
        protected float NewItemAtEnd(Action<RectTransform> beforeInit) { return NewRow(false, false, beforeInit); }
        protected float NewCarouselItemAtStart(Action<RectTransform> beforeInit) { return NewRow(true, true, beforeInit); }
        protected float NewCarouselItemAtEnd(Action<RectTransform> beforeInit) { return NewRow(false, true, beforeInit); }
        protected float DeleteItemAtStart() { return DeleteRow(true); }
        protected float DeleteItemAtEnd() { return DeleteRow(false); }
        protected float DeleteCarouselItemAtStart() { return DeleteRow(true); }
        protected float DeleteCarouselItemAtEnd() { return DeleteRow(false); }

        /// <summary>
        /// Adds one row before itemTypeStart or after itemTypeEnd and returns its size, or 0 when the
        /// data has no such row. A row added at the start moves the content back by its size, so the
        /// cells already shown stay where they are.
        /// </summary>
        private float NewRow(bool atStart, bool wrap, Action<RectTransform> beforeInit)
        {
            int count = contentConstraintCount;
            if (totalCount == 0 || (!wrap && (atStart ? itemTypeStart - count < 0 : totalCount >= 0 && itemTypeEnd >= totalCount)))
                return 0;
            RectTransform first = null;
            if (atStart)
            {
                for (int i = 1; i <= count; i++)
                    first = NewCell(itemTypeStart - i, true, beforeInit);
                itemTypeStart -= count;
            }
            else
            {
                int end = wrap || totalCount < 0 ? itemTypeEnd + count : Math.Min(itemTypeEnd + count, totalCount);
                for (int i = itemTypeEnd; i < end; i++)
                {
                    RectTransform cell = NewCell(i, false, beforeInit);
                    first = first ?? cell;
                }
                itemTypeEnd = end;
            }
            float size = GetSize(first);
            // The dead band must be wider than a row, or a row would be added and removed on
            // alternate frames.
            threshold = Mathf.Max(threshold, size * 1.5f);
            if (atStart)
                content.anchoredPosition += GetVector(size);
            SetContentSize(contentSize + size);
            return size;
        }

        /// <summary>
        /// Puts the first or the last row back into the pool and returns its size. The only row left
        /// is kept.
        /// </summary>
        private float DeleteRow(bool atStart)
        {
            int cells = itemTypeEnd - itemTypeStart;
            int count = contentConstraintCount;
            int n = atStart ? count : (cells % count == 0 ? count : cells % count);
            if (cells <= n)
                return 0;
            float size = GetSize((RectTransform)content.GetChild(atStart ? 0 : content.childCount - n));
            for (int i = 0; i < n; i++)
                ReturnCell((RectTransform)content.GetChild(atStart ? 0 : content.childCount - 1));
            if (atStart)
            {
                itemTypeStart += n;
                content.anchoredPosition -= GetVector(size);
            }
            else
            {
                itemTypeEnd -= n;
            }
            SetContentSize(contentSize - size);
            return size;
        }

        private RectTransform NewCell(int index, bool atStart, Action<RectTransform> beforeInit)
        {
            RectTransform cell = pool.Count > 0 ? pool.Pop() : (RectTransform)Instantiate(prefab).transform;
            cell.SetParent(content, false);
            if (atStart)
                cell.SetAsFirstSibling();
            cell.gameObject.SetActive(true);
            if (beforeInit != null)
                beforeInit(cell);
            if (dataSource != null)
                dataSource.ProvideData(cell, carousel && totalCount > 0 ? (index % totalCount + totalCount) % totalCount : index);
            return cell;
        }

        private void ReturnCell(RectTransform cell)
        {
            cell.gameObject.SetActive(false);
            cell.SetParent(transform, false);
            pool.Push(cell);
        }

        /// <summary>
        /// Sets the content length along the axis and lays the cells out from its top-left corner, row
        /// after row, as the content's grid would.
        /// </summary>
        private void SetContentSize(float size)
        {
            contentSize = size;
            Vector2 axis = GetVector(1);
            Vector2 sizeDelta = content.sizeDelta;
            content.sizeDelta = new Vector2(axis.x != 0 ? size : sizeDelta.x, axis.y != 0 ? size : sizeDelta.y);
            float offset = 0;
            int count = contentConstraintCount;
            for (int i = 0; i < content.childCount; i += count)
            {
                RectTransform first = (RectTransform)content.GetChild(i);
                for (int j = i; j < Math.Min(i + count, content.childCount); j++)
                {
                    RectTransform cell = (RectTransform)content.GetChild(j);
                    cell.anchorMin = cell.anchorMax = cell.pivot = new Vector2(0, 1);
                    Vector2 cross = Vector2.zero;
                    if (m_GridLayout != null)
                    {
                        cell.sizeDelta = m_GridLayout.cellSize;
                        cross = directionSign < 0
                            ? new Vector2((j - i) * (m_GridLayout.cellSize.x + m_GridLayout.spacing.x), 0)
                            : new Vector2(0, -(j - i) * (m_GridLayout.cellSize.y + m_GridLayout.spacing.y));
                    }
                    cell.anchoredPosition = cross - GetVector(offset);
                }
                offset += GetSize(first);
            }
        }
    }
}
