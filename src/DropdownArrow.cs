/*
 * Forwards pointer clicks, submit and cancel events on this object unchanged to DropDown, so the
 * arrow behaves as part of that dropdown; DropDown must be assigned, since each handler uses it
 * without a null check.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
public class DropdownArrow : MonoBehaviour, IPointerClickHandler, ISubmitHandler, ICancelHandler
{
	public CustomDropdown DropDown;

	public void OnPointerClick(PointerEventData eventData)
	{
		DropDown.OnPointerClick(eventData);
	}

	public void OnSubmit(BaseEventData eventData)
	{
		DropDown.OnSubmit(eventData);
	}

	public void OnCancel(BaseEventData eventData)
	{
		DropDown.OnCancel(eventData);
	}

}
