/*
 * Clips an Image or particle material to the rectangle of the nearest parent RectMask2D by passing
 * its world corners to the shader as _MinX/_MinY/_MaxX/_MaxY. The bounds are set on Start and
 * again on every scroll of the parent ScrollRect, or of a LoopScrollRect when there is no
 * ScrollRect.
 */
using UnityEngine;
using UnityEngine.UI;

namespace ETModel
{
    /// <summary>
    /// 使用这个shader需要将UI 的 transform 升到最多为 （0,0,0），所有adnroid手机都是 分辨率为 1334 * 750
    /// 
    /// 动效需要3d transform 位置必须变化，否则 遇到Mobile端会出现黑框
    /// 
    /// </summary>

    public class MaskShader : MonoBehaviour
    {
        Material material;
        RectMask2D mask;
        public void Start()
        {
            // Particle systems take their Renderer's material; any other object is expected to
            // carry an Image.
            if (GetComponent<ParticleSystem>() == null)

                material = GetComponent<Image>().material;
            else
                material = GetComponent<ParticleSystem>().GetComponent<Renderer>().material;
            mask = GetComponentInParent<RectMask2D>();
            SetClip();
            ScrollRect ss = GetComponentInParent<ScrollRect>();
            if (ss == null)
            {
                GetComponentInParent<LoopScrollRect>().onValueChanged.AddListener(v =>
          {
              SetClip();
          });
            }
            else
            {
                ss.onValueChanged.AddListener(v =>
             {
                 SetClip();
             });
            }
        }

        public void SetClip()
        {
            // GetWorldCorners fills the corners in the order bottom-left, top-left, top-right,
            // bottom-right, so index 0 is the minimum corner and index 2 the maximum.
            Vector3[] cor = new Vector3[4];
            mask.GetComponent<RectTransform>().GetWorldCorners(cor);
            material.SetFloat("_MinX", cor[0].x);
            material.SetFloat("_MinY", cor[0].y);
            material.SetFloat("_MaxX", cor[2].x);
            material.SetFloat("_MaxY", cor[2].y);
        }
    }
}
