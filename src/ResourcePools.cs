/*
 * Keeps named GameObject pools in two separate tables behind a lazily created singleton: poolDict
 * from prefabs loaded through the resources component or the game asset API, gamePoolDict from
 * prefabs loaded through the game session. Pools are made by the Init methods, or on demand by the
 * Get methods when autoCreate is positive; objects come back through the Return methods by the
 * pool name on their PoolObject component, and the Clear methods empty a table. One name can be
 * used in both tables without clashing.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Brivolio;

/// <summary>
/// 动态池
/// </summary>
[DisallowMultipleComponent]
[AddComponentMenu("")]
[LuaCallCS]
public class ResourcePools : MonoBehaviour {

	/// <summary>
	/// 存储当前的所有动态池
	/// </summary>
	private Dictionary<string, Pool> poolDict = new Dictionary<string, Pool>();

	/// <summary>
	/// 存储当前的所有动态池
	/// </summary>
	private Dictionary<string, Pool> gamePoolDict = new Dictionary<string, Pool>();

	/// <summary>
	/// 动态池Instance
	/// </summary>
	private static ResourcePools mInstance;

	/// <summary>
	/// 获得Instance
	/// </summary>
	public static ResourcePools Instance {
		get {
			// Setting isInstanceIsNull makes exactly one read return null; that read resets the
			// flag, so the next read creates or returns the instance.
			if(isInstanceIsNull){
				isInstanceIsNull = false;
				return null;
			}
			// Unity's null check also treats a destroyed instance as null, so a new host object is
			// made once the old one has been destroyed.
			if (mInstance == null) {
				GameObject resourcePoolGo = new GameObject("ResourcePools", typeof(ResourcePools));
				mInstance = resourcePoolGo.GetComponent<ResourcePools>();
				if (Application.isPlaying)
					DontDestroyOnLoad(mInstance.gameObject);
				else
					Debug.LogWarning("[ResourcePools] You'd better ignore ResourcePools in Editor mode");
			}
			return mInstance;
		}
	}

	/// <summary>
	/// 是否抛异常
	/// </summary>
	public static bool isInstanceIsNull = false;

	/// <summary>
	/// 初始化动态池
	/// </summary>
	/// <param name="poolName"></param>
	/// <param name="path"></param>
	/// <param name="size"></param>
	/// <param name="type"></param>
	public void InitPool (string poolName,string path , int size, PoolInflationType type = PoolInflationType.DOUBLE, bool IsGame = false) {
		// A duplicate name keeps the existing pool; with IsGame the prefab is looked up by
		// poolName alone and path is ignored, yet the pool still goes into poolDict.
		if (poolDict.ContainsKey(poolName)) {
			ETModel.Log.Warning("[ResourcePools] InitPool :" + poolName + ", poolDict already has");
			return;
		}
		GameObject prefab = null;
		if (IsGame){
			prefab = Brivolio.API.GetGameAsset(poolName) as GameObject;
		}else{
			prefab = ETModel.Game.Scene.GetComponent<ETModel.ResourcesComponent>().GetAsset<GameObject>(poolName,path);
		}
		if (prefab == null) {
			ETModel.Log.Warning("[ResourcePools] Invalid prefab name for common pooling :" + poolName);
			return;
		}
		poolDict[poolName] = new Pool(poolName, prefab, gameObject, size, type);
		
	}

	/// <summary>
	/// 初始化动态池 type == GAMEPREFAB 的资源
	/// </summary>
	/// <param name="poolName"></param>
	/// <param name="path"></param>
	/// <param name="size"></param>
	/// <param name="type"></param>
	public void InitGamePool (string poolName,string path , int size, PoolInflationType type = PoolInflationType.DOUBLE) {
		if (gamePoolDict.ContainsKey(poolName)) {
			ETModel.Log.Warning("[ResourcePools] InitPool :" + poolName + ", poolDict already has");
			return;
		}
		GameObject prefab = ETModel.GameSession.Instance.GetAssetByName<GameObject>(path);
		if (prefab == null) {
			ETModel.Log.Warning("[ResourcePools] Invalid prefab name for common pooling :" + poolName);
			return;
		}
		gamePoolDict[poolName] = new Pool(poolName, prefab, gameObject, size, type);
	}

	/// <summary>
	/// 从type == GAMEPREFAB 的gameObject池里获取GameObject
	/// </summary>
	/// <param name="poolName"></param>
	/// <param name="path"></param>
	/// <param name="autoActive"></param>
	/// <param name="autoCreate"></param>
	/// <returns></returns>
	public GameObject GetGameObjFromPool(string poolName, string path, bool autoActive = true, int autoCreate = 0) {
		GameObject result = null;
		// autoCreate doubles as the initial size of an on-demand pool; if the prefab cannot be
		// loaded, or autoCreate is 0 for an unknown name, the result is null.
		if (!gamePoolDict.ContainsKey(poolName) && autoCreate > 0) {
			InitGamePool(poolName, path, autoCreate, PoolInflationType.INCREMENT);
		}
		if (gamePoolDict.ContainsKey(poolName)) {
			result = gamePoolDict[poolName].NextAvailableObject(autoActive);
		}
		return result;
	}

	/// <summary>
	/// 从对象池拿一个控件
	/// </summary>
	/// <param name="poolName"></param>
	/// <param name="autoActive"></param>
	/// <returns></returns>
	public GameObject GetObjectFromPool(string poolName,string path, bool autoActive = true, int autoCreate = 0) {
		GameObject result = null;
		if (!poolDict.ContainsKey(poolName) && autoCreate > 0) {
			InitPool(poolName, path, autoCreate, PoolInflationType.INCREMENT);
		}
		if (poolDict.ContainsKey(poolName)) {
			result = poolDict[poolName].NextAvailableObject(autoActive);
		}
		return result;
	}

	/// <summary>
	/// 将会有对象池还回对象池
	/// </summary>
	/// <param name="go"></param>
	public void ReturnObjectToPool(GameObject go) {
		if (go == null) {
			return;
		}
		PoolObject po = go.GetComponent<PoolObject>();
		// Objects without PoolObject, or whose pool name is not in poolDict, are ignored and stay
		// as they are.
		if (po != null && poolDict.ContainsKey(po.poolName)) {
			Pool pool = null;
			if(poolDict.TryGetValue(po.poolName, out pool)) {
				pool.ReturnObjectToPool(po);
			}
		}
	}

	public void ReturnGameObjToPool(GameObject go) {
		if (go == null) {
			return;
		}
		PoolObject po = go.GetComponent<PoolObject>();
		if (po != null && gamePoolDict.ContainsKey(po.poolName)) {
			Pool pool = null;
			if (gamePoolDict.TryGetValue(po.poolName, out pool)) {
				pool.ReturnObjectToPool(po);
			}
		}
	}

	/// <summary>
	/// 返还给对象池
	/// </summary>
	/// <param name="t"></param>
	public void ReturnTransformToPool(Transform t) {
		if (t == null)
			return;
		// Deactivates and detaches to the scene root before returning; this path only checks
		// poolDict, and objects that are not pooled stay hidden and detached.
		t.gameObject.SetActive(false);
		t.SetParent(null,false);
		ReturnObjectToPool(t.gameObject);
	}

	/// <summary>
	/// 清除对象池
	/// </summary>
	public void ClearPools() {
		foreach (var pair in poolDict) {
			pair.Value.ClearPool();
		}
		// Emptying the table after clearing each pool lets later calls create pools with the same
		// names again.
		poolDict.Clear();
	}

	/// <summary>
	/// 清除gameSession 对象池
	/// </summary>
	public void ClearGamePools() {
		foreach (var pair in gamePoolDict) {
			pair.Value.ClearPool();
		}
		gamePoolDict.Clear();
	}
}
