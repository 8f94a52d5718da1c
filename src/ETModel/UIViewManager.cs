/*
 * Finds the scene's main UI canvas by trying a fixed list of object names, and from it derives the
 * canvas RectTransform, the Canvas component and the panel root. Nothing is cached, so every call
 * searches the scene again.
 */
using CString;
using UnityEngine;
using UnityEngine.UI;
using Brivolio;

namespace ETModel
{
    [LuaCallCS]
    public class UIViewManager : Eldeto.Singleton<UIViewManager>
    {
        private readonly string[] mainCanvasNames = { "Canvas", "MainCanvas", "Canvas/Canvas" };

        private GameObject GetMainCanvas()
        {
            foreach (var key in mainCanvasNames)
            {
                // GameObject.Find sees only active objects. Names are tried in list order, and the
                // first object with a Canvas component wins.
                var main = GameObject.Find(key);
                if (null != main && null != main.GetComponent<Canvas>())
                {
                    return main;
                }
            }
            return null;
        }

        public RectTransform GetRootCanvasTrans()
        {
            var main = GetMainCanvas();
            return null == main ? null : main.GetComponent<RectTransform>();
        }

        public Canvas GetRootCanvas()
        {
            var main = GetMainCanvas();
            return null == main ? null : main.GetComponent<Canvas>();
        }

        public RectTransform GetPanelRoot()
        {
            var main = GetMainCanvas();
            if (main != null)
            {
                // Returns null when either the canvas or the UGUIPanels/Panels child path is
                // missing; ToastCheck then skips that frame.
                var tf = main.transform.Find("UGUIPanels/Panels");
                if (tf != null)
                {
                    return tf.GetComponent<RectTransform>();
                }
            }
            return null;
        }
    }
}
