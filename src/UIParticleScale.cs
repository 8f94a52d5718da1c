/*
 * Shrinks child particle systems on screens narrower than a 1125×2436 reference aspect. Awake
 * records each system's starting local scale. Start rescales once from that baseline.
 */
using ETModel;
using System.Collections.Generic;
using UnityEngine;

class UIParticleScale : MonoBehaviour
{
    private class ScaleData
    {
        public Transform trans;
        public Vector3 beginScale = Vector3.one;
    }
    List<ScaleData> scaleDatas;

    void Awake()
    {
        scaleDatas = new List<ScaleData>();
        ParticleSystem[] systems = transform.GetComponentsInChildren<ParticleSystem>();
        foreach (ParticleSystem item in systems)
        {
            scaleDatas.Add(new ScaleData
            {
                trans = item.transform,
                beginScale = item.transform.localScale
            });
        }
    }

    void Start()
    {
        var standardWidth = 1125.0f;
        var standardHeight = 2436.0f;
        var standardRatio = standardWidth / standardHeight;

        var ratio = SetCanvasBounds.AdaptedWidth / SetCanvasBounds.AdaptedHeight;
        foreach (var data in scaleDatas)
        {
            // Skips systems destroyed between Awake and Start.
            if (data.trans == null)
            {
                continue;
            }

            // The factor is the screen ratio over the reference ratio, which is about 0.4618. For
            // example, an adapted 1080×2400 gives 0.45, so the scale becomes about 0.974 of the
            // original. Wider screens keep the original scale.
            if (ratio < standardRatio)
            {
                var deltaScale = ratio / standardRatio;
                data.trans.localScale = data.beginScale * deltaScale;
            }
            else
            {
                data.trans.localScale = data.beginScale;
            }
        }
    }
}
