/*
 * Builds the confirm panel for the "Panel_Confirm" UI type. The prefab is loaded from
 * ResourcesComponent and instantiated under the panel root as its last sibling, so it draws above
 * earlier panels. It is sized to the root and wrapped in a UI entity with UIConfirmComponent. Any
 * exception is logged and null returned; Remove does nothing.
 */
using UnityEngine;


namespace ETModel
{
    [UIFactory("Panel_Confirm")]
    public class UIConfirmFactory : IUIFactory
    {
        public UI Create(Scene scene, string type, GameObject gameObject)
        {

            try
            {
                ResourcesComponent rc = Game.Scene.GetComponent<ResourcesComponent>();
                GameObject bundleGameObject = rc.GetAsset<GameObject>("Panel_Confirm", "Prefabs/UIPanel/");
                GameObject uiConfirm = UnityEngine.Object.Instantiate(bundleGameObject);
                uiConfirm.name = bundleGameObject.name;
                uiConfirm.transform.SetParent(Eldeto.Singleton<UIViewManager>.Instance.GetPanelRoot());

                uiConfirm.transform.SetAsLastSibling();
                uiConfirm.transform.localScale = Vector3.one;
                uiConfirm.transform.localPosition = Vector3.zero;
                uiConfirm.GetComponent<RectTransform>().sizeDelta = Eldeto.Singleton<UIViewManager>.Instance.GetPanelRoot().sizeDelta;

                UI ui = ComponentFactory.Create<UI, GameObject>(uiConfirm);
                ui.AddComponent<UIConfirmComponent>();
                return ui;
            }
            catch (System.Exception e)
            {
                Log.Exp("UIConfirmFactory create exp:", e);
                return null;
            }
        }

        public void Remove( string type )
        {
        }
    }

}
