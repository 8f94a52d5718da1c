using ETHotfix;
using Brivolio;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.Serialization;
using UnityEngine.UI;

/// <summary>
/// Toggle that shows OnSelect when on and UnSelect when off, and can belong to a CustomToggleGroup.
/// </summary>
[RequireComponent(typeof(RectTransform))]
[LuaCallCS]
public partial class CustomToggle : Selectable,IPointerClickHandler, ISubmitHandler, ICanvasElement
{
	public GameObject OnSelect;
	public GameObject UnSelect;

	public Text Des;
	[HideInInspector]
	public Outline OutlineEffect;

	void Select(bool isOn)
	{
		ETModel.UtilGameObject.SetActiveself(UnSelect,!isOn);
		ETModel.UtilGameObject.SetActiveself(OnSelect,isOn);
	}

	[SerializeField]
	private CustomToggleGroup m_Group;
	#region 必须外面
	[FormerlySerializedAs("m_IsActive")]
	[Tooltip("Is the toggle currently on or off?")]
	[SerializeField]
	private bool m_IsOn;
	#endregion

	/// <summary>
	/// Setting a group leaves the old group, joins the new one and refreshes the visuals.
	/// </summary>
	public CustomToggleGroup group
	{
		get { return m_Group; }
		set
		{
			SetToggleGroup(value, true);
			PlayEffect(true);
		}
	}
	protected CustomToggle()
	{

	}

	#region Unity Methods

	protected override void OnEnable()
	{
		base.OnEnable();
		SetToggleGroup(m_Group, false);
		PlayEffect(true);
	}

	protected override void OnDisable()
	{
		// Unregisters but keeps m_Group, so OnEnable can rejoin the same group.
		SetToggleGroup(null, false);
		base.OnDisable();
	}

	protected override void OnDidApplyAnimationProperties()
	{
		bool oldValue = OnSelect.activeSelf;
		if (m_IsOn != oldValue)
		{
			m_IsOn = oldValue;
			Set(!oldValue);
		}
		base.OnDidApplyAnimationProperties();
	}

	#endregion
	/// <summary>
	/// Always leaves the current group first, so the toggle is never registered twice. It registers
	/// again only while active.
	/// </summary>
	private void SetToggleGroup(CustomToggleGroup newGroup, bool setMemberValue)
	{

		CustomToggleGroup oldGroup = m_Group;

		if (m_Group != null)
		{
			m_Group.UnregisterToggle(this);
		}

		if (setMemberValue)
			m_Group = newGroup;

		if (m_Group != null && IsActive())
		{
			m_Group.RegisterToggle(this);

		}




		// Only tell the new group if it's different _and_ this object is ticked to belong to it.
		if (newGroup != null && newGroup != oldGroup && isOn && IsActive())
		{
			m_Group.NotifyToggleOn(this);
		}

	}


	/// <summary>
	/// Empty members required by ICanvasElement.
	/// </summary>
	public virtual void Rebuild(CanvasUpdate executing)
	{

	}

	public virtual void LayoutComplete()
	{

	}

	public virtual void GraphicUpdateComplete()
	{

	}

	#region Properties

	void Set(bool value)
	{
		Set(value, true);
	}

	private void Set(bool value, bool sendCallback)
	{
		// An unchanged value returns here, before group logic, effects and onValueChanged.
		if (m_IsOn == value)
			return;

		// if we are in a group and set to true, do group logic
		m_IsOn = value;
		if (m_Group != null && IsActive())
		{
			// Turning on notifies the group. Turning off is forced back on when no toggle in the
			// group would remain on and allowSwitchOff is false.
			if (m_IsOn || (!m_Group.AnyTogglesOn() && !m_Group.allowSwitchOff))
			{
				m_IsOn = true;
				m_Group.NotifyToggleOn(this);

			}
		}

		// Always send event when CustomToggle is clicked, even if value didn't change
		// due to already active CustomToggle in a group being clicked.
		// Controls like Dropdown rely on this.
		// It's up to the user to ignore a selection being set to the same value it already was, if desired.

		PlayEffect(true);
		if (sendCallback)
		{
			onValueChanged.Invoke(m_IsOn);
		}
	}

	#endregion

	#region Public Methods

	/// <summary>
	/// Play the appropriate effect.
	/// </summary>
	private void PlayEffect(bool instant)
	{
		// Without a graphic this returns before Select, so OnSelect and UnSelect are not swapped
		// either.
		if (graphic == null)
			return;

		// An instant change uses a zero-length fade. The final true ignores time scale.
		graphic.CrossFadeAlpha(m_IsOn ? 1f : 0f, instant ? 0f : 0.1f, true);
		Select(m_IsOn);
	}

	#endregion

	protected override void Start()
	{
		PlayEffect(true);
	}

	[System.Serializable]
	public class CustomToggleEvent : UnityEvent<bool> { }

	#region Event Functions


	private void InternalToggle()
	{
		// Clicks and submits are ignored while the toggle is inactive or not interactable.
		if (!IsActive() || !IsInteractable())
			return;
		isOn = !isOn;
	}

	/// <summary>
	/// Handling for when the CustomToggle is 'clicked'.
	/// </summary>
	/// <param name="eventData"></param>
	public virtual void OnPointerClick(PointerEventData eventData)
	{
		// Only the left pointer button toggles.
		if (eventData.button != PointerEventData.InputButton.Left)
			return;
		InternalToggle();
	}

	/// <summary>
	/// Handling for keyboard submit key events
	/// </summary>
	/// <param name="eventData"></param>
	public virtual void OnSubmit(BaseEventData eventData)
	{
		InternalToggle();
	}
	#endregion

	/// <summary>
	/// Describes how the CustomToggle visuals should switch between on and off.
	/// </summary>
	public enum ToggleTransition
	{
		None,
		/// <summary>
		/// Fade the colors of the graphics botheffect depending on state.
		/// </summary>
		Fade
	}

	/// <summary>
	/// OnValueChanged callback that can be set in the Inspector.
	/// </summary>
	/// <remarks>
	/// Callback executed when the value of the CustomToggle is modified.
	/// </remarks>
	/// <example>
	/// <code>
	/// <![CDATA[
	/// using UnityEngine;
	/// using UnityEngine.UI;
	/// using System.Collections;
	/// public class Example : MonoBehaviour
	/// {
	///     public CustomToggle toggle;
	///     public GameObject togglesObj;
	///     void Start()
	///     {
	///         //Register listener CustomToggleValueChanged for whenever the CustomToggle value is changed
	///         toggle.onValueChanged.AddListener(CustomToggleValueChanged);
	///     }
	///     //Output to console the CustomToggle's new value whenever the CustomToggle's value is changed
	///     void CustomToggleValueChanged(bool newValue)
	///     {
	///         Debug.Log(newValue);
	///     }
	///     void CustomToggleValueChanged2(bool newValue) //When the CustomToggle value is set to false(the CustomToggle would be unchecked) it would destroy the Game Object togglesObj
	///     {
	///         if (!newValue)
	///         {
	///             Destroy(togglesObj);
	///         }
	///     }
	///     public void OnCustomToggleClicked()
	///     {
	///         //Add another listener CustomToggleValueChanged2 whenever the CustomToggle's value is changed
	///         toggle.onValueChanged.AddListener(CustomToggleValueChanged2);
	///     }
	/// }
	/// ]]>
	/// </code>
	/// </example>
	public CustomToggleEvent onValueChanged = new CustomToggleEvent();
}
