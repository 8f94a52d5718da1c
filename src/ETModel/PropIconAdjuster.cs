using UnityEngine;
using UnityEngine.UI;
using Brivolio;

namespace ETModel
{   
    /// <summary>调整图标大小
    /// </summary>
    [LuaCallCS]
    [RequireComponent(typeof(Image))]
    public class PropIconAdjuster : MonoBehaviour
    {
        public Vector2 LimitVect = new Vector2(150, 150);

        private Image mImage;

        void Awake()
        {
            mImage = GetComponent<Image>();
        }


        /// <summary>
        /// Icons within the limit keep native size. Larger ones shrink uniformly to fit, keeping
        /// their aspect ratio.
        /// </summary>
        public void AdjustWithLimitParam(Vector2 limitVe)
        {
            if (mImage.sprite == null)
            {
                return;
            }

            // Size in UI units is sprite pixels divided by pixelsPerUnit.
            float width = mImage.sprite.rect.width / mImage.pixelsPerUnit;
            float height = mImage.sprite.rect.height / mImage.pixelsPerUnit;

            if (width <= limitVe.x && height <= limitVe.y)
            {
                mImage.SetNativeSize();
                return;
            }

            // For example, 300x200 with a 150x150 limit gives scale 2 and size 150x100.
            // The larger of the width and height ratios is used so both sides fit.
            float scale = width / limitVe.x;

            if (height / limitVe.y > scale)
            {
                scale = height / limitVe.y;
            }

            Vector2 targetSize = new Vector2(width / scale, height / scale);
            RectTransformEx.SetSize(mImage.rectTransform, targetSize);
        }

        [ContextMenu("Adjust")]
        public void Adjust()
        {
            AdjustWithLimitParam(LimitVect);
        }
    }
}
