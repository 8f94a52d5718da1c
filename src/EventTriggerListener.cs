/*
 * Routes Unity EventSystem callbacks on one GameObject to assignable delegate fields, so code can
 * react to pointer, selection, drag, scroll, move, submit and cancel events without writing its
 * own handler class. Get attaches the component once and returns that same instance on later
 * calls, and callers then assign or combine delegates on it. Each override first checks the shared
 * OnListen switch, then invokes its delegate with the component's own GameObject and the event
 * data; unset delegates are skipped.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System;

/// <summary>
/// UI交互
/// </summary>
public class EventTriggerListener : EventTrigger {

	/// <summary>
	/// 是否监听
	/// </summary>
	public bool OnListen = true;

	/// <summary>
	/// 点击
	/// </summary>
	public Action<GameObject, PointerEventData> onClick;
	/// <summary>
	/// 按下
	/// </summary>
	public Action<GameObject, PointerEventData> onDown;
	/// <summary>
	/// 鼠标移入
	/// </summary>
	public Action<GameObject, PointerEventData> onEnter;
	/// <summary>
	/// 鼠标移出
	/// </summary>
	public Action<GameObject, PointerEventData> onExit;
	/// <summary>
	/// 抬起
	/// </summary>
	public Action<GameObject, PointerEventData> onUp;
	/// <summary>
	/// 选择
	/// </summary>
	public Action<GameObject, BaseEventData> onSelect;

	/// <summary>
	/// 取消选择
	/// </summary>
	public Action<GameObject, BaseEventData> onDeselect;
	/// <summary>
	/// 更新选择
	/// </summary>
	public Action<GameObject, BaseEventData> onUpdateSelect;

	/// <summary>
	/// 滚轮事件
	/// </summary>
	public Action<GameObject, PointerEventData> onScroll;
	/// <summary>
	/// 拖拽放下
	/// </summary>
	public Action<GameObject, PointerEventData> onDrop;
	/// <summary>
	/// 移动
	/// </summary>
	public Action<GameObject, BaseEventData> onMove;

	/// <summary>
	/// 提交
	/// </summary>
	public Action<GameObject, BaseEventData> onSubmit;

	/// <summary>
	/// 拖拽
	/// </summary>
	public Action<GameObject, PointerEventData> onDrag;
	/// <summary>
	/// 拖拽初始化
	/// </summary>
	public Action<GameObject, PointerEventData> onDragInit;
	/// <summary>
	/// 拖拽开始
	/// </summary>
	public Action<GameObject, PointerEventData> onDragBegin;
	/// <summary>
	/// 拖拽结束
	/// </summary>
	public Action<GameObject, PointerEventData> onDragEnd;

	/// <summary>
	/// 取消
	/// </summary>
	public Action<GameObject, BaseEventData> onCancle;


	/// <summary>
	/// Reuses an existing listener if one is present, so repeated Get calls on one object share a
	/// single set of delegates; assigning with = replaces whatever an earlier caller set, while +=
	/// adds to it.
	/// </summary>
	public static EventTriggerListener Get(GameObject go) {
		EventTriggerListener listener = go.GetComponent<EventTriggerListener>();

        if (null == listener) listener = go.AddComponent<EventTriggerListener>();

		return listener;
	}

	/// <summary>
	/// None of the overrides call the base EventTrigger method, so entries in the inherited
	/// triggers list are not run by them; only the delegate fields fire.
	/// </summary>
	public override void OnPointerEnter(PointerEventData eventData) {
		// With OnListen false the event is still delivered here and dropped, because this
		// component is still the handler the EventSystem chose; it does not fall through to a
		// parent handler.
		if (!OnListen) return;
		if (onEnter != null) onEnter(gameObject, eventData);
	}

	public override void OnPointerExit(PointerEventData eventData) {
		if (!OnListen) return;
		if (onExit != null) onExit(gameObject, eventData);
	}

	public override void OnDrag(PointerEventData eventData) {
		if (!OnListen) return;
		if (onDrag != null) onDrag(gameObject, eventData);
	}

	public override void OnDrop(PointerEventData eventData) {
		if (!OnListen) return;
		if (onDrop !=null) onDrop(gameObject, eventData);
	}

	public override void OnPointerDown(PointerEventData eventData) {
		if (!OnListen) return;
		if (onDown != null) onDown(gameObject, eventData);
	}

	public override void OnPointerUp(PointerEventData eventData) {
		if (!OnListen) return;
		if (onUp != null) onUp(gameObject, eventData);
	}

	public override void OnPointerClick(PointerEventData eventData) {
		if (!OnListen) return;
		if (onClick != null) onClick(gameObject, eventData);
	}

	public override void OnSelect(BaseEventData eventData) {
		if (!OnListen) return;
		if (onSelect != null) onSelect(gameObject, eventData);
	}

	public override void OnDeselect(BaseEventData eventData) {
		if (!OnListen) return;
		if (onDeselect != null) onDeselect(gameObject, eventData);
	}

	public override void OnScroll(PointerEventData eventData) {
		if (!OnListen) return;
		if (onScroll !=null) onScroll(gameObject, eventData);
	}
	/// <summary>
	/// Unity passes AxisEventData here, but onMove is typed with BaseEventData, so a subscriber
	/// must cast to read moveDir.
	/// </summary>
	public override void OnMove(AxisEventData eventData) {
		if (!OnListen) return;
		if (onMove!=null) onMove(gameObject, eventData);
	}

	public override void OnUpdateSelected(BaseEventData eventData) {
		if (!OnListen) return;
		if (onUpdateSelect != null) onUpdateSelect(gameObject, eventData);
	}

	/// <summary>
	/// In the EventSystem's drag sequence this fires on press, before any movement; onDragBegin
	/// follows once the drag threshold is passed, then onDrag on each move and onDragEnd on
	/// release.
	/// </summary>
	public override void OnInitializePotentialDrag(PointerEventData eventData) {
		if (!OnListen) return;
		if (onDragInit != null) onDragInit(gameObject, eventData);
	}

	public override void OnBeginDrag(PointerEventData eventData) {
		if (!OnListen) return;
		if (onDragBegin != null) onDragBegin(gameObject, eventData);
	}

	public override void OnEndDrag(PointerEventData eventData) {
		if (!OnListen) return;
		if (onDragEnd != null) onDragEnd(gameObject, eventData);
	}

	public override void OnSubmit(BaseEventData eventData) {
		if (!OnListen) return;
		if(onSubmit != null) onSubmit(gameObject, eventData);
	}
	public override void OnCancel(BaseEventData eventData) {
		if (!OnListen) return;
		if (onCancle != null) onCancle(gameObject, eventData);
	}
}
