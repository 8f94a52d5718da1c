/*
 * Keeps keys in insertion order in a list, beside a key-to-value dictionary, so entries can be
 * dropped oldest-first or looked up by key. Every mutator changes both collections together.
 * Enqueue throws on a duplicate key, and the indexer throws on an unknown one.
 */
using System.Collections.Generic;

namespace ETModel
{
	/// <summary>
	/// 既能以队列方式获取数据, 又能通过key来获取数据
	/// </summary>
	/// <typeparam name="T"></typeparam>
	/// <typeparam name="K"></typeparam>
	public class QueueDictionary<T, K>
	{
		private readonly List<T> list = new List<T>();
		private readonly Dictionary<T, K> dictionary = new Dictionary<T, K>();

		public void Enqueue(T t, K k)
		{
			this.list.Add(t);
			this.dictionary.Add(t, k);
		}

		public void Dequeue()
		{
			// On an empty queue this does nothing, whereas FirstKey and FirstValue throw when
			// Count is 0.
			if (this.list.Count == 0)
			{
				return;
			}
			T key = this.list[0];

			this.list.RemoveAt(0);
			this.dictionary.Remove(key);
		}

		public void Remove(T t)
		{
			// List.Remove scans linearly, so removing by key costs O(n) while lookup stays O(1).
			this.list.Remove(t);
			this.dictionary.Remove(t);
		}

		public bool ContainsKey(T t)
		{
			return dictionary.ContainsKey(t);
		}
		
		public int Count
		{
			get
			{
				return this.list.Count;
			}
		}

		public T FirstKey
		{
			get
			{
				return this.list[0];
			}
		}

		public K FirstValue
		{
			get
			{
				T key = this.list[0];
				return this[key];
			}
		}

		public K this[T t]
		{
			get
			{
				return this.dictionary[t];
			}
		}
		
		public void Clear()
		{
			this.list.Clear();
			this.dictionary.Clear();
		}
	}
}
