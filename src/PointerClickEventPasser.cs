/*
 * Re-sends a click to the next object under the pointer: OnPointerClick raises submit and then
 * click on it, each through PassEvent with its own raycast.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections.Generic;

/// <summary>
/// 事件触发
/// </summary>
public class PointerClickEventPasser : MonoBehaviour, IPointerClickHandler
{
	/// <summary>
	/// 鼠标点击
	/// </summary>
	/// <param name="eventData"></param>
	public void OnPointerClick(PointerEventData eventData)
	{
		this.PassEvent(eventData, ExecuteEvents.submitHandler);
		this.PassEvent(eventData, ExecuteEvents.pointerClickHandler);
	}

	/// <summary>
	/// 方法传递
	/// </summary>
	/// <typeparam name="T"></typeparam>
	/// <param name="data"></param>
	/// <param name="function"></param>
	public void PassEvent<T>(PointerEventData data, ExecuteEvents.EventFunction<T> function)
		where T : IEventSystemHandler
	{
		List<RaycastResult> results = new List<RaycastResult>();
		EventSystem.current.RaycastAll(data, results);
		GameObject current = data.pointerCurrentRaycast.gameObject;
		for (int i = 0; i < results.Count; i++)
		{
			// Results come front to back, so the first entry that is not the current target gets
			// the event, e.g. [A current, B, C] reaches B only; Execute does not climb to B's
			// parents.
			if (current != results[i].gameObject)
			{
				ExecuteEvents.Execute(results[i].gameObject, data, function);
				break;//不去会一次执行所有层下的  
			}
		}
	}
}
