/*
 * Keeps one persistent object that raises OnPointerDownEvent with the EventSystem's selected
 * GameObject each frame while there is one. It fires every frame the selection lasts, not once per
 * press, and Instance refers to whichever copy woke last.
 */
using UnityEngine;
using UnityEngine.EventSystems;


namespace ETModel
{
    public class UGUIGlobalEventListener : MonoBehaviour
    {

        public static UGUIGlobalEventListener Instance;

        public event OnPointerDown OnPointerDownEvent;

        void Awake()
        {
            Instance = this;
            DontDestroyOnLoad(this.gameObject);
        }

        void Update()
        {
            if (UnityEngine.EventSystems.EventSystem.current == null)
                return;
            if (UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject == null)
                return;
            if (OnPointerDownEvent != null)
            {
                OnPointerDownEvent(UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject);
            }
        }
    }
}
