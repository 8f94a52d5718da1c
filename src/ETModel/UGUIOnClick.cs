/*
 * Catches pointer clicks on a UI object and, in the next Update, passes the GameObject that
 * received the press to HelperClick.OnClicked, but only while OnLinsten is set. The pending click
 * is cleared every frame, even when not listening, and when the component is disabled.
 */
using UnityEngine.EventSystems;
using UnityEngine;
using Sunyou;

namespace ETModel
{

    class UGUIOnClick : MonoBehaviour, IPointerClickHandler
    {
        public bool OnLinsten = false;

        private GameObject eventData = null;

        void OnDisable()
        {
            eventData = null;
        }

        void IPointerClickHandler.OnPointerClick(PointerEventData eventData)
        {
            this.eventData = eventData.pointerPress;
        }

        void Update()
        {
            if (eventData == null)
                return;
            if (OnLinsten)
                Singleton<HelperClick>.Instance.OnClicked(eventData);
            eventData = null;
        }
    }

}
