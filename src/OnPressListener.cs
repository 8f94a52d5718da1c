/*
 * Forwards only pointer down, up and click on its GameObject to delegate fields, gated by
 * OnListen, with Get attaching one instance per object; since it implements no drag or scroll
 * interfaces, those events still reach an ancestor that handles them.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using Brivolio;
using UnityEngine.EventSystems;

[LuaCallCS]
public class OnPressListener : MonoBehaviour,
IPointerDownHandler, 
 IPointerUpHandler,
 IPointerClickHandler

{
	/// <summary>
	/// 控制器是否可以点击
	/// </summary>
	public bool OnListen = true;


	/// <summary>
	/// 点击回调
	/// </summary>
	public Action<GameObject, PointerEventData> onClick;

	/// <summary>
	/// 按下
	/// </summary>
	public Action<GameObject, PointerEventData> onDown;
	/// <summary>
	/// 抬起
	/// </summary>
	public Action<GameObject, PointerEventData> onUp;
	/// <summary>
	/// 取消
	/// </summary>
	public Action<GameObject, PointerEventData> onCancle;

	public static OnPressListener Get(GameObject go) {
		OnPressListener listener = go.GetComponent<OnPressListener>();
		if (null == listener) listener = go.AddComponent<OnPressListener>();
		return listener;
	}

	public void OnPointerDown(PointerEventData eventData) {
		if (!OnListen) return;
		if (onDown != null) onDown(gameObject,eventData);
	}

	public void OnPointerUp(PointerEventData eventData) {
		if (!OnListen) return;
		if (onUp != null) onUp(gameObject, eventData);
	}

    /// <summary>
    /// Unity raises this after OnPointerUp, and only when the release lands on the object that
    /// received the press.
    /// </summary>
    public void OnPointerClick(PointerEventData eventData)
    {
		if (!OnListen) return;
		if (onClick != null) onClick(gameObject, eventData);
    }
}
