/*
 * Declares the serialized transition mode and optional graphic for CustomToggle, with plain
 * accessors for both. It also adds two on/off properties that read m_IsOn and send every write
 * through Set(value, true). The transition and graphic setters only store the new value and do
 * nothing else.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

[AddComponentMenu("UI/CustomToggle", 32), RequireComponent(typeof(RectTransform))]
public partial class CustomToggle : Selectable, IPointerClickHandler, ICanvasElement, ISubmitHandler
{

    [SerializeField]
    [Tooltip("Transition mode for the toggle.")]
    private CustomToggle.ToggleTransition m_ToggleTransition = CustomToggle.ToggleTransition.Fade;

    [SerializeField]
    [Tooltip("Graphic under the toggle. Not required for the toggle to function.")]
    private Graphic m_Graphic;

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

    
    /// <summary>
    /// IsOn and isOn are interchangeable: both read the same field and both write through Set, so
    /// assigning either one has the same effect.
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
}
