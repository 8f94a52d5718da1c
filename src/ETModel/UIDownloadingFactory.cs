/*
 * Builds the download progress panel for the "Panel_Downloading" UI type. The prefab is loaded
 * from ResourcesComponent and instantiated under the panel root as its last sibling. Its scale and
 * position are reset, it is stretched to the root's size, and it is wrapped in a UI entity whose
 * UIDownloadingComponent binds the widgets. Exceptions are logged and null is returned; Remove
 * does nothing.
 */
using UnityEngine;

namespace ETModel
{
    [UIFactory("Panel_Downloading")]
    public class UIDownloadingFactory : IUIFactory
    {
        public UI Create(Scene scene, string type, GameObject gameObject)
        {

            try
            {
                ResourcesComponent rc = Game.Scene.GetComponent<ResourcesComponent>();
                GameObject bundleGameObject = rc.GetAsset<GameObject>("Panel_Downloading", "Prefabs/UIPanel/");
                GameObject uiStartGlobal = UnityEngine.Object.Instantiate(bundleGameObject);
                uiStartGlobal.name = bundleGameObject.name;
                uiStartGlobal.transform.SetParent(Eldeto.Singleton<UIViewManager>.Instance.GetPanelRoot());

                uiStartGlobal.transform.SetAsLastSibling();
                uiStartGlobal.transform.localScale = Vector3.one;
                uiStartGlobal.transform.localPosition = Vector3.zero;
                uiStartGlobal.GetComponent<RectTransform>().sizeDelta = Eldeto.Singleton<UIViewManager>.Instance.GetPanelRoot().sizeDelta;

                UI ui = ComponentFactory.Create<UI, GameObject>(uiStartGlobal);
                ui.AddComponent<UIDownloadingComponent>();
                return ui;
            }
            catch (System.Exception e)
            {
                Log.Exp("UIDownloadingFactory create exp:", e);
                return null;
            }
        }

        public void Remove( string type )
        {
        }
    }

}
