/*
 * Builds a minimal dropdown on top of Selectable. The expanded state is only whether the template
 * object is active. The selected index lives in one serialized int, and its setter fires the
 * change event.
 */
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    /// <summary>
    /// Dropdown whose list is the template object: a click or submit opens it, cancel closes it.
    /// Setting value raises onValueChanged when it changes.
    /// </summary>
    public class CustomDropdown : Selectable, IPointerClickHandler, ISubmitHandler, ICancelHandler
    {
        [System.Serializable]
        public class CustomDropdownEvent : UnityEvent<int> { }

        public RectTransform template;

        [SerializeField]
        private int m_Value;

        public CustomDropdownEvent onValueChanged = new CustomDropdownEvent();

        public int value
        {
            get { return m_Value; }
            set
            {
                // Equal values return early, so setting 2 when the value is already 2 raises no
                // event; only a real change invokes onValueChanged with the new index.
                if (m_Value == value)
                    return;
                m_Value = value;
                onValueChanged.Invoke(m_Value);
            }
        }

        public bool IsExpanded
        {
            get { return template != null && template.gameObject.activeSelf; }
        }

        public void Show()
        {
            // Show does nothing while the component is inactive, not interactable or without a
            // template. Hide skips only the null check, so it still closes a disabled dropdown.
            if (!IsActive() || !IsInteractable() || template == null)
                return;
            template.gameObject.SetActive(true);
        }

        public void Hide()
        {
            if (template != null)
                template.gameObject.SetActive(false);
        }

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            Show();
        }

        public virtual void OnSubmit(BaseEventData eventData)
        {
            Show();
        }

        public virtual void OnCancel(BaseEventData eventData)
        {
            Hide();
        }
    }
}
