/*
 * Keeps inactive copies of a prefab parented under a root object and lends them out from a stack.
 * Each copy carries a PoolObject stamped with the pool name, whose isPooled flag is set while the
 * copy waits and cleared while it is out. An empty stack makes the pool grow before it lends.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 对象池: 预先创建prefab的副本，用完后还回
/// </summary>
public class Pool {

	private string poolName;
	private GameObject prefab;
	private GameObject root;
	private PoolInflationType inflationType;

	/// <summary>
	/// 可用的对象，最后还回的先取出
	/// </summary>
	private Stack<PoolObject> availableStack = new Stack<PoolObject>();

	/// <summary>
	/// 本池创建的全部对象
	/// </summary>
	private List<PoolObject> allObjects = new List<PoolObject>();

	public Pool(string poolName, GameObject prefab, GameObject root, int initialCount, PoolInflationType type) {
		this.poolName = poolName;
		this.prefab = prefab;
		this.root = root;
		this.inflationType = type;
		AddObjectsToPool(initialCount);
	}

	/// <summary>
	/// 取一个对象，池空时按inflationType扩充: INCREMENT加一个，DOUBLE加当前总数
	/// </summary>
	public GameObject NextAvailableObject(bool autoActive) {
		if (availableStack.Count == 0) {
			// With DOUBLE and 4 copies all in use, 4 more are added, making 8; Max gives 1 when
			// the pool started with none.
			AddObjectsToPool(inflationType == PoolInflationType.INCREMENT ? 1 : Mathf.Max(allObjects.Count, 1));
		}
		PoolObject po = availableStack.Pop();
		po.isPooled = false;
		if (autoActive) {
			po.gameObject.SetActive(true);
		}
		return po.gameObject;
	}

	/// <summary>
	/// 还回对象: 隐藏并挂回池的根节点；已在池中的对象不重复入池
	/// </summary>
	public void ReturnObjectToPool(PoolObject po) {
		if (po.isPooled) {
			ETModel.Log.Warning("[Pool] " + poolName + ": " + po.name + " is already in the pool");
			return;
		}
		po.isPooled = true;
		po.gameObject.SetActive(false);
		// false keeps the local position, rotation and scale instead of the world ones.
		po.transform.SetParent(root.transform, false);
		availableStack.Push(po);
	}

	/// <summary>
	/// 销毁本池创建的全部对象
	/// </summary>
	public void ClearPool() {
		// Copies already destroyed elsewhere compare equal to null under Unity's overloaded ==, so
		// they are skipped.
		foreach (PoolObject po in allObjects) {
			if (po != null) {
				Object.Destroy(po.gameObject);
			}
		}
		allObjects.Clear();
		availableStack.Clear();
	}

	private void AddObjectsToPool(int count) {
		for (int i = 0; i < count; i++) {
			GameObject go = Object.Instantiate(prefab);
			go.name = poolName;
			PoolObject po = go.GetComponent<PoolObject>();
			// A PoolObject already on the prefab is reused rather than a second one being added.
			if (po == null) {
				po = go.AddComponent<PoolObject>();
			}
			po.poolName = poolName;
			po.isPooled = true;
			go.SetActive(false);
			go.transform.SetParent(root.transform, false);
			allObjects.Add(po);
			availableStack.Push(po);
		}
	}
}
