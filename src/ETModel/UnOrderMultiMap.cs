/*
 * Maps each key to a list of values. Emptied lists are recycled through a queue, so Add usually
 * avoids allocating. Lists leave the pool through FetchList and return through RecycleList, which
 * caps its size. Removing values one at a time never leaves a key with an empty list.
 */
using System.Collections.Generic;
using System.Linq;

namespace ETModel
{
	/// <summary>
	/// Dictionary, key 不能重复, 一对多的话 只能搞成 Dictionary<K, List<V>>这种形式,
	/// 为了避免每次new List, 所以自己包装了一下, 需要频繁创建删除Dictionary都应该考虑使用这个类
	/// </summary>
	public class UnOrderMultiMap<T, K>
	{
		private readonly Dictionary<T, List<K>> dictionary = new Dictionary<T, List<K>>();

		private readonly Queue<List<K>> queue = new Queue<List<K>>();

		public Dictionary<T, List<K>> GetDictionary()
		{
			return this.dictionary;
		}

		public void Add(T t, K k)
		{
			List<K> list;
			// A missing key leaves list null, which leads to taking a pooled list.
			this.dictionary.TryGetValue(t, out list);
			if (list == null)
			{
				list = this.FetchList();
				this.dictionary[t] = list;
			}
			list.Add(k);
		}

		public KeyValuePair<T, List<K>> First()
        {
			// Enumerable.First throws InvalidOperationException when the map is empty; which pair
			// comes first follows the dictionary's unspecified order.
			return this.dictionary.First();
        }

		public int Count
        {
			get
			{
				return this.dictionary.Count;
			}
        }

		private List<K> FetchList()
		{
			if (this.queue.Count > 0)
			{
				List<K> list = this.queue.Dequeue();
				list.Clear();
				return list;
			}
			return new List<K>();
		}

		private void RecycleList(List<K> list)
		{
			const int maxCount = 100;
			// The size check comes before enqueuing, so the pool can reach 101 lists: at 100
			// queued one more is accepted, and at 101 it is dropped.
			if (this.queue.Count > maxCount)
			{
				return;
			}
			list.Clear();
			this.queue.Enqueue(list);
		}

		public bool Remove(T t, K k)
		{
			List<K> list;
			this.dictionary.TryGetValue(t, out list);
			if (list == null)
			{
				return false;
			}
			if (!list.Remove(k))
			{
				return false;
			}
			// Removing the last value also removes the key, so ContainsKey and Count reflect only
			// keys that have values.
			if (list.Count == 0)
			{
				this.RecycleList(list);
				this.dictionary.Remove(t);
			}
			return true;
		}

		public bool Remove(T t)
		{
			List<K> list = null;
			this.dictionary.TryGetValue(t, out list);
			if (list != null)
			{
				this.RecycleList(list);
			}
			return this.dictionary.Remove(t);
		}

		public K[] GetAll(T t)
		{
			List<K> list;
			this.dictionary.TryGetValue(t, out list);
			if (list == null)
			{
				// An unknown key gives an empty array; otherwise the result is a copy that callers
				// may change freely.
				return new K[] {};
			}
			return list.ToArray();
		}

		/// <summary>
		/// Returns the stored list itself, or null for an unknown key. A caller keeping it will see
		/// it cleared and reused after the key is removed.
		/// </summary>
		public List<K> this[T t]
		{
			get
			{
				List<K> list;
				this.dictionary.TryGetValue(t, out list);
				return list;
			}
		}


		public K GetOne(T t)
		{
			List<K> list;
			this.dictionary.TryGetValue(t, out list);
			if (list != null && list.Count > 0)
			{
				return list[0];
			}
			// For an unknown key this returns default(K), which for value types cannot be told
			// apart from a stored default value.
			return default(K);
		}

		public bool Contains(T t, K k)
		{
			List<K> list;
			this.dictionary.TryGetValue(t, out list);
			if (list == null)
			{
				return false;
			}
			return list.Contains(k);
		}

		public bool ContainsKey(T t)
		{
			return this.dictionary.ContainsKey(t);
		}

		public void Clear()
		{
			foreach (List<K> list in this.dictionary.Values)
			{
				this.RecycleList(list);
			}
			this.dictionary.Clear();
		}
	}
}
