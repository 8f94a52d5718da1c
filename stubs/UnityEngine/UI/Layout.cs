// Part of the stand-in for the Unity engine: layout and canvas-update types of UnityEngine.UI.
using System;
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public enum CanvasUpdate { Prelayout = 0, Layout = 1, PostLayout = 2, PreRender = 3, LatePreRender = 4, MaxUpdateValue = 5 }

    public interface ICanvasElement
    {
        void Rebuild(CanvasUpdate executing);
        Transform transform { get; }
        void LayoutComplete();
        void GraphicUpdateComplete();
        bool IsDestroyed();
    }

    /// <summary>Elements queued for rebuild; PerformUpdate runs the layout queue, then the graphic queue.</summary>
    public partial class CanvasUpdateRegistry
    {
        private static readonly List<ICanvasElement> s_Layout = new List<ICanvasElement>();
        private static readonly List<ICanvasElement> s_Graphic = new List<ICanvasElement>();

        public static void PerformUpdate()
        {
            Run(s_Layout, CanvasUpdate.Prelayout, CanvasUpdate.PostLayout, e => e.LayoutComplete());
            Run(s_Graphic, CanvasUpdate.PreRender, CanvasUpdate.LatePreRender, e => e.GraphicUpdateComplete());
        }

        private static void Run(List<ICanvasElement> queue, CanvasUpdate from, CanvasUpdate to, Action<ICanvasElement> complete)
        {
            // This stub does not sort the layout queue by hierarchy depth and does not catch
            // exceptions from Rebuild, so one throwing element stops the pass; Unity sorts parents
            // first, logs each exception and goes on.
            ICanvasElement[] elements = queue.ToArray();
            queue.Clear();
            for (CanvasUpdate step = from; step <= to; step++)
                foreach (ICanvasElement e in elements)
                    if (!e.IsDestroyed()) e.Rebuild(step);
            foreach (ICanvasElement e in elements)
                if (!e.IsDestroyed()) complete(e);
        }
    }

    public interface ILayoutElement
    {
        void CalculateLayoutInputHorizontal();
        void CalculateLayoutInputVertical();
        float minWidth { get; }
        float preferredWidth { get; }
        float flexibleWidth { get; }
        float minHeight { get; }
        float preferredHeight { get; }
        float flexibleHeight { get; }
        int layoutPriority { get; }
    }

    public static class LayoutUtility
    {
        public static float GetPreferredWidth(RectTransform rect)
        {
            return Mathf.Max(GetLayoutProperty(rect, e => e.minWidth, 0), GetLayoutProperty(rect, e => e.preferredWidth, 0));
        }

        public static float GetPreferredHeight(RectTransform rect)
        {
            return Mathf.Max(GetLayoutProperty(rect, e => e.minHeight, 0), GetLayoutProperty(rect, e => e.preferredHeight, 0));
        }

        /// <summary>
        /// The largest value among the enabled layout elements of the highest priority; negative values
        /// are ignored.
        /// </summary>
        public static float GetLayoutProperty(RectTransform rect, Func<ILayoutElement, float> property, float defaultValue)
        {
            if (rect == null) return 0;
            float result = defaultValue;
            int priority = int.MinValue;
            foreach (Component c in rect.GetComponents<Component>())
            {
                ILayoutElement e = c as ILayoutElement;
                Behaviour b = c as Behaviour;
                // Only enabled is checked here, so an enabled element on an inactive GameObject
                // still counts; Unity skips behaviours that are not both active and enabled.
                if (e == null || (b != null && !b.enabled)) continue;
                float value = property(e);
                if (value < 0) continue;
                if (e.layoutPriority > priority) { priority = e.layoutPriority; result = value; }
                else if (e.layoutPriority == priority && value > result) result = value;
            }
            return result;
        }
    }

    public abstract partial class LayoutGroup : UIBehaviour { }

    public abstract partial class HorizontalOrVerticalLayoutGroup : LayoutGroup
    {
        [SerializeField] protected float m_Spacing;
        /// <summary>
        /// The setter here only stores the value; Unity's setter also marks the layout for rebuild.
        /// </summary>
        public float spacing { get { return m_Spacing; } set { m_Spacing = value; } }
    }

    public partial class HorizontalLayoutGroup : HorizontalOrVerticalLayoutGroup { }
    public partial class VerticalLayoutGroup : HorizontalOrVerticalLayoutGroup { }

    public partial class GridLayoutGroup : LayoutGroup
    {
        public enum Constraint { Flexible = 0, FixedColumnCount = 1, FixedRowCount = 2 }
        [SerializeField] protected Vector2 m_CellSize = new Vector2(100, 100);
        [SerializeField] protected Vector2 m_Spacing = Vector2.zero;
        [SerializeField] protected Constraint m_Constraint = Constraint.Flexible;
        [SerializeField] protected int m_ConstraintCount = 2;
        public Vector2 cellSize { get { return m_CellSize; } set { m_CellSize = value; } }
        public Vector2 spacing { get { return m_Spacing; } set { m_Spacing = value; } }
        public Constraint constraint { get { return m_Constraint; } set { m_Constraint = value; } }
        public int constraintCount { get { return m_ConstraintCount; } set { m_ConstraintCount = Mathf.Max(1, value); } }
    }

    /// <summary>Sizes its RectTransform to the preferred size of the layout elements on it.</summary>
    public partial class ContentSizeFitter : UIBehaviour
    {
        public enum FitMode { Unconstrained, MinSize, PreferredSize }
        [SerializeField] protected FitMode m_HorizontalFit;
        [SerializeField] protected FitMode m_VerticalFit;
        public FitMode verticalFit { get { return m_VerticalFit; } set { m_VerticalFit = value; } }

        public virtual void SetLayoutHorizontal() { Fit(true, m_HorizontalFit); }
        public virtual void SetLayoutVertical() { Fit(false, m_VerticalFit); }

        private void Fit(bool horizontal, FitMode mode)
        {
            RectTransform rt = (RectTransform)transform;
            if (mode == FitMode.Unconstrained) return;
            float size = mode == FitMode.MinSize
                ? LayoutUtility.GetLayoutProperty(rt, e => horizontal ? e.minWidth : e.minHeight, 0)
                : (horizontal ? LayoutUtility.GetPreferredWidth(rt) : LayoutUtility.GetPreferredHeight(rt));
            RectTransform parent = rt.parent as RectTransform;
            Vector2 parentSize = parent != null ? parent.rect.size : Vector2.zero;
            Vector2 delta = rt.sizeDelta;
            if (horizontal) delta.x = size - parentSize.x * (rt.anchorMax.x - rt.anchorMin.x);
            else delta.y = size - parentSize.y * (rt.anchorMax.y - rt.anchorMin.y);
            rt.sizeDelta = delta;
        }
    }

    public static class LayoutRebuilder
    {
        /// <summary>Lets the layout elements under layoutRoot measure, then the size fitters apply.</summary>
        public static void ForceRebuildLayoutImmediate(RectTransform layoutRoot)
        {
            // Unity rebuilds horizontally and then vertically, measuring children before parents
            // and letting every layout controller apply sizes from the parent down; this stub
            // measures in GetComponentsInChildren order, does both axes at once and lets only
            // ContentSizeFitters apply sizes.
            foreach (Component c in layoutRoot.GetComponentsInChildren<Component>())
            {
                ILayoutElement e = c as ILayoutElement;
                if (e != null) { e.CalculateLayoutInputHorizontal(); e.CalculateLayoutInputVertical(); }
            }
            foreach (ContentSizeFitter fitter in layoutRoot.GetComponentsInChildren<ContentSizeFitter>())
            {
                if (!fitter.enabled) continue;
                fitter.SetLayoutHorizontal();
                fitter.SetLayoutVertical();
            }
        }
    }
}
