/*
 * Runs asset-bundle load requests one at a time and tracks per-bundle load operations until they
 * report completion. LoadAsset appends each request to a singly linked chain. When the chain was
 * empty, it starts a coroutine that walks the chain node by node: it triggers the bundle and its
 * dependencies, then invokes the request's callback. Bundle loads add operations to a list that
 * Update polls every frame. The static instance is set in Awake and cleared in OnDestroy, so
 * LoadAsset needs a live component.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace ETModel
{
	public class AssetBundleManager:MonoBehaviour
	{
		/// <summary>
		/// Operations for bundles that ResourcesComponent reported as not yet processed; Update
		/// removes each one once its Update returns true.
		/// </summary>
		private List<AssetBundleLoadAssetOperationFull> inProgressOperations = new List<AssetBundleLoadAssetOperationFull>();
		public List<AssetBundleLoadOperation> inProgressBundleOperations = new List<AssetBundleLoadOperation>();
		/// <summary>
		/// Head of the pending request chain; null means no coroutine is walking it, which is how
		/// LoadAsset decides whether to start one.
		/// </summary>
		private AssetLoadChain loadChain;
		private static AssetBundleManager instance;

		public static AssetBundleManager Instance
		{
			get
			{
				return instance;
			}
		}

		void Awake()
		{
			instance = this;
		}

		void OnDestroy()
		{
			instance = null;
		}

		//资源加载
		public AssetBundleManager LoadAsset(AssetBundleParam param, Action<AssetBundleLoadAssetOperation> action)
		{
			Log.Info("开始异步加载游戏资源");
			AssetLoadChain chain = new AssetLoadChain();
			chain.action = action;
			// Names are lowercased before queuing, so a null bundle or asset name throws here
			// before anything is queued.
			param.assetBundleName = param.assetBundleName.ToLower();
			param.assetName = param.assetName.ToLower();
			chain.param = param;
			chain.next = null;


			// Works through the static instance rather than this, so the request joins the single
			// shared queue.
			if (instance.loadChain == null)
			{
				instance.loadChain = chain;
				instance.StartCoroutine(_LoadAssetAsync(instance.loadChain));
			}
			else
			{
				instance.AddChainToTail(chain);
			}

			return instance;
		}
		private void AddChainToTail(AssetLoadChain chain)
		{
			AssetLoadChain tmpChain = loadChain;
			// Walks from the head to the last node, so appending costs time linear in the queue
			// length, and requests run in call order.
			while (tmpChain.next != null)
			{
				tmpChain = tmpChain.next;
			}
			tmpChain.next = chain;
		}
		private IEnumerator _LoadAssetAsync(AssetLoadChain chain)
		{
			// Moves the head forward so loadChain always points at the request in progress, and
			// AddChainToTail never walks finished nodes.
			instance.loadChain = chain;
			AssetBundleLoadAssetOperationFull operation = new AssetBundleLoadAssetOperationFull(chain.param.assetBundleName);

			LoadAssetBundle(chain.param.assetBundleName);
			yield return operation;

			// The callback runs and the chain advances only when the operation reports done;
			// otherwise the coroutine ends with loadChain left non-null.
			if (operation.IsDone())
			{
				if (chain.action != null)
				{
					chain.action(operation);
				}

				if (chain.next != null)
				{
					// Each next request runs in a nested coroutine that this one waits on, and the
					// last one clears loadChain.
					yield return instance.StartCoroutine(_LoadAssetAsync(chain.next));
				}
				else
				{
					instance.loadChain = null;
				}
			}
		}


		//----------
		protected void LoadAssetBundle(string assetBundleName)
		{
			// Dependencies are loaded only when ResourcesComponent reports the bundle as not
			// already processed.
			if (this.LoadAssetBundleInternal(assetBundleName) == false) this.LoadDependencies(assetBundleName);
		}
		protected bool LoadAssetBundleInternal(string assetBundleName)
		{
			// Check if the assetBundle has already been processed.
			bool isAlreadyProcessed = Game.Scene.GetComponent<ResourcesComponent>().LoadAssetBundleInternal(assetBundleName);

			// A bundle that has already been processed gets no tracked operation.
			if (!isAlreadyProcessed)
				inProgressOperations.Add(new AssetBundleLoadAssetOperationFull(assetBundleName));
			return isAlreadyProcessed;
		}

		protected void LoadDependencies(string assetBundleName)
		{
			assetBundleName = Eldeto.Util.UtilString.ConvertToLower(assetBundleName);
			// The dependency list can include the bundle itself; that entry is skipped because
			// LoadAssetBundle has already handled it.
			string[] dependencies = AssetBundleHelper.GetSortedDependencies(assetBundleName, "game");
			if (dependencies.Length == 0) return;

			for (int i = 0; i < dependencies.Length; i++)
			{
				//如果依赖的也是自己，就跳过，自己单独在处理
				if (dependencies[i] == assetBundleName)
				{
					continue;
				}
				LoadAssetBundleInternal(dependencies[i]);
			}
		}
		void FinishOperation(AssetBundleLoadAssetOperationFull operation)
		{
			operation.DowloadFinish();
		}
		//-----------
		void Update()
		{
			var count = 0;
			// The index advances only when nothing is removed, because RemoveAt shifts the next
			// operation into the current slot.
			while (count < inProgressOperations.Count)
			{
				var operation = inProgressOperations[count];
				if (operation.Update())
				{
					inProgressOperations.RemoveAt(count);
					FinishOperation(operation);
				}
				else
				{
					count++;
					Log.Debug("加载中");
				}
			}
		}
	}
}
