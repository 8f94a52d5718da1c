// Part of the stand-in for the Unity engine: RectTransform geometry (anchors, offsets, pivot, parent rect).
namespace UnityEngine
{
    public partial class RectTransform : Transform
    {
        public enum Axis { Horizontal = 0, Vertical = 1 }
        public delegate void ReapplyDrivenProperties(RectTransform driven);

        Vector2 min = new Vector2(0.5f, 0.5f), max = new Vector2(0.5f, 0.5f), anchored, size = new Vector2(100f, 100f), piv = new Vector2(0.5f, 0.5f);

        public Vector2 anchorMin { get { return min; } set { min = value; Changed(); } }
        public Vector2 anchorMax { get { return max; } set { max = value; Changed(); } }
        public Vector2 anchoredPosition { get { return anchored; } set { anchored = value; Changed(); } }
        public Vector2 sizeDelta { get { return size; } set { size = value; Changed(); } }
        public Vector2 pivot { get { return piv; } set { piv = value; Changed(); } }

        public Vector2 offsetMin
        {
            get { return anchored - Vector2.Scale(size, piv); }
            set { Vector2 d = value - offsetMin; size -= d; anchored += Vector2.Scale(d, Vector2.one - piv); Changed(); }
        }
        public Vector2 offsetMax
        {
            get { return anchored + Vector2.Scale(size, Vector2.one - piv); }
            set { Vector2 d = value - offsetMax; size += d; anchored += Vector2.Scale(d, piv); Changed(); }
        }

        Rect ParentRect { get { return parent is RectTransform p ? p.rect : new Rect(0, 0, 0, 0); } }

        public Rect rect
        {
            get
            {
                Rect pr = ParentRect;
                Vector2 s = Vector2.Scale(pr.size, max - min) + size;
                return new Rect(-piv.x * s.x, -piv.y * s.y, s.x, s.y);
            }
        }

        // the point of the parent rect that anchoredPosition is measured from
        Vector2 AnchorReference()
        {
            Rect pr = ParentRect;
            Vector2 a = min + Vector2.Scale(max - min, piv);
            return pr.min + Vector2.Scale(pr.size, a);
        }
        internal override Vector3 GetLocalPosition() { Vector2 p = AnchorReference() + anchored; return new Vector3(p.x, p.y, localPos.z); }
        internal override void SetLocalPosition(Vector3 v) { anchored = (Vector2)v - AnchorReference(); localPos.z = v.z; Changed(); }

        internal override void CopyFrom(Transform src)
        {
            base.CopyFrom(src);
            if (src is RectTransform r) { min = r.min; max = r.max; anchored = r.anchored; size = r.size; piv = r.piv; }
        }

        /// <summary>
        /// There is no length check, so an array shorter than four throws IndexOutOfRangeException,
        /// whereas Unity logs an error and returns.
        /// </summary>
        public void GetLocalCorners(Vector3[] corners)
        {
            Rect r = rect;
            corners[0] = new Vector3(r.xMin, r.yMin, 0f);
            corners[1] = new Vector3(r.xMin, r.yMax, 0f);
            corners[2] = new Vector3(r.xMax, r.yMax, 0f);
            corners[3] = new Vector3(r.xMax, r.yMin, 0f);
        }
        public void GetWorldCorners(Vector3[] corners)
        {
            GetLocalCorners(corners);
            for (int i = 0; i < 4; i++) corners[i] = TransformPoint(corners[i]);
        }

        void Changed() { hasChanged = true; }
    }
}
