using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Greys out every Graphic under this object (its colour turned to its own grey level) while Gray is
/// true, and gives the saved colours back when it turns false.
/// </summary>
public class HelperSetGray : MonoBehaviour
{
    private readonly Dictionary<Graphic, Color> mColors = new Dictionary<Graphic, Color>();
    private bool mGray;

    public bool Gray
    {
        get { return mGray; }
        set
        {
            if (mGray == value)
                return;
            mGray = value;
            if (mGray)
            {
                foreach (Graphic g in GetComponentsInChildren<Graphic>(true))
                {
                    Color c = g.color;
                    mColors[g] = c;
                    float grey = c.r * 0.299f + c.g * 0.587f + c.b * 0.114f;
                    g.color = new Color(grey, grey, grey, c.a);
                }
            }
            else
            {
                foreach (KeyValuePair<Graphic, Color> pair in mColors)
                {
                    if (pair.Key != null)
                        pair.Key.color = pair.Value;
                }
                mColors.Clear();
            }
        }
    }
}
