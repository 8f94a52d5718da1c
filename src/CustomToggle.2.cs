using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

[AddComponentMenu("UI/CustomToggle", 32), RequireComponent(typeof(RectTransform))]
public partial class CustomToggle : Selectable, IPointerClickHandler, ICanvasElement, ISubmitHandler
{

    /// <summary>
    /// 选中的效果
    /// </summary>
    public GameObject OnSelect;
    /// <summary>
    /// 未选中的效果
    /// </summary>
    public GameObject UnSelect;

    public UnityEngine.UI.Text Des;

    public Outline OutlineEffect;

    public enum ToggleTransition
    {
        None,
        Fade
    }

    [Serializable]
    public class CustomToggleEvent : UnityEvent<bool>
    {
    }

    [SerializeField]
    [Tooltip("Transition mode for the toggle.")]
    private CustomToggle.ToggleTransition m_ToggleTransition = CustomToggle.ToggleTransition.Fade;

    [SerializeField]
    [Tooltip("Graphic under the toggle. Not required for the toggle to function.")]
    private Graphic m_Graphic;

    [SerializeField, Tooltip("Callback executed when the value of the toggle is changed.")]
    private CustomToggle.CustomToggleEvent m_OnValueChanged = new CustomToggle.CustomToggleEvent();

    [SerializeField, Tooltip("Is the toggle currently on or off?"), Space(6f)]
    private bool m_IsOn;

    [SerializeField, Tooltip("(可选)这个Toggle属于哪个Group")]
    private CustomToggleGroup m_Group;

    public CustomToggle.ToggleTransition toggleTransition
    {
        get
        {
            return this.m_ToggleTransition;
        }
        set
        {
            this.m_ToggleTransition = value;
        }
    }

    public Graphic graphic
    {
        get
        {
            return this.m_Graphic;
        }
        set
        {
            this.m_Graphic = value;
        }
    }

    public CustomToggle.CustomToggleEvent onValueChanged
    {
        get
        {
            return this.m_OnValueChanged;
        }
        set
        {
            this.m_OnValueChanged = value;
        }
    }

    
    /// <summary>
    /// IsOn and isOn read the same field and both go through Set(value, true). A change made
    /// through either one is seen by both.
    /// </summary>
    public bool IsOn
    {
        get
        {
            return this.m_IsOn;
        }
        set
        {
            this.Set(value, true);
        }
    }

    public CustomToggleGroup group
    {
        get
        {
            return this.m_Group;
        }
        set
        {
            // The field is stored before SetToggleGroup runs, so that call already sees the new
            // value in m_Group as well as in its argument.
            this.m_Group = value;
            this.SetToggleGroup(this.m_Group, true);
            // Assigning a group also calls PlayEffect, not just the field store.
            this.PlayEffect(true);
        }
    }

    public bool isOn
    {
        get
        {
            return this.m_IsOn;
        }
        set
        {
            this.Set(value, true);
        }
    }


    /// <summary>
    /// These ICanvasElement members are empty, so canvas rebuild passes do no work for this toggle.
    /// </summary>
    public void Rebuild(CanvasUpdate executing)
    {
    }

    public void LayoutComplete()
    {
    }

    public void GraphicUpdateComplete()
    {
    }


    public void OnPointerClick(PointerEventData eventData)
    {
        // Only the left button flips the state. Right and middle clicks are ignored.
        if (eventData.button != PointerEventData.InputButton.Left)
        {
            return;
        }
        this.isOn = !this.isOn;
    }

    public void OnSubmit(BaseEventData eventData)
    {
        // Submit flips the state every time, with no check on the event data.
        this.isOn = !this.isOn;
    }
}
