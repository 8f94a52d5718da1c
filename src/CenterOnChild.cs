using DG.Tweening;
using ETModel;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Snaps the child nearest the viewport centre after a drag. Only the content's position on Axis is
/// ever moved.
/// </summary>
public abstract class CenterOnChild : MonoBehaviour, IEndDragHandler, IDragHandler
{
	
	/// <summary>
	/// 滚动广场时的Grid
	/// </summary>
	protected ScrollRect _scrollView;

	/// <summary>
	/// 无限循环滚动的脚本
	/// </summary>
	protected LoopScrollRect _loopScrollRect;
	
	/// <summary>
	/// content
	/// </summary>
	protected Transform _container;
	
	protected RectTransform _viewRect;

	/// <summary>
	/// 保存每个子对象可以处于对齐的位置
	/// </summary>
	protected List<float> _childrenPos = new List<float>();
	
	/// <summary>
	/// 滚动滑块的速度
	/// </summary>
	public float centerSpeed = 9f;

	/// <summary>
	/// 当前选中的物体
	/// </summary>
	[HideInInspector]
	public GameObject CenterChild;

	/// <summary>
	/// 当前选中物体所在的下标
	/// </summary>
	public int CenterChildIndex;
	
	/// <summary>
	/// 设置对齐的目标位置
	/// </summary>
	protected float _targetPos;

	/// <summary>
	/// 正在对齐吗
	/// </summary>
	protected bool _centering;
	
	/// <summary>
	/// 设置或获取是否正在对齐
	/// </summary>
	public bool Centering
	{
		get { return _centering; }
		set { _centering = value; }
	}

	protected GridLayoutGroup grid;

	protected HorizontalOrVerticalLayoutGroup layoutGroup;

	protected abstract float CellSize(RectTransform item, out float space);

	protected abstract float ViewRectSize();

	protected Vector2 mSwipeDeltaVect;

	private bool mDragging = false;
	
	/// <summary>
	/// 类初始化方法， 用于一个类里面的Init方法， 因为下面的Start方法可能需要在其他脚本中使用到， 所以就分开。
	/// </summary>
	public void Init()
	{
		if (_scrollView == null)
		{
			_scrollView = this.GetComponent<ScrollRect>();
		}

		if (_loopScrollRect == null)
		{
			_loopScrollRect = this.GetComponent<LoopScrollRect>();
		}

		// If both a ScrollRect and a LoopScrollRect are present, the LoopScrollRect's viewport and
		// content win, since they are assigned last.
		if (_scrollView != null)
		{
			if (_scrollView.viewport != null)
			{
				_viewRect = _scrollView.viewport.GetComponent<RectTransform>();
			}
			else
			{
				_viewRect = _scrollView.GetComponent<RectTransform>();
			}
			_container = _scrollView.content;
		}

		if(_loopScrollRect != null)
		{
			if (_loopScrollRect.viewport != null)
			{
				_viewRect = _loopScrollRect.viewport.GetComponent<RectTransform>();
			}
			else
			{
				_viewRect = _loopScrollRect.GetComponent<RectTransform>();
			}
			_container = _loopScrollRect.content;
		}

		if (_container == null)
		{
			return;
		}

		if (grid == null)
		{
			grid = _container.GetComponent<GridLayoutGroup>();
		}

		if (layoutGroup == null)
		{
			layoutGroup = _container.GetComponent<HorizontalOrVerticalLayoutGroup>();
		}
	}

	private void ResetChildrenPosRecord()
	{
		_childrenPos.Clear();

		if (_container == null)
		{
			this.Init();
		}

		if (_container == null)
		{
			return;
		}

		//初始化_childrenPos 并计算所有子对象理想状态下的X轴位置
		if (_container.transform.childCount <= 0)
		{
			return;
		}
		
		float space = 0;
			
		// Every child is assumed to have the first child's size.
		float cell = CellSize(_container.transform.GetChild(0).GetComponent<RectTransform>(), out space);
		
		float scrolltotalSize = ViewRectSize();
		
		// Content x that centres the first child. For example, view 600 and cell 200 give 200;
		// with spacing 20 the next entries are -20 and -240.
		float disWidth = scrolltotalSize * 0.5f - (cell) * 0.5f;
		
		_childrenPos.Add(disWidth);
		
		float cellPosition = disWidth;
		
		// Adds one entry per active child after the first, so inactive children
		// leave no gap.
		for (int i = 1; i < _container.transform.childCount; i++)
		{
			if (_container.transform.childCount <= i)
			{
				break;
			}
			bool acitve = _container.transform.GetChild(i).gameObject.activeInHierarchy;
			if (acitve)
			{
				// 以滚动列表中心为 (0,0), 找到格子中心位置 （往左往上为负数， 往右往下为正数）
				cellPosition -= (cell + space);
				_childrenPos.Add(cellPosition);
			}
		}
	}

	/// <summary>
	/// 类初始化方法， 用于一个类里面的Start方法
	/// </summary>
	public void Start()
	{
		// Public so the drag handlers can rebuild positions. Unity also calls it once when the
		// component starts.
		ResetChildrenPosRecord();

	}

	private void Update()
	{
		// Dragging always blocks the snap.
		if (_centering && !mDragging)
		{
			
			Vector3 newPos = _container.localPosition;

			// An exponential approach. At speed 9 and 60 fps, 15% of the remaining gap is closed
			// each frame; a frame of 1/9 s or longer jumps straight to the target, because Lerp
			// clamps.
			newPos[Axis] = Mathf.Lerp(_container.localPosition[Axis], _targetPos, centerSpeed * Time.deltaTime);

			_container.localPosition = newPos;

			// Stops within 0.01 units; the position is not forced exactly onto the target.
			if (Mathf.Abs(_container.localPosition[Axis] - _targetPos) < 0.01f)
			{
				_centering = false;
			}
		}
	}

	/// <summary>
	/// 拖拽结束时调用
	/// </summary>
	public void OnEndScroll(bool positive)
	{
		// Unlike OnEndDrag, this leaves _centering unchanged and inverts the flag before use.
		if (_loopScrollRect != null)
		{
			Start();
		}
		_targetPos = FindClosestPos(_container.localPosition[Axis], !positive);
	}

	/// <summary>
	/// 拖拽结束时调用
	/// </summary>
	public void OnEndDrag(PointerEventData eventData)
	{
		mDragging = false;

		_centering = true;

		// Only the last drag frame's delta decides the direction.
		mSwipeDeltaVect = eventData.delta;

		// With a LoopScrollRect, the positions are rebuilt before every snap.
		if (_loopScrollRect != null)
		{
			Start();
		}
		
		_targetPos = FindClosestPos(_container.localPosition[Axis], Positive());
	}

	public void OnDrag(PointerEventData eventData)
	{
		// A new drag cancels any snap in progress.
		_centering = false;
		mDragging = true;
	}

	public delegate void OnCenterHandler(GameObject centerChild, int index, int total);

	public event OnCenterHandler onCenter;
	
	private float FindClosestPos(float currentPos, bool positive)
	{
		// With no recorded positions, the target is 0 and child 0, if present, becomes the centre.
		int childIndex = 0;
		
		float closest = 0f;
		
		float distance = float.PositiveInfinity; // 无穷大的正值
		
		for (int i = 0; i < _childrenPos.Count; i++)
		{
			float childPos = _childrenPos[i];
			float z = childPos - currentPos;

			// Direction filtering applies only to horizontal scrolling; vertical scrolling takes
			// the plain nearest entry.
			if (_scrollView == null ? _loopScrollRect.horizontal : _scrollView.horizontal)
			{
				if (positive)
				{
					// Positive keeps only entries at or above the current x.
					if (z < 0f)
						continue;
				}
				else
				{
					if (z > 0)
					{
						// 如果是特别狼道的情况： 从第一个物体往最后一个的方向拖动
						if (childIndex == 0 && i == _childrenPos.Count - 1)
						{
							distance = Mathf.Abs(z);
							closest = childPos;
							childIndex = i;
						}
						continue;
					}
				}
			}

			float curDistance = Mathf.Abs(childPos - currentPos);
			if (curDistance < distance)
			{
				distance = curDistance;
				closest = childPos;
				childIndex = i;
			}
		}

		// The positions count active children only. If the chosen index has no such child,
		// CenterChild and onCenter are left untouched.
		Transform child = _container.Cast<Transform>().Where(t => t.gameObject.activeInHierarchy).ElementAtOrDefault(childIndex);
		if (child == null)
		{
			return closest;
		}
		
		CenterChild = child.gameObject;
		CenterChildIndex = childIndex;
  
		// Fires as soon as the target is chosen, before the content moves. The total is the number
		// of recorded positions.
		if (onCenter != null)
		{
			onCenter(CenterChild, CenterChildIndex, _childrenPos.Count);
		}
		
		return closest;
	}

	public int TotalItemCount
	{
		get { return _childrenPos.Count; }
	}

	/// <summary>
	/// 地图滚动widget重置， 
	/// </summary>
	/// <param name="reCenter">是否需要重新滚动到正确位置</param>
	/// <param name="reCalculateChildPos">是否需要重新计算子物体位置</param>
	public void ResetCenterChild(bool reCenter, bool reCalculateChildPos)
	{
		// Init runs again so components not found earlier are picked up.
		this.Init();

		if (reCalculateChildPos)
		{
			ResetChildrenPosRecord();
		}

		// A target of 0 means content x 0. reCenter animates there; otherwise the content jumps at
		// once.
		_targetPos = 0f;
	
		if (reCenter)
		{
			_centering = true;
			return;
		}

		if (_container == null)
		{
			return;
		}

		Vector3 newPos = _container.localPosition;
		newPos[Axis] = _targetPos;
		_container.localPosition = newPos;
	}

	/// <summary>
	/// Inspector context-menu entry that rebuilds the positions and re-centres.
	/// </summary>
	[ContextMenu("ResetCenterChild")]
	void ResetCenterChild()
	{
		ResetCenterChild(true, true);
	}

	/// <summary>
	///  根据当前滚动方向判断滚动散发, positive 表示方向在自然滑动的正方位, negative 表示方向与自然滑动方向相反
	/// </summary> 
	protected abstract bool Positive();

	/// <summary>
	/// Index of the localPosition component that snapping moves: 0 is x, 1 is y.
	/// </summary>
	protected virtual int Axis { get { return 0; } }
}
